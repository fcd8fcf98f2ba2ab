/*
 * Static helpers on the partial class CGerais that turn CFantoma volumes and Bitmaps into
 * grey-level images. They sample a plane section of a volume, build a 3x3 edge map, threshold
 * bitmaps, slices or whole volumes into black and white, subtract images, sum arrays, tidy
 * whitespace in strings, build 256-entry colour tables and rescale grey levels linearly or
 * piecewise. The thresholding methods take each flat index from VoxelAtual on the output volume
 * and use it on both buffers, so input and output volumes must have the same dimensions. Pixel
 * greys are read through Converte, and every rescaling treats the X and Y of ptMinMax's result as
 * minimum and maximum. The volume subtraction overloads rebuild slices as Bitmaps, call the Bitmap
 * Subtracao, and pass a successful result to Adicao with the slice index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace QualaLor
{
    public partial class CGerais
    {
        /// <summary>
        /// Samples fanE on a plane, paints the section into bmpS, and returns the bounding
        /// rectangle, in bitmap coordinates, of the pixels where the plane fell inside the output
        /// box. listaE must hold four CLinha entries: index 0 the box origin, 1 its size, 2 the
        /// plane normal and 3 a point on the plane. The axis solved for is picked by the first
        /// nonzero of c, b, a, and the other two axes become the bitmap's rows and columns.
        /// </summary>
        public static Rectangle Seccao(ArrayList listaE, CFantoma fanE, Bitmap bmpS)
        {
            // ---------------------
            // normal do plano ---> n = (a, b, c)
            // ---------------------
            CLinha linha = (CLinha)listaE[2];
            // The normal and the point from listaE[3] fix d so the point satisfies the plane
            // equation; example: normal (0, 0, 1) through a point with z = 5 gives d = -5.
            ptreal3D n = new ptreal3D(linha, 2, 3, 4);
            linha = (CLinha)listaE[3];
            ptreal3D ponto = new ptreal3D(linha, 2, 3, 4);
            float a = n.X;
            float b = n.Y;
            float c = n.Z;

            // ---------------------
            // formulação do plano ---> a*x + b*y + c*z + d = 0
            // ---------------------
            float d = -(a * ponto.X + b * ponto.Y + c * ponto.Z);

            // ---------------------
            // dimensões do volume de imagens
            // ---------------------
            linha = (CLinha)listaE[0];
            // Origin and size give the half-open box [pt1, pt1 + size) that every loop below
            // walks; pt2Final3D is its exclusive far corner.
            ptint3D pt1Final3D = new ptint3D(linha, 2, 3, 4);
            linha = (CLinha)listaE[1];
            sizeint3D volumeFinal3D = new sizeint3D(linha, 2, 3, 4);

            // ---------------------
            // extremos do volume final de imagens
            // ---------------------
            ptint3D pt2Final3D = new ptint3D(pt1Final3D.X +
                (int)volumeFinal3D.Colunas, pt1Final3D.Y +
                (int)volumeFinal3D.Linhas, pt1Final3D.Z +
                (int)volumeFinal3D.Fatias);

            // ---------------------
            // coeficientes da reta
            // ---------------------
            float k, m, p;

            // ---------------------
            // indices para o voxel atual (z,y,x)
            // ---------------------
            int y, z, x;

            // ---------------------
            // indices para a imagem atual (h,w)
            // ---------------------
            int h, w;

            // ---------------------
            // maior retângulo possível
            // de ser formado com os pixels
            // da fatia/imagem atual
            // ---------------------
            Rectangle rSeccaoBMP = new Rectangle(new Point(pt2Final3D.X, pt2Final3D.Y), new Size(0, 0));

            // ---------------------
            // caso c ≠ 0, isto é
            // caso  z  =  (-d-a*x-b*y)/c
            // ---------------------
            if (c != 0)
            {
                // Dividing by c gives z = -k*x - m*y - p, and adding 0.5 before Math.Floor rounds
                // to the nearest slice. Example: normal (1, 0, 2) through the origin gives k =
                // 0.5, m = 0, p = 0; at x = 3, z = floor(-1.5 + 0.5) = -1, which lies outside a
                // box starting at z = 0, so that pixel is painted black.
                k = a / c;
                m = b / c;
                p = d / c;

                // restringindo o valor de y nos limites do volume de imagem a ser gerado
                for (y = pt1Final3D.Y, h = 0; y < pt2Final3D.Y; y++, h++)
                {
                    // restringindo o valor de x nos limites do volume de imagem a ser gerado
                    for (x = pt1Final3D.X, w = 0; x < pt2Final3D.X; x++, w++)
                    {
                        // esta conta  é computada por questão de otimização!!!
                        z = (int)Math.Floor(-k * x - m * y - p + .5);

                        // Rows follow y and columns follow x, both counted from the box origin;
                        // pixels beyond the bitmap's size are skipped, neither painted nor counted
                        // in the rectangle.
                        if (h < bmpS.Height && w < bmpS.Width)
                        {
                            // se z estiver nos limites do volume de imagens a ser gerado
                            if (z >= pt1Final3D.Z && z < pt2Final3D.Z)
                            {
                                // rSeccaoBMP starts at the box's far corner with zero size, so for
                                // a box at or after zero the first hit pulls X and Y down to that
                                // pixel and, with Width still 0, xDir = w + 1 gives Width = 1.
                                // Later hits keep the current right edge in xDir, so the width
                                // grows when X moves left. Example: a hit at w = 4, then w = 2 on
                                // a later row: first X = 4, Width = 1; then xDir = 5, X = 2, Width
                                // = 3.
                                int xDir = (rSeccaoBMP.Width > 0) ? rSeccaoBMP.Right : w + 1;
                                rSeccaoBMP.X = (int)Math.Min(rSeccaoBMP.X, w);
                                rSeccaoBMP.Y = (int)Math.Min(rSeccaoBMP.Y, h);
                                rSeccaoBMP.Width = (int)Math.Max(xDir, w + 1) - rSeccaoBMP.X;
                                // Height stretches to reach row h + 1 from the current Y; rows
                                // only ascend, so Y is set by the first row that has a hit.
                                rSeccaoBMP.Height = (int)Math.Max(rSeccaoBMP.Height, (h + 1) - rSeccaoBMP.Y);

                                // The voxel (z, y, x), cast to byte, fills all three channels.
                                byte ist = (byte)fanE.Buf1D[fanE.VoxelAtual(z, y, x)];
                                bmpS.SetPixel(w, h, Color.FromArgb(ist, ist, ist));
                            }
                            else
                                bmpS.SetPixel(w, h, Color.FromArgb(0, 0, 0));
                        }
                    } // fim do for x
                } // fim do for y
            }
            // ---------------------
            // caso b ≠ 0, isto é
            // caso  y  =  (-d-a*x)/b
            // ---------------------
            else if(b != 0)
            {
                 // With c = 0 the plane contains every z, so y = -k*x - p is the same for each
                 // slice: rows now follow z, columns follow x, and y is rounded to nearest as
                 // before. Example: normal (1, 1, 0) through the origin gives y = floor(-x + 0.5),
                 // which is 0 only at x = 0, so in a box starting at zero only that column is
                 // sampled.
                 k = a / b;
                 p = d / b;

                 // restringindo o valor de z nos limites do volume de imagem a ser gerado
                 for (z = pt1Final3D.Z, h = 0; z < pt2Final3D.Z; z++, h++)
                 {
                    // restringindo o valor de x nos limites do volume de imagem a ser gerado
                    for (x = pt1Final3D.X, w = 0; x < pt2Final3D.X; x++, w++)
                    {
                        // esta conta  é computada por questão de otimização!!!
                        y = (int)Math.Floor(-k * x - p + .5);
                        if (h < bmpS.Height && w < bmpS.Width)
                        {
                            // se y estiver nos limites do volume de imagens a ser gerado
                            if (y >= pt1Final3D.Y && y < pt2Final3D.Y)
                            {
                                // y depends only on x here, so every row hits the same columns and
                                // X and Width are settled by the first row with a hit.
                                rSeccaoBMP.X = (int)Math.Min(rSeccaoBMP.X, w);
                                rSeccaoBMP.Y = (int)Math.Min(rSeccaoBMP.Y, h);
                                rSeccaoBMP.Width = (int)Math.Max(rSeccaoBMP.Width, (w + 1) - rSeccaoBMP.X);
                                rSeccaoBMP.Height = (int)Math.Max(rSeccaoBMP.Height, (h + 1) - rSeccaoBMP.Y);

                                byte ist = (byte)fanE.Buf1D[fanE.VoxelAtual(z, y, x)];
                                bmpS.SetPixel(w, h, Color.FromArgb(ist, ist, ist));
                            }
                            else
                                bmpS.SetPixel(w, h, Color.FromArgb(0, 0, 0));
                        }
                    } // fim do for x
                } // fim do for z
            }
            // ---------------------
            // caso a ≠ 0, isto é
            // caso  x  =  (-d-b*y)/a
            // ---------------------
            else if (a != 0)
            {
                 // With b = c = 0 the plane is x = -d/a, a constant: rows follow z, columns follow
                 // y, and either every pixel samples the same x plane of the volume or, if that x
                 // lies outside the box, all pixels are black. Example: normal (2, 0, 0) through x
                 // = 3 gives p = -3 and x = floor(3.5) = 3.
                 m = b / a;
                 p = d / a;

                 // restringindo o valor de z nos limites do volume de imagem a ser gerado
                 for (z = pt1Final3D.Z, h = 0; z < pt2Final3D.Z; z++, h++)
                 {
                    // restringindo o valor de y nos limites do volume de imagem a ser gerado
                    for (y = pt1Final3D.Y, w = 0; y < pt2Final3D.Y; y++, w++)
                    {
                        // esta conta  é computada por questão de otimização!!!
                        x = (int)Math.Floor(-m * y - p + .5);
                        if (h < bmpS.Height && w < bmpS.Width)
                        {
                            // se x estiver nos limites do volume de imagens a ser gerado
                            if (x >= pt1Final3D.X && x < pt2Final3D.X)
                            {
                                // x depends on neither loop index, so when it lies in the box
                                // whole rows hit and the rectangle spans every column that fits
                                // the bitmap.
                                rSeccaoBMP.X = (int)Math.Min(rSeccaoBMP.X, w);
                                rSeccaoBMP.Y = (int)Math.Min(rSeccaoBMP.Y, h);
                                rSeccaoBMP.Width = (int)Math.Max(rSeccaoBMP.Width, (w + 1) - rSeccaoBMP.X);
                                rSeccaoBMP.Height = (int)Math.Max(rSeccaoBMP.Height, (h + 1) - rSeccaoBMP.Y);
                                
                                byte ist = (byte)fanE.Buf1D[fanE.VoxelAtual(z, y, x)];
                                bmpS.SetPixel(w, h, Color.FromArgb(ist, ist, ist));
                            }
                            else
                                bmpS.SetPixel(w, h, Color.FromArgb(0, 0, 0));
                        }
                    } // fim do for y
                } // fim do for z
            }
            else
                throw new ArgumentException("Problemas com a normal!!!");

            // A zero normal reaches the exception above instead; when no pixel hits, the rectangle
            // comes back at the box's far corner with zero size.
            return rSeccaoBMP;
        }

        // iAngulo = 0 : diferença entre linhas
        public static void SegmentacaoDeteccao(int iAngulo, Bitmap bmpE, Bitmap bmpS)
        {
            // Builds an edge map of bmpE into bmpS: each pixel gets the absolute result of
            // Convolucao over its 3x3 neighbourhood and a 3x3 kernel, and the map is then
            // stretched linearly to 0..255. Only iAngulo == 0 fills the kernel, with rows -1, 2,
            // -1; any other value leaves it all zero, so every response is 0, minimum equals
            // maximum and bmpS comes out black. bmpE must be at least as large as bmpS.
            int i, j, k, h, k1, k2, h1, h2, x1, x2, y1, y2;
            float[,] cv1, cv2;

            // -------------
            // máscara/kernel
            // -------------
            mtreal mt = new mtreal(bmpS.Height, bmpS.Width);
            // mt holds the raw response of every output pixel until the minimum and maximum are
            // known.
            float[,] mK = new float[3, 3];

            if (iAngulo == 0)
            {
                mK[0, 0] = -1; mK[0, 1] = -1; mK[0, 2] = -1;
                mK[1, 0] = 2; mK[1, 1] = 2; mK[1, 2] = 2;
                mK[2, 0] = -1; mK[2, 1] = -1; mK[2, 2] = -1;
            }

            // -------------
            // cálculo do mapa de bordas
            // -------------
            for (i = 0; i < bmpS.Height; i++)
            {
                for (j = 0; j < bmpS.Width; j++)
                {
                    // para a primeira linha (i = 0)
                    y1 = i - 1; k1 = 0;
                    // At image edges the neighbourhood is clipped and the kernel cropped to match:
                    // k1..k2 and h1..h2 select kernel rows and columns, y1..y2 and x1..x2 image
                    // rows and columns, so both pieces have the same shape. Example: at i = 0, y1
                    // = -1 becomes 0 and k1 becomes 1, pairing kernel rows 1 and 2 with image rows
                    // 0 and 1.
                    if (y1 < 0)
                    {
                        k1 = k1 - y1;
                        y1 = 0;
                    }

                    // para a última linha (i = n - 1)
                    y2 = i + 1; k2 = 2;
                    // Example: on the last row of a 10-row image, y2 = 10 exceeds 9 by 1, so k2
                    // drops to 1 and y2 is held at 9.
                    if (y2 > bmpS.Height - 1)
                    {
                        k2 = k2 - (y2 - (bmpS.Height - 1));
                        y2 = bmpS.Height - 1;
                    }

                    // para a borda mais da esquerda (j = 0)
                    x1 = j - 1; h1 = 0;
                    if (x1 < 0)
                    {
                        h1 = h1 - x1;
                        x1 = 0;
                    }

                    // para a borda mais da direita (j = n - 1)
                    x2 = j + 1; h2 = 2;
                    if (x2 > bmpS.Width - 1)
                    {
                        h2 = h2 - (x2 - (bmpS.Width - 1));
                        x2 = bmpS.Width - 1;
                    }

                    // cv1 is the cropped kernel; in a 1-pixel-wide image both column bounds clip,
                    // leaving only the middle kernel column.
                    cv1 = new float[k2 - k1 + 1, h2 - h1 + 1];
                    for (k = k1; k <= k2; k++)
                        for (h = h1; h <= h2; h++)
                            cv1[k - k1, h - h1] = mK[k, h];

                    // k1 and h1 are reused as image loop counters; both are set afresh at the
                    // start of the next pixel, after the kernel bounds have served.
                    cv2 = new float[y2 - y1 + 1, x2 - x1 + 1];
                    for (k1 = y1; k1 <= y2; k1++)
                        for (h1 = x1; h1 <= x2; h1++)
                            // imagem segmentada precisa estar em tons de cinza!!!
                            cv2[k1 - y1, h1 - x1] = Converte(bmpE.GetPixel(h1, k1));

                    // The absolute value makes strong responses of either sign bright.
                    mt.MTR[i, j] = Math.Abs(Convolucao(cv1, cv2));

                } // fim do for j
            } // fim do for i

            System.Drawing.PointF pt = ptMinMax(mt.MTR);

            for (i = 0; i < bmpS.Height; i++)
            {
                for (j = 0; j < bmpS.Width; j++)
                {
                    // Min-max stretch; equal minimum and maximum give 0 everywhere. Example:
                    // responses from 10 to 60 map 35 to 255*25/50 = 127.5, truncated to 127.
                    int num = (pt.Y != pt.X) ? (int)(255 * (mt.MTR[i, j] - pt.X) / (pt.Y - pt.X)) : 0;
                    bmpS.SetPixel(j, i, Color.FromArgb(num, num, num));
                }
            }
        }

        /// <summary>
        /// Binary threshold of a bitmap: a grey below nctLimiar paints black, anything else white;
        /// with nctLimiar = 128, grey 127 gives 0 and 128 gives 255. The loops walk bmpS, so bmpE
        /// must be at least as large.
        /// </summary>
        public static void SegmentacaoLimiar(int nctLimiar, Bitmap bmpE, Bitmap bmpS)
        {
            int c1, c2;
            for (int y = 0; y < bmpS.Height; y++)
            {
                for (int x = 0; x < bmpS.Width; x++)
                {
                    // Converte reduces the pixel colour to one grey value, converted to int for
                    // the comparison.
                    c1 = Convert.ToInt32(Converte(bmpE.GetPixel(x, y)));

                    if (c1 < nctLimiar)
                        c2 = 0;
                    else
                        c2 = 255;

                    bmpS.SetPixel(x, y, Color.FromArgb(c2, c2, c2));
                }
            }
        }

        // Limiarização usando média, mediana ou moda!!!!
        // flagLimiar = 1 -> média
        // flagLimiar = 2 -> mediana
        // flagLimiar = 3 -> moda
        public static void SegmentacaoLimiar(int flagLimiar, uint fatiaAtual, CFantoma fanE, CFantoma fanS)
        {
            // Thresholds one slice of fanE into the same slice of fanS, using the slice's mean
            // (flag 1), median (2) or mode (3), truncated to int. Any other flag leaves the
            // threshold at 0, so every voxel not below 0 becomes 255. The slice is copied into
            // rMatriz, shaped from fanS, by Converte; an exception is shown in a MessageBox and
            // voxels written before it stay written.
            try
            {
                int nctLimiar = 0;

                uint indVx;

                // -----------------
                // matriz com os valores da fatia atual
                // -----------------
                float[,] rMatriz = new float[fanS.Linhas, fanS.Colunas];
                Converte((int)fatiaAtual, fanE, rMatriz);

                // -----------------
                // média
                // -----------------
                if (flagLimiar == 1)
                    nctLimiar = (int)Media(rMatriz);

                // -----------------
                // mediana
                // -----------------
                else if (flagLimiar == 2)
                    nctLimiar = (int)Mediana(rMatriz);

                // -----------------
                // moda
                // -----------------
                else if (flagLimiar == 3)
                    nctLimiar = (int)Moda(rMatriz);


                for (uint h = 0; h < fanS.Linhas; h++)
                {
                    for (uint w = 0; w < fanS.Colunas; w++)
                    {
                        indVx = fanS.VoxelAtual(fatiaAtual, h, w);

                        // The index comes from fanS but also reads fanE, so the two volumes must
                        // share dimensions and layout.
                        if (fanE.Buf1D[indVx] < nctLimiar)
                            fanS.Buf1D[indVx] = 0;
                        else
                            fanS.Buf1D[indVx] = 255;
                    }
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); }
        }

        // Limiarização usando média, mediana ou moda (string)!!!!
        // strMediaMedianaModa = "media" "Media" "MEDIA" "média" "Média" "MÉDIA"
        // strMediaMedianaModa = "mediana" "Mediana" "MEDIANA"
        // strMediaMedianaModa = "moda" "Moda" "MODA"
        public static void SegmentacaoLimiar(string strMediaMedianaModa, CFantoma fanE, CFantoma fanS)
        {
            // Thresholds every slice of fanE into fanS, each against its own mean, median or mode
            // as returned for all slices by Medias, Medianas or Modas. Only the exact spellings
            // tested below are recognised; any other, such as "mEDIA", throws before a voxel is
            // written and the message is shown in a MessageBox. A null string fails on the first
            // Equals and is shown the same way.
            try
            {
                bool flagMedia = (strMediaMedianaModa.Equals("media") || strMediaMedianaModa.Equals("Media") || 
                    strMediaMedianaModa.Equals("MEDIA") || strMediaMedianaModa.Equals("média") || strMediaMedianaModa.Equals("Média") || 
                    strMediaMedianaModa.Equals("MÉDIA")) ? true : false;

                bool flagMediana = (strMediaMedianaModa.Equals("mediana") || strMediaMedianaModa.Equals("Mediana") || 
                    strMediaMedianaModa.Equals("MEDIANA")) ? true : false;

                bool flagModa = (strMediaMedianaModa.Equals("moda") || strMediaMedianaModa.Equals("Moda") || 
                    strMediaMedianaModa.Equals("MODA")) ? true : false;


                // ----------------
                // alocação dos vetores!!!
                // ----------------
                float[] vtI = new float[fanS.Fatias];
                // vtI is then replaced by the per-slice array returned for the chosen statistic,
                // indexed by slice.
                float[,] rMatriz = new float[fanS.Linhas, fanS.Colunas];


                // ----------------
                // preenchimento dos vetores!!!
                // ----------------
                if (flagMedia == true)
                    vtI = Medias(fanE);

                else if (flagMediana == true)
                    vtI = Medianas(fanE);

                else if (flagModa == true)
                    vtI = Modas(fanE);

                else
                    throw new Exception("Erro!!!");


                // ----------------
                // nova imagem!!!
                // pixel > nctLimiar tem nivel de cinza = 255
                // pixel < nctLimiar tem nivel de cinza = 0
                // ----------------
                uint indVx;

                for (uint z = 0; z < fanS.Fatias; z++)
                {
                    for (uint h = 0; h < fanS.Linhas; h++)
                    {
                        for (uint w = 0; w < fanS.Colunas; w++)
                        {
                            indVx = fanS.VoxelAtual(z, h, w);

                            // The slice threshold is cast to byte, dropping the fraction; example:
                            // 127.9 becomes 127, so a voxel of 127 turns white.
                            if (fanE.Buf1D[indVx] < (byte)vtI[z])
                                fanS.Buf1D[indVx] = 0;
                            else
                                fanS.Buf1D[indVx] = 255;
                        }
                    }
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message);}
        }
  
        // Limiarização da fatia atual usando média, mediana ou moda (string)!!!!
        public static void SegmentacaoLimiar(uint fatiaAtual, string strMediaMedianaModa, CFantoma fanE, CFantoma fanS)
        {
            // Same per-slice statistics, but only slice fatiaAtual is converted, measured and
            // thresholded; vtI is sized for every slice, yet only its fatiaAtual entry is filled
            // and read. The threshold is truncated to int, and an unknown string throws
            // ArgumentException, shown before fanS changes.
            try
            {
                bool flagMedia = (strMediaMedianaModa.Equals("media") || strMediaMedianaModa.Equals("Media") ||
                    strMediaMedianaModa.Equals("MEDIA") || strMediaMedianaModa.Equals("média") || strMediaMedianaModa.Equals("Média") ||
                    strMediaMedianaModa.Equals("MÉDIA")) ? true : false;

                bool flagMediana = (strMediaMedianaModa.Equals("mediana") || strMediaMedianaModa.Equals("Mediana") ||
                    strMediaMedianaModa.Equals("MEDIANA")) ? true : false;

                bool flagModa = (strMediaMedianaModa.Equals("moda") || strMediaMedianaModa.Equals("Moda") ||
                    strMediaMedianaModa.Equals("MODA")) ? true : false;

                // ----------------
                // alocação dos vetores!!!
                // ----------------
                int[] vtI = new int[fanS.Fatias];
                float[,] rMatriz = new float[fanS.Linhas, fanS.Colunas];


                // ----------------
                // preenchimento dos vetores!!!
                // ----------------
                 Converte((int)fatiaAtual, fanE, rMatriz);

                if (flagMedia == true)
                    vtI[fatiaAtual] = (int)Media(rMatriz);

                else if (flagMediana == true)
                    vtI[fatiaAtual] = (int)Mediana(rMatriz);

                else if (flagModa == true)
                    vtI[fatiaAtual] = (int)Moda(rMatriz);

                else
                    throw new ArgumentException("Erro!!!");


                // ----------------
                // nova imagem!!!
                // pixel > nctLimiar tem nivel de cinza = 255
                // pixel < nctLimiar tem nivel de cinza = 0
                // ----------------
                uint indVx;

                for (uint h = 0; h < fanS.Linhas; h++)
                {
                    for (uint w = 0; w < fanS.Colunas; w++)
                    {
                        indVx = fanS.VoxelAtual(fatiaAtual, h, w);

                        // A voxel equal to the threshold becomes white; only strictly lower values
                        // become black.
                        if (fanE.Buf1D[indVx] < vtI[fatiaAtual])
                            fanS.Buf1D[indVx] = 0;
                        else
                            fanS.Buf1D[indVx] = 255;
                    }
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); }
        }

        // Limiarização da fatia atual usando média, mediana ou moda (string)!!!!
        public static void SegmentacaoLimiar(Form forma, uint fatiaAtual, string strMediaMedianaModa, CFantoma fanE, CFantoma fanS)
        {
            // Like the previous overload, with the form's title first set to a progress message,
            // so a caller looping over slices shows which slice is being processed.
            try
            {        
                    // fatiaAtual + 1 turns the 0-based index into the count shown; example: slice
                    // 0 of a 40-slice volume reads as 1 of 40.
                    forma.Text = string.Format("Processando fatia {0} de {1}...", (fatiaAtual + 1), fanS.Fatias);

                    bool flagMedia = (strMediaMedianaModa.Equals("media") || strMediaMedianaModa.Equals("Media") ||
                        strMediaMedianaModa.Equals("MEDIA") || strMediaMedianaModa.Equals("média") || strMediaMedianaModa.Equals("Média") ||
                        strMediaMedianaModa.Equals("MÉDIA")) ? true : false;

                    bool flagMediana = (strMediaMedianaModa.Equals("mediana") || strMediaMedianaModa.Equals("Mediana") ||
                        strMediaMedianaModa.Equals("MEDIANA")) ? true : false;

                    bool flagModa = (strMediaMedianaModa.Equals("moda") || strMediaMedianaModa.Equals("Moda") ||
                        strMediaMedianaModa.Equals("MODA")) ? true : false;

                    // ----------------
                    // alocação dos vetores!!!
                    // ----------------
                    int[] vtI = new int[fanS.Fatias];
                    float[,] rMatriz = new float[fanS.Linhas, fanS.Colunas];


                    // ----------------
                    // preenchimento dos vetores!!!
                    // ----------------
                    Converte((int)fatiaAtual, fanE, rMatriz);

                    if (flagMedia == true)
                        vtI[fatiaAtual] = (int)Media(rMatriz);

                    else if (flagMediana == true)
                        vtI[fatiaAtual]= (int)Mediana(rMatriz);

                    else if (flagModa == true)
                        vtI[fatiaAtual] = (int)Moda(rMatriz);

                    else
                        throw new ArgumentException("Erro!!!");


                    // ----------------
                    // nova imagem!!!
                    // pixel > nctLimiar tem nivel de cinza = 255
                    // pixel < nctLimiar tem nivel de cinza = 0
                    // ----------------
                    uint indVx;

                    for (uint h = 0; h < fanS.Linhas; h++)
                    {
                        for (uint w = 0; w < fanS.Colunas; w++)
                        {
                            indVx = fanS.VoxelAtual(fatiaAtual, h, w);

                            if (fanE.Buf1D[indVx] < vtI[fatiaAtual])
                                fanS.Buf1D[indVx] = 0;
                            else
                                fanS.Buf1D[indVx] = 255;
                        }
                    }
             }
            catch (Exception e)
            { MessageBox.Show(e.Message); }
        }

        // Limiarização usando um valor onde pixel > nctLimiar tem nivel de cinza = 255, caso contrário nivel de cinza = 0
        public static void SegmentacaoLimiar(int nctLimiar, CFantoma fanE, CFantoma fanS)
        {
            // Fixed-level threshold of the whole volume, walking the flat buffer from 0 to
            // fanS.NVoxels - 1 instead of slice by slice, so fanE's buffer must hold at least that
            // many voxels.
            try
            {
                for (uint i = 0; i < fanS.NVoxels; i++)
                {
                    if ((int)fanE.Buf1D[i] < nctLimiar)
                        fanS.Buf1D[i] = 0;
                    else
                        fanS.Buf1D[i] = 255;
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); }
        }
        
        // Limiarização usando um valor onde pixel > nctLimiar tem nivel de cinza = 255, caso contrário nivel de cinza = 0
        public static void SegmentacaoLimiar(uint fatiaAtual, uint nctLimiar, CFantoma fanE, CFantoma fanS)
        {
            // Fixed-level threshold of one slice; nctLimiar is unsigned here, so voxels are
            // compared with a uint.
            try
            {
                uint indVx;

                for(uint h=0;h<fanS.Linhas;h++)
                {
                    for(uint w=0;w<fanS.Colunas;w++)
                    {
                        indVx = fanS.VoxelAtual(fatiaAtual, h, w);

                        if(fanE.Buf1D[indVx] < nctLimiar)
                            fanS.Buf1D[indVx] = 0;
                        else
                            fanS.Buf1D[indVx] = 255;
                    }
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); }
        }

        /// <summary>
        /// Instance sum of a byte array kept in a long. Each one-dimensional overload starts from
        /// element 0, so an empty array throws IndexOutOfRangeException.
        /// </summary>
        long Soma(byte[] vt)
        {
            long s = vt[0];

            for (int i = 1; i < vt.Length; i++)
                s += vt[i];

            return s;
        }

        /// <summary>
        /// Instance sum of an int array; the running total is an int, not the long of the byte
        /// overload.
        /// </summary>
        int Soma(int[] vt)
        {
            int s = vt[0];

            for (int i = 1; i < vt.Length; i++)
                s += vt[i];

            return s;
        }

        /// <summary>
        /// Static float sum, added left to right from the first element.
        /// </summary>
        public static float Soma(float[] vt)
        {
            float s = vt[0];

            for (int i = 1; i < vt.Length; i++)
                s += vt[i];

            return s;
        }

        /// <summary>
        /// Double version of the same left-to-right sum.
        /// </summary>
        public static double Soma(double[] vt)
        {
            double s = vt[0];

            for (int i = 1; i < vt.Length; i++)
                s += vt[i];

            return s;
        }

        /// <summary>
        /// Sums every entry of a 2D float array row by row; it starts from 0, so an empty matrix
        /// gives 0.
        /// </summary>
        public static float Soma(float[,] mt)
        {
            float s = 0;

            for (int i = 0; i < mt.GetLength(0); i++)
            {
                for (int j = 0; j < mt.GetLength(1); j++)
                    s += mt[i, j];
            }

            return s;
        }

        /// <summary>
        /// Sums a 3D byte buffer indexed [z, y, x] into a long; an empty buffer gives 0.
        /// </summary>
        public static long Soma(byte[, ,] buf)
        {
            long s = 0;

            for (int z = 0; z < buf.GetLength(0); z++)
            {
                for (int y = 0; y < buf.GetLength(1); y++)
                {
                    for (int x = 0; x < buf.GetLength(2); x++)
                        s += buf[z, y, x];
                }
            }

            return s;
        }

        /// <summary>
        /// Float sum over a 3D buffer in z, y, x order; an empty buffer gives 0.
        /// </summary>
        public static float Soma(float[, ,] buf)
        {
            float s = 0;

            for (int z = 0; z < buf.GetLength(0); z++)
            {
                for (int y = 0; y < buf.GetLength(1); y++)
                {
                    for (int x = 0; x < buf.GetLength(2); x++)
                        s += buf[z, y, x];
                }
            }

            return s;
        }

        /// <summary>
        /// Removes every space and tab. iterador counts characters already removed, so i - iterador
        /// maps a position in strE to the same character in the shrinking strS. Example: "a b\tc"
        /// loses the space at 1, then the tab at 3 - 1 = 2, leaving "abc".
        /// </summary>
        public static string StrSemEspacosVazios(string strE)
        {
            string strS = strE;
            int iterador = 0;

            for (int i = 0; i < strE.Length; i++)
            {
                if (strE[(i)] == '\t' || strE[(i)] == ' ')
                {
                    strS = strS.Remove(i - iterador, 1);
                    iterador += 1;
                }
            }

            return strS;
        }

        /// <summary>
        /// Collapses runs of spaces to one and drops leading and trailing spaces by splitting on '
        /// ' and rejoining the non-empty pieces. Only the space character is handled; tabs stay
        /// inside pieces. Example: "  a   b " keeps only "a" and "b", giving "a b"; a string of
        /// only spaces gives "".
        /// </summary>
        public static string StrComApenasUmEspaco(string strComVariosEspacos)
        {
            List<string> listStr = new List<string>();

            string[] str = strComVariosEspacos.Split(' ');

            for (int j = 0; j < str.Length; j++)
            {
                if (!(str[j].Equals("")))
                {
                    listStr.Add(str[j]);
                }
            }

            string strSemVariosEspacos = (listStr.Count > 0) ? listStr[0] : "";

            for (int k = 1; k < listStr.Count; k++)
            {
                strSemVariosEspacos += string.Format(" {0}", listStr[k]);
            }

            return strSemVariosEspacos;
        }

        /// <summary>
        /// Subtracts bmpE2 from bmpE pixel by pixel and stretches the differences to 0..255 into
        /// bmpS. All three bitmaps must share one size, and the differences must not all be equal;
        /// either failure is shown in a MessageBox and returns false with bmpS untouched. Success
        /// returns true, which the volume overloads use to decide whether to call Adicao.
        /// </summary>
        public static bool Subtracao(Bitmap bmpE, Bitmap bmpE2, Bitmap bmpS)
        {
            try
            {
                if (bmpE.Size == bmpE2.Size && bmpE.Size == bmpS.Size)
                {
                    float c1, c2;
                    int a, b;
                    // Differences are kept as floats because they run from negative to positive
                    // before scaling.
                    float[,] c = new float[bmpE.Height, bmpE.Width];

                    for (b = 0; b < bmpS.Height; b++)
                    {
                        for (a = 0; a < bmpS.Width; a++)
                        {
                            c1 = Converte(bmpE.GetPixel(a, b));
                            c2 = Converte(bmpE2.GetPixel(a, b));
                            c[b, a] = c1 - c2;
                        }
                    }

                    System.Drawing.PointF ret = ptMinMax(c);
                    if (ret.Y != ret.X)
                    {
                        for (b = 0; b < bmpS.Height; b++)
                        {
                            for (a = 0; a < bmpS.Width; a++)
                            {
                                // Example: differences from -50 to 100 map 25 to 255*75/150 =
                                // 127.5, truncated to 127; the smallest difference becomes black
                                // and the largest white.
                                int ist = (int)(255 * (c[b, a] - ret.X) / (ret.Y - ret.X));
                                bmpS.SetPixel(a, b, Color.FromArgb(ist, ist, ist));
                            }
                        }
                    }
                    else
                        throw new ArgumentException("nCTMax = nCTmin na imagem subtraída!!!\nA operação será abortada.");

                }
                else
                {
                    throw new ArgumentException("As imagens devem ter as mesmas dimensões!!!\nA operação será abortada.");
                }
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); return false; }

            return true;
        }

        // ------------------
        // subtrai imagem média
        // ------------------
        public static void Subtracao(CFantoma fanE, Bitmap bmpImagemMedia, CFantoma fanRuido)
        {      
            // Subtracts one reference image, bmpImagemMedia, from every slice of fanE and passes
            // each successful result to Adicao with the slice index and fanRuido. Each slice is
            // copied into a new bitmap of the volume's slice size, so the reference must have that
            // size; a slice whose subtraction fails is skipped after its message box.
            int i, j;
            int multFVn;
            int rCnt;

            for (int k = 0; k < (int)fanE.Fatias; k++)
            {
                Bitmap bmpImagemRuidosa = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);

                for (i = 0; i < (int)fanE.Linhas; i++)
                {
                    for (j = 0; j < (int)fanE.Colunas; j++)
                    {
                        // VoxelAtual gives the flat index of slice k, row i, column j; that
                        // voxel's value fills all three channels of the pixel.
                        multFVn = (int)fanE.VoxelAtual(k, i, j);
                        rCnt = fanE.Buf1D[multFVn];
                        bmpImagemRuidosa.SetPixel(j, i, Color.FromArgb(rCnt, rCnt, rCnt));
                    }
                }

                Bitmap bmpRuido = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
                if (Subtracao(bmpImagemRuidosa, bmpImagemMedia, bmpRuido))
                    Adicao((uint)k, bmpRuido, fanRuido);
                // Both bitmaps are created per slice and released at the end of each pass.
                bmpImagemRuidosa.Dispose();
                bmpRuido.Dispose();
            }
        }

        // ------------------
        // subtrai imagem sem ruído
        // ------------------
        public static void Subtracao(CFantoma fanE, CFantoma fanE2, CFantoma fanSemRuido)
        {
            // Subtracts fanE2 from fanE slice by slice through bitmaps and passes each successful
            // difference to Adicao with fanSemRuido. fanE's slice count and size drive the loops
            // and fanE2 is read at the same indices, so it must be at least as large; its bitmap
            // is sized from fanE2, and a size mismatch makes the Bitmap Subtracao report it and
            // skip the slice.
            int i, j;
            int multFVn;
            int rCnt;

            for (int k = 0; k < (int)fanE.Fatias; k++)
            {
                Bitmap bmpImagemRuidosa = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
                Bitmap bmpImagemRuidosa2 = new Bitmap((int)fanE2.Colunas, (int)fanE2.Linhas);

                for (i = 0; i < (int)fanE.Linhas; i++)
                {
                    for (j = 0; j < (int)fanE.Colunas; j++)
                    {
                        multFVn = (int)fanE.VoxelAtual(k, i, j);
                        rCnt = fanE.Buf1D[multFVn];
                        bmpImagemRuidosa.SetPixel(j, i, Color.FromArgb(rCnt, rCnt, rCnt));

                        multFVn = (int)fanE2.VoxelAtual(k, i, j);
                        rCnt = fanE2.Buf1D[multFVn];
                        bmpImagemRuidosa2.SetPixel(j, i, Color.FromArgb(rCnt, rCnt, rCnt));
                    }
                }

                Bitmap bmpRuido = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
                if (Subtracao(bmpImagemRuidosa, bmpImagemRuidosa2, bmpRuido))
                    Adicao((uint)k, bmpRuido, fanSemRuido);
                bmpImagemRuidosa.Dispose();
                bmpImagemRuidosa2.Dispose();
                bmpRuido.Dispose();
            }
        }
 
        // ------------------
        // subtrai imagem média 
        // ------------------
        public static void Subtracao(Form forma, uint fatiaAtual, Bitmap bmpE, CFantoma fanE, CFantoma fanS)
        {
            // Subtracts bmpE from slice fatiaAtual of fanE, extracted by Converte, and passes the
            // result to Adicao for fanS, showing the 1-based slice number in the form's title
            // meanwhile. If bmpE does not match the slice size, the Bitmap Subtracao reports it
            // and Adicao is not called.
            try
            {
                forma.Text = string.Format("Eliminando o ruído na {0}a imagem...", (fatiaAtual + 1).ToString());

                Bitmap bmpAtualE = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
                Converte((int)fatiaAtual, fanE, bmpAtualE);

                Bitmap bmpRuido = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
                if (Subtracao(bmpAtualE, bmpE, bmpRuido))
                    Adicao((uint)fatiaAtual, bmpRuido, fanS);
                bmpAtualE.Dispose();
                bmpRuido.Dispose();
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); }
        }

        // ------------------
        // subtrai imagem sem ruído
        // ------------------
        public static void Subtracao(Form forma, uint fatiaAtual, CFantoma fanE, CFantoma fanE2, CFantoma fanS)
        {
            // Same for one slice of two volumes: fanE2's slice fatiaAtual is subtracted from
            // fanE's, the result bitmap takes fanS's size, and Adicao is called only when all
            // three sizes agree.
            try
            {
                forma.Text = string.Format("Eliminando o ruído na {0}a fatia...", (fatiaAtual + 1).ToString());

                Bitmap bmpAtualE = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
                Converte((int)fatiaAtual, fanE, bmpAtualE);

                Bitmap bmpAtualE2 = new Bitmap((int)fanE2.Colunas, (int)fanE2.Linhas);
                Converte((int)fatiaAtual, fanE2, bmpAtualE2);

                Bitmap bmpRuido = new Bitmap((int)fanS.Colunas, (int)fanS.Linhas);
                if (Subtracao(bmpAtualE, bmpAtualE2, bmpRuido))
                    Adicao((uint)fatiaAtual, bmpRuido, fanS);
                bmpAtualE.Dispose();
                bmpAtualE2.Dispose();
                bmpRuido.Dispose();
            }
            catch (Exception e)
            { MessageBox.Show(e.Message); }
        }

        /// <summary>
        /// Builds a 256-entry colour table with black at 0, white at 255 and random colours in
        /// between, so separate calls give different tables. Each channel is 255 times the value of
        /// CGNA.ranu(), truncated to int; Color.FromArgb accepts it only within 0..255.
        /// </summary>
        public static vtCores TabelaCores()
        {
            // ---------------------------
            // 256 tons de cinza--- 0 a 255
            // ---------------------------
            vtCores mVT = new vtCores(256);

            // ---------------
            // preto
            // ---------------
            mVT.VTC[0] = Color.FromArgb(0, 0, 0);
            // ---------------
            // branco
            // ---------------
            mVT.VTC[255] = Color.FromArgb(255, 255, 255);
            // ---------------
            // demais cores aleatórias
            // ---------------
            for (int i = 1; i < (mVT.VTC.Length - 1); i++)
            {
                int r = (int)(255 * CGNA.ranu()); int g = (int)(255 * CGNA.ranu()); int b = (int)(255 * CGNA.ranu());
                mVT.VTC[i] = Color.FromArgb(r, g, b);
            }
            return mVT;
        }

        /// <summary>
        /// Builds a fixed 256-entry palette: entries 0 to 214 walk a 6x6x6 colour cube, 215 to 244
        /// hold pure red, green and blue ramps, 245 to 254 greys, and 255 is black. Every ramp uses
        /// the ten descending levels in vtt.
        /// </summary>
        public static vtCores TabelaCoresSistema()
        {
            vtCores vtc = new vtCores(256);

            // --------------
            // sequência de 10 elementos para os tons de cinza
            // --------------
            int[] vtt = new int[10];
            vtt[0] = 238; vtt[1] = 221; vtt[2] = 187; vtt[3] = 170; vtt[4] = 136;
            vtt[5] = 119; vtt[6] = 85; vtt[7] = 68; vtt[8] = 34; vtt[9] = 17;

            int id1 = 0;
            int id2 = 0;
            int id3 = 0;

            int r, g, b;

            // d = 51 is the cube's step, so each channel takes 255, 204, 153, 102, 51 or 0.
            int d = 255 / 5;

            for (int i = 0; i < vtc.VTC.Length; i++)
            {
                // -------------
                // 216
                // -------------
                if (i < 215)
                {
                    r = 255 - (id1 * d);
                    g = 255 - (id2 * d);
                    b = 255 - (id3 * d);

                    // Blue (id3) moves fastest, then green (id2), then red (id1), so entry i gets
                    // r = 255 - 51*(i/36), g = 255 - 51*((i/6)%6), b = 255 - 51*(i%6). Example: i
                    // = 7 gives (255, 204, 204).
                    if (id3 < 5)
                        id3++;
                    else
                    {
                        if (id2 < 5)
                            id2++;
                        else
                        {
                            id1++;
                            id2 = 0;
                        }
                        id3 = 0;
                    }
                }
                else if (i < 245)
                {
                    r = 0;
                    g = 0;
                    b = 0;

                    // Each ramp reads vtt from its start: 215 to 224 set red, 225 to 234 green,
                    // 235 to 244 blue, with the other two channels 0.
                    if (i < 225)
                        r = vtt[i - 215];
                    else if (i < 235)
                        g = vtt[i - 225];
                    else
                        b = vtt[i - 235];


                }
                else if (i < 255)
                {
                    // Greys put the same vtt level on all three channels, lightest at 245 and
                    // darkest at 254.
                    r = vtt[i - 245];
                    g = vtt[i - 245];
                    b = vtt[i - 245];
                }
                else
                {
                    // Only i = 255 reaches here, so the last entry is black.
                    r = 0;
                    g = 0;
                    b = 0;
                }

                vtc.VTC[i] = Color.FromArgb(r, g, b);
            }

            return vtc;
        }

        /// <summary>
        /// Returns the fixed palette as a 256x3 matrix of red, green and blue scaled to 0..1;
        /// example: 204 becomes 0.8.
        /// </summary>
        public static mtreal TabelaCoresSistemaRGB()
        {
            mtreal mt3 = new mtreal(256, 3);
            vtCores mVT = TabelaCoresSistema();

            for (int i = 0; i < mt3.MTR.GetLength(0); i++)
            {
                mt3.MTR[i, 0] = (float)(1.0 * mVT.VTC[i].R / 255);
                mt3.MTR[i, 1] = (float)(1.0 * mVT.VTC[i].G / 255);
                mt3.MTR[i, 2] = (float)(1.0 * mVT.VTC[i].B / 255);
            }

            return mt3;
        }

        /// <summary>
        /// Same as the RGB table plus a fourth column holding A, copied unchanged into every row.
        /// </summary>
        public static mtreal TabelaCoresSistemaRGBA(float A)
        {
            mtreal mt4 = new mtreal(256, 4);
            vtCores mVT = TabelaCoresSistema();

            for (int i = 0; i < mt4.MTR.GetLength(0); i++)
            {
                mt4.MTR[i, 0] = (float)(1.0 * mVT.VTC[i].R / 255);
                mt4.MTR[i, 1] = (float)(1.0 * mVT.VTC[i].G / 255);
                mt4.MTR[i, 2] = (float)(1.0 * mVT.VTC[i].B / 255);
                mt4.MTR[i, 3] = A;
            }

            return mt4;
        }

        // mapeamento linear 
        // y=x (mapeamento exato)
        public static void TransLinear0(Bitmap bmpE, Bitmap bmpS)
        {
            // Shifts bmpE's greys so its darkest becomes 0, without stretching; example: with
            // minimum 30, a grey of 100 becomes 70. The loops walk bmpS, so bmpE must be at least
            // as large.
            System.Drawing.Point ret = ptMinMax(bmpE);
            int cinza;

            for (int i = 0; i < bmpS.Height; i++)
            {
                for (int j = 0; j < bmpS.Width; j++)
                {
                    cinza = Converte(bmpE.GetPixel(j, i)) - ret.X;
                    bmpS.SetPixel(j, i, Color.FromArgb(cinza, cinza, cinza));
                }
            }
        }

        // mapeamento linear 
        // y=(255*(x-a)/(b-a))
        public static void TransLinear(Bitmap bmpE, Bitmap bmpS)
        {
            // Stretches bmpE's grey range to 0..255 in integer arithmetic, multiplying before
            // dividing and truncating the quotient. Example: range 50 to 150 maps 100 to
            // 255*50/100 = 127. An image with a single grey level becomes all black.
            System.Drawing.Point ret = ptMinMax(bmpE);
            int cinza;

            for (int i = 0; i < bmpS.Height; i++)
            {
                for (int j = 0; j < bmpS.Width; j++)
                {
                    cinza= Converte(bmpE.GetPixel(j, i));
                    cinza = (ret.Y != ret.X) ? (255 * (cinza - ret.X) / (ret.Y - ret.X)) : 0;
                    bmpS.SetPixel(j, i, Color.FromArgb(cinza, cinza, cinza));
                }
            }
        }

        // mapeamento linear 
        // y=(255*(x-a)/(b-a))
        public static void TransLinear(float[,] mt, Bitmap bmpS)
        {
            // Stretches a float matrix, indexed [row, column] and covering bmpS, to 0..255.
            // Convert.ToByte rounds to the nearest integer and throws outside 0..255; mt must hold
            // at least two distinct values, since an equal minimum and maximum make the division
            // zero by zero.
            int cinza;
            System.Drawing.PointF ret = ptMinMax(mt);

            for (int i = 0; i < bmpS.Height; i++)
            {
                for (int j = 0; j < bmpS.Width; j++)
                {
                    cinza = System.Convert.ToByte(255 * (mt[i, j] - ret.X) / (ret.Y - ret.X));
                    bmpS.SetPixel(j, i, Color.FromArgb(cinza, cinza, cinza));
                }
            }
        }

        // mapeamento linear 
        // y=(255*(x-a)/(b-a))
        public static void TransLinear(double[,] mt, Bitmap bmpS)
        {
            // Double-matrix version of the same stretch; ptMinMax returns a PointF here, so
            // minimum and maximum pass through float before the double arithmetic, with the same
            // need for two distinct values.
            int cinza;
            System.Drawing.PointF ret = ptMinMax(mt);

            for (int i = 0; i < bmpS.Height; i++)
            {
                for (int j = 0; j < bmpS.Width; j++)
                {
                    cinza = System.Convert.ToByte(255 * (mt[i, j] - ret.X) / (ret.Y - ret.X));
                    bmpS.SetPixel(j, i, Color.FromArgb(cinza, cinza, cinza));
                }
            }
        }

        // mapeamento linear 
        // y=(255*(x-a)/(b-a))
        public static void TransLinear(uint fatiaAtual, float[,] mtE, CFantoma fanS)
        {
            // Writes the stretched float matrix into slice fatiaAtual of fanS; mtE is indexed
            // [row, column] and must cover fanS's rows and columns, with minimum mapped to 0,
            // maximum to 255 and rounding by Convert.ToByte.
            int indVx;
            System.Drawing.PointF ret = ptMinMax(mtE);

            for (uint h = 0; h < fanS.Linhas; h++)
            {
                for (uint w = 0; w < fanS.Colunas; w++)
                {
                    indVx = (int)fanS.VoxelAtual(fatiaAtual, h, w);
                    fanS.Buf1D[indVx] = System.Convert.ToByte(255 * (mtE[h,w] - ret.X) / (ret.Y - ret.X));
                }
            }
        }

        /// <summary>
        /// Stretches a whole 3D float buffer, indexed [slice, row, column], into fanS with one
        /// minimum and maximum over the entire buffer, keeping grey relations between slices.
        /// Example: with range 0 to 1000, a value of 500 in any slice gives 127.5, which
        /// Convert.ToByte rounds to 128.
        /// </summary>
        public static void TransLinear(float[,,] bufE, CFantoma fanS)
        {
            int indVx;
            System.Drawing.PointF ret = ptMinMax(bufE);

            for (uint z = 0; z < fanS.Fatias; z++)
            {
                for (uint h = 0; h < fanS.Linhas; h++)
                {
                    for (uint w = 0; w < fanS.Colunas; w++)
                    {
                        indVx = (int)fanS.VoxelAtual(z, h, w);
                        fanS.Buf1D[indVx] = System.Convert.ToByte(255 * (bufE[z, h, w] - ret.X) / (ret.Y - ret.X));
                    }
                }
            }
        }

        // mapeamento linear nos limites do rectangle
        // yaV=Bmp1.GetPixel(j,i).R (vermelho)
        // ybV= ((0-0)/(a-0))*yaV + 0
        // ycV= ((255-0)/(b-a))*yaV + (0*(b-255)-a*255)/(b-a)
        // ydV= ((255-255)/(255-b))*yaV + (255*(255-b)-255*b)/(255-b) = 255
        // rectangle(a,b,c,d)          
        public static void TransLinear(System.Drawing.RectangleF retr, Bitmap bmpE, Bitmap bmpS)
        {
            // Piecewise-linear grey map over three segments: from (0, 0) to pt1, from pt1 to pt2,
            // and from pt2 to (255, 255). The rectangle is read as two points, (X, Y) and (Width,
            // Height), not as a position and size; the middle segment serves only greys in [pt1.X,
            // pt2.X).
            int cinza;

            System.Drawing.PointF pt1 = new System.Drawing.PointF(retr.X, retr.Y);
            System.Drawing.PointF pt2 = new System.Drawing.PointF(retr.Width, retr.Height);

            float yaV, ybV;

            for (int i = 0; i < bmpS.Height; i++)
            {
                for (int j = 0; j < bmpS.Width; j++)
                {
                    yaV = Convert.ToSingle(Converte(bmpE.GetPixel(j, i)));

                    // Segment choice by input grey: with pt1.X = 50 and pt2.X = 200, grey 30 takes
                    // the first segment, 120 the middle and 220 the last; a grey equal to pt2.X
                    // already takes the last.
                    if (yaV < pt1.X)
                    {
                        System.Drawing.PointF pt0 = new System.Drawing.PointF(0, 0);
                        // Each segment evaluates CoefAngular times the grey plus CoefLinear for
                        // its two end points.
                        ybV = CoefAngular(pt0, pt1) * yaV + CoefLinear(pt0, pt1);
                    }
                    else if (yaV >= pt1.X && yaV < pt2.X)
                    {
                        ybV = CoefAngular(pt1, pt2) * yaV + CoefLinear(pt1, pt2);
                    }
                    else
                    {
                        System.Drawing.PointF pt0 = new System.Drawing.PointF(255, 255);
                        ybV = CoefAngular(pt0, pt2) * yaV + CoefLinear(pt0, pt2);
                    }

                    // Convert.ToInt32 rounds the mapped value to the nearest integer, and
                    // Color.FromArgb needs it within 0..255.
                    cinza = Convert.ToInt32(ybV);
                    bmpS.SetPixel(j, i, Color.FromArgb(cinza, cinza, cinza));
                }
            }
        }

        // mapeamento linear nos limites definidos por dois pontos
        // yaV=Bmp1.GetPixel(j,i).R (vermelho)
        // ybV= ((0-0)/(a-0))*yaV + 0
        // ycV= ((255-0)/(b-a))*yaV + (0*(b-255)-a*255)/(b-a)
        // ydV= ((255-255)/(255-b))*yaV + (255*(255-b)-255*b)/(255-b) = 255
        public static void Trans3FLinear(float[,] mtr, Bitmap bmpE, Bitmap bmpS)
        {
            // Same three-segment map as the rectangle overload, with the inner points taken from
            // mtr: row 0 gives pt1 and row 1 gives pt2, column 0 being the coordinate compared
            // with the input grey, so mtr must be at least 2x2.
            int cinza;

            System.Drawing.PointF pt1 = new System.Drawing.PointF(mtr[0, 0], mtr[0, 1]);
            System.Drawing.PointF pt2 = new System.Drawing.PointF(mtr[1, 0], mtr[1, 1]);

            float yaV, ybV;

            for (int i = 0; i < bmpS.Height; i++)
            {
                for (int j = 0; j < bmpS.Width; j++)
                {
                    yaV = Convert.ToSingle(Converte(bmpE.GetPixel(j, i)));

                    if (yaV < pt1.X)
                    {
                        System.Drawing.PointF pt0 = new System.Drawing.PointF(0, 0);
                        ybV = CoefAngular(pt0, pt1) * yaV + CoefLinear(pt0, pt1);
                    }
                    else if (yaV >= pt1.X && yaV < pt2.X)
                    {
                        ybV = CoefAngular(pt1, pt2) * yaV + CoefLinear(pt1, pt2);
                    }
                    else
                    {
                        // The last segment ends at (255, 255) and covers every grey from pt2.X
                        // upward.
                        System.Drawing.PointF pt0 = new System.Drawing.PointF(255, 255);
                        ybV = CoefAngular(pt0, pt2) * yaV + CoefLinear(pt0, pt2);
                    }

                    cinza = Convert.ToInt32(ybV);
                    bmpS.SetPixel(j, i, Color.FromArgb(cinza, cinza, cinza));
                }
            }
        }
    }
}
