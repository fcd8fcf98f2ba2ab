/*
 * Handles mouse feedback and image filters for grayscale bitmaps and voxel volumes. The Evento
 * overloads take a mouse position relative to where each bitmap or plot is drawn. They turn it
 * into a form caption showing either a gray level or a world coordinate. The adaptive median
 * filters work on a clone, so pixels already replaced do not enter later windows. The other
 * filters read an input argument and write a separate output. The Fourier and Sobel routines end
 * with a linear stretch to 0–255 between the values ptMinMax returns. Two other filters hand a
 * float matrix to TransLinear.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Management;

namespace QualaLor
{
    public partial class CGerais
    {
        //Uso em telas de containeres
        public static void Evento(Form forma, MouseEventArgs e, string legendaVelha, Point ptE, Point ptS, Bitmap bmpE, Bitmap bmpS)
        {
            // Holds the byte Converte gives for the pixel under the cursor; the assignment needs
            // no cast, so that result is a byte.
            byte nct;
            //Quando o cursor se move sobre uma imagem, faz o ajuste necessário e executa o evento a seguir.
            int xE, yE, xS, yS;
            // ptE and ptS are where each bitmap's top-left corner is drawn in form coordinates, so
            // subtracting them gives pixel coordinates inside that bitmap. Example: cursor at
            // (150, 40) with ptE at (100, 20) gives pixel (50, 20) of bmpE.
            xE = e.X - ptE.X;
            yE = e.Y - ptE.Y;
            xS = e.X - ptS.X;
            yS = e.Y - ptS.Y;
            // Bounds are half-open, so x equal to Width is outside. The input image is tested
            // first, so where the two drawn areas overlap the input wins. GetPixel is only reached
            // after the test, which keeps it from throwing ArgumentOutOfRangeException.
            if (xE >= 0 && xE < bmpE.Width && yE >= 0 && yE < bmpE.Height)
            {//Evento na imagem de Entrada
                // Only the input image sets the cross cursor; over the output image the cursor is
                // left as it was.
                forma.Cursor = Cursors.Cross;
                nct = Converte(bmpE.GetPixel(xE, yE));
                forma.Text = String.Format("nct = {0}   (x, y) = ({1}, {2})", nct.ToString(), xE.ToString(), yE.ToString());
            }
            else if (xS >= 0 && xS < bmpS.Width && yS >= 0 && yS < bmpS.Height)
            {//Evento na imagem de Saída
                nct = Converte(bmpS.GetPixel(xS, yS));
                forma.Text = String.Format("nct = {0}   (x, y) = ({1}, {2})", nct.ToString(), xS.ToString(), yS.ToString());
            }
            else
            {//Voltar legenda da forma ao normal e cursor ao padrão
                // Outside both images the caller's caption comes back, so the caller must keep the
                // form's normal caption in legendaVelha, since the text set above overwrites it.
                forma.Text = legendaVelha;
                forma.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same offset arithmetic with a middle image, tested in the order input, middle, output.
        /// This overload never changes the cursor.
        /// </summary>
        public static void Evento(Form forma, MouseEventArgs e, string legendaVelha, Point ptE, Point ptM, Point ptS, Bitmap bmpE, Bitmap bmpM, Bitmap bmpS)
        {
            byte nct;
            //Quando o cursor se move sobre uma imagem, faz o ajuste necessário e executa o evento a seguir.
            int xE, yE, xM, yM, xS, yS;
            xE = e.X - ptE.X;
            yE = e.Y - ptE.Y;
            xM = e.X - ptM.X;
            yM = e.Y - ptM.Y;
            xS = e.X - ptS.X;
            yS = e.Y - ptS.Y;
            if (xE >= 0 && xE < bmpE.Width && yE >= 0 && yE < bmpE.Height)
            {//Evento na imagem de Entrada
                nct = Converte(bmpE.GetPixel(xE, yE));
                forma.Text = String.Format("nct = {0}   (x, y) = ({1}, {2})", nct.ToString(), xE.ToString(), yE.ToString());
            }
            else if (xM >= 0 && xM < bmpM.Width && yM >= 0 && yM < bmpM.Height)
            {//Evento na imagem do Meio
                nct = Converte(bmpM.GetPixel(xM, yM));
                forma.Text = String.Format("nct = {0}   (x, y) = ({1}, {2})", nct.ToString(), xM.ToString(), yM.ToString());
            }
            else if (xS >= 0 && xS < bmpS.Width && yS >= 0 && yS < bmpS.Height)
            {//Evento na imagem de Saída
                nct = Converte(bmpS.GetPixel(xS, yS));
                forma.Text = String.Format("nct = {0}   (x, y) = ({1}, {2})", nct.ToString(), xS.ToString(), yS.ToString());
            }
            else
            {//Voltar legenda da forma ao normal
                forma.Text = legendaVelha;
            }
        }

        /// <summary>
        /// Converts the cursor into world coordinates of the plot described by kit. It recomputes
        /// kit.retPlot and kit.sizerConverteMundoParaPixel and stores them back into kit on every
        /// call.
        /// </summary>
        public static void Evento(Form forma, MouseEventArgs e, string legendaVelha, kitGraficos kit)
        {
            //Quando o cursor se move sobre uma imagem, faz o ajuste necessário e executa o evento a seguir.
            PointF pto = new PointF();
            // Margins are counted in base font heights: 4 on the left, 2 on top, and 5 taken off
            // width and height, leaving 1 on the right and 3 at the bottom. Example: font height
            // 10 and retGraphics (0, 0, 400, 300) give retPlot (40, 20, 350, 250).
            float tamF = Convert.ToSingle(kit.fonteBase.Height);
            kit.retPlot = new Rectangle(new Point((int)(kit.retGraphics.Left + 4f * tamF), (int)(kit.retGraphics.Top + 2f * tamF)),
                                        new Size((int)(kit.retGraphics.Width - 5f * tamF), (int)(kit.retGraphics.Height - 5f * tamF)));
            // Pixels per world unit on each axis; the mapping below divides pixel offsets by these
            // to get world units.
            kit.sizerConverteMundoParaPixel = new SizeF(kit.retPlot.Width / kit.retrMundo.Width, kit.retPlot.Height / kit.retrMundo.Height);
            // Edges are inclusive here, unlike the bitmap tests, so Right and Bottom count as
            // inside.
            if (e.X >= kit.retPlot.Left && e.X <= kit.retPlot.Right && e.Y >= kit.retPlot.Top && e.Y <= kit.retPlot.Bottom)
            {//Está no gráfico
                // X offset from the plot's left edge, divided by pixels per unit and shifted by
                // the world rectangle's left edge.
                pto.X = kit.retrMundo.Left + (e.X - kit.retPlot.Left) / kit.sizerConverteMundoParaPixel.Width;
                // Y is flipped so the plot's top row maps to retrMundo.Bottom. Example:
                // retPlot.Top 20, 25 pixels per unit, retrMundo.Bottom 10 and cursor Y 70 give 10
                // - 50/25 = 8.
                pto.Y = kit.retrMundo.Bottom - (e.Y - kit.retPlot.Top) / kit.sizerConverteMundoParaPixel.Height;
                forma.Cursor = Cursors.Cross;
                forma.Text = String.Format("x = {0} e y = {1}", ArredondaEConverteParaString(pto.X, 1), ArredondaEConverteParaString(pto.Y, 1));
            }
            else
            {
                forma.Text = legendaVelha;
                forma.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Adaptive median filter applied in place to bmp. For each pixel a window starting at 3x3
        /// grows by 2 in one direction at a time until its median lies strictly between the
        /// window's minimum and maximum. The pixel is then kept if it also lies strictly inside
        /// that range, otherwise it is replaced by the median. If the window outgrows dimMax first,
        /// the median of the last window tested is used.
        /// </summary>
        public static void FiltroAdaptavel(int dimMax, Bitmap bmp)
        {
            //Adaptativo
            //Uso na tela de grafismo
            int dimW, dimH, yI, yF, xI, xF;
            // True grows the width next, false the height; it flips after each growth. Declared
            // outside the pixel loops, it carries its last value from one pixel to the next.
            Boolean tamLinha = true;
            float[,] Matriz;
            int med, min, max, entrada, saida;
            float c, d, e;
            Size sizeMask;
            // Windows are read from this copy so pixels already replaced in bmp do not enter the
            // windows of later pixels; the copy is disposed at the end.
            Bitmap bmpOrig = (Bitmap)bmp.Clone();
            for (int y = 0; y < bmp.Height; y++)
            {//linhas
                for (int x = 0; x < bmp.Width; x++)
                {//colunas
                    sizeMask = new Size(3, 3);
                    while (true)
                    {
                        //Extração de uma sub-imagem centrada em x, y
                        yI = y - sizeMask.Height / 2;
                        if (yI < 0)
                            yI = 0;

                        // Near the edges the window is clipped rather than padded, so it shrinks:
                        // at pixel (0, 0) a 3x3 mask covers only 2x2 pixels.
                        yF = y + sizeMask.Height / 2;
                        if (yF > bmp.Height - 1)
                            yF = bmp.Height - 1;

                        xI = x - sizeMask.Width / 2;
                        if (xI < 0)
                            xI = 0;

                        xF = x + sizeMask.Width / 2;
                        if (xF > bmp.Width - 1)
                            xF = bmp.Width - 1;

                        dimW = xF - xI + 1;
                        dimH = yF - yI + 1;
                        Matriz = new float[dimH, dimW];

                        for (int a = yI; a <= yF; a++)
                            for (int b = xI; b <= xF; b++)
                                Matriz[a - yI, b - xI] = Converte(bmpOrig.GetPixel(b, a));

                        min = (int)Minimo(Matriz);
                        max = (int)Maximo(Matriz);
                        med = (int)Mediana(Matriz);
                        entrada = Converte(bmpOrig.GetPixel(x, y));
                        // c > 0 and d < 0 together mean min < med < max, so the median is not one
                        // of the extremes.
                        c = med - min;
                        d = med - max;
                        if (c > 0 && d < 0)
                        {
                            // Second stage: the pixel keeps its own value only when it is strictly
                            // between min and max. Example: window min 0, max 255, median 120; an
                            // input of 255 becomes 120, an input of 130 stays 130.
                            e = entrada - min;
                            float f = entrada - max;
                            if (e > 0 && f < 0)
                                saida = entrada;
                            else
                                saida = med;
                            break;
                        }
                        if (tamLinha)//largura
                        {
                            sizeMask.Width += 2;
                            tamLinha = false; //altura
                        }
                        else
                        {
                            sizeMask.Height += 2;
                            tamLinha = true;
                        }

                        // The size test runs after growing, so the window that trips it is never
                        // evaluated and med still comes from the previous window. With dimMax 5
                        // the largest window tested is 5x5. Because each pixel starts at 3x3, any
                        // dimMax below 5 allows only the 3x3 test.
                        if (sizeMask.Width > dimMax || sizeMask.Height > dimMax)
                        {
                            saida = med;
                            break;
                        }
                    }
                    // Writes the result as a gray with equal red, green and blue.
                    bmp.SetPixel(x, y, Color.FromArgb(saida, saida, saida));
                }//Fim das colunas
            }//Fim das linhas
            bmpOrig.Dispose();
        }//Fim da função Filtro Adaptavel

        //Operação vizinhança de um voxel 3D.
        public static void FiltroAdaptavel(int dimMax, CFantoma fan)
        {
            //Adaptativo
            //Uso na tela de grafismo
            int cO = 1, dimC, dimL, dimF, xI, xF, yI, yF, indice, outIndice;
            // Three-dimensional form of the adaptive median above, working in place on fan.Buf1D.
            // The window starts at 3x3x3 and grows by 2 along columns, then rows, then slices in
            // turn. The stopping rules match the 2D version, checked against dimMax on each axis.
            // cO holds which axis grows next and, declared outside the loops, carries over between
            // voxels.
            int med, min, max, entrada;
            byte saida;
            float[,,] Matriz;
            float c, d, e;
            sizeint3D sizeMask;
            uint fatias = fan.Fatias;
            uint linhas = fan.Linhas;
            uint colunas = fan.Colunas;

            int pixels, pixel3D;
            // Windows are read from this copy of the voxel buffer so voxels already replaced in
            // fan.Buf1D do not enter later windows.
            byte[] bufOrig = (byte[])fan.Buf1D.Clone();

            for (uint z = 0; z < fatias; z++)
                for (uint y = 0; y < linhas; y++)
                    for (uint x = 0; x < colunas; x++)
                    {
                        sizeMask = new sizeint3D(3, 3, 3);//elemento estruturante
                        while (true)
                        {
                            yI = (int)(y - sizeMask.Linhas / 2);
                            if (yI < 0)
                                yI = 0;

                            yF = (int)(y + sizeMask.Linhas / 2);
                            if (yF > (int)(linhas - 1))
                                yF = (int)linhas - 1;

                            xI = (int)(x - sizeMask.Colunas / 2);
                            if (xI < 0)
                                xI = 0;

                            xF = (int)(x + sizeMask.Colunas / 2);
                            if (xF > (int)(colunas - 1))
                                xF = (int)colunas - 1;

                            // indice and outIndice are the first and last slice of the window,
                            // clipped to the volume like the rows and columns above.
                            indice = (int)(z - sizeMask.Fatias / 2);
                            if (indice < 0)
                                indice = 0;

                            outIndice = (int)(z + sizeMask.Fatias / 2);
                            if (outIndice > (int)(fatias - 1))
                                outIndice = (int)fatias - 1;

                            dimC = xF - xI + 1;
                            dimL = yF - yI + 1;
                            dimF = outIndice - indice + 1;
                            // Matriz is laid out as [row, column, slice], while VoxelAtual takes
                            // (slice, row, column) and its result is used as the index into the
                            // flat buffer.
                            Matriz = new float[dimL, dimC, dimF];

                            for (int k = indice; k <= outIndice; k++)
                                for (int i = yI; i <= yF; i++)
                                    for (int j = xI; j <= xF; j++)
                                    {
                                        pixels = (int)fan.VoxelAtual(k, i, j);
                                        Matriz[i - yI, j - xI, k - indice] = bufOrig[pixels];
                                    }

                            min = (int)Minimo(Matriz);
                            max = (int)Maximo(Matriz);
                            med = (int)Mediana(Matriz);
                            // The centre voxel's buffer index is kept to write the result below.
                            pixel3D = (int)fan.VoxelAtual(z, y, x);
                            entrada = bufOrig[pixel3D];
                            c = med - min;
                            d = med - max;
                            if (c > 0 && d < 0)
                            {
                                e = entrada - min;
                                float f = entrada - max;
                                if (e > 0 && f < 0)
                                    saida = (byte)entrada;
                                else
                                    saida = (byte)med;
                                break;
                            }
                            // Growth order cycles 1 → columns, 2 → rows, 3 → slices.
                            if (cO == 1)//largura
                            {
                                sizeMask.Colunas += 2;
                                cO = 2;
                            }
                            else if (cO == 2)//altura
                            {
                                sizeMask.Linhas += 2;
                                cO = 3;
                            }
                            else
                            {
                                sizeMask.Fatias += 2;
                                cO = 1;
                            }

                            if ((int)sizeMask.Colunas > dimMax || (int)sizeMask.Linhas > dimMax || (int)sizeMask.Fatias > dimMax)
                            {
                                saida = (byte)med;
                                break;
                            }
                        }
                        // Written in place; later windows read bufOrig, so this write does not
                        // affect them.
                        fan.Buf1D[pixel3D] = saida;
                    }//Fim das colunas
        }//Fim da função Filtro Adaptavel com tres dimensões

        /// <summary>
        /// Local-statistics filter from bmpE into bmpS. Columns and Linhas of the argument set the
        /// window size, and the square of Fatias is the reference compared with the window
        /// variance. Each output is pixel - k*(pixel - window mean). k is 1 when the variance is
        /// below the reference, which gives the mean. Otherwise k is reference/variance, so pixels
        /// in windows with high variance move less toward the mean.
        /// </summary>
        public static void FiltroAdaptavel(sizeint3D sizeVizDesvioPadrao, Bitmap bmpE, Bitmap bmpS)
        {//Uso na tela de grafismo
            int yI, yF, xI, xF;
            int prg = 255; //Pixel Máximo na escala de Cinza
            float Var, media, deltRef = 0;
            float deltRef2 = (float)Math.Pow(sizeVizDesvioPadrao.Fatias, 2);
            Size sizeVizCoefVar = new Size((int)sizeVizDesvioPadrao.Colunas, (int)sizeVizDesvioPadrao.Linhas);
            float[,] Matriz;
            // Results are held as floats, so values outside 0–255 are allowed until TransLinear
            // writes them into bmpS.
            float[,] MatrizSaida = new float[bmpS.Height, bmpS.Width];
            int pixelS;
            // Loops run over bmpS's size while pixels come from bmpE, so bmpE must be at least as
            // large as bmpS.
            for (int y = 0; y < bmpS.Height; y++)
            {//linhas
                for (int x = 0; x < bmpS.Width; x++)
                {//colunas
                    //Extração de uma sub-imagem centrada em x, y
                    yI = y - sizeVizCoefVar.Height / 2;
                    if (yI < 0)
                        yI = 0;

                    yF = y + sizeVizCoefVar.Height / 2;
                    if (yF > bmpS.Height - 1)
                        yF = bmpS.Height - 1;

                    xI = x - sizeVizCoefVar.Width / 2;
                    if (xI < 0)
                        xI = 0;

                    xF = x + sizeVizCoefVar.Width / 2;
                    if (xF > bmpS.Width - 1)
                        xF = bmpS.Width - 1;

                    Matriz = new float[yF - yI + 1, xF - xI + 1];

                    for (int a = yI; a <= yF; a++)
                        for (int b = xI; b <= xF; b++)
                            Matriz[a - yI, b - xI] = Converte(bmpE.GetPixel(b, a));

                    pixelS = Converte(bmpE.GetPixel(x, y));

                    media = Media(Matriz);

                    //Var  - Variancia da subimagem
                    Var = (float)Math.Pow(Convert.ToDouble(DesvioPadrao(Matriz)), 2);

                    if (Var != 0)
                    {

                        // Worked case: Fatias 10 gives a reference of 100. A window variance of
                        // 400 gives k = 0.25, so pixel 200 with mean 160 becomes 190. A variance
                        // of 50 gives k = 1, and the output is the mean, 160.
                        if (deltRef2 > Var)
                            deltRef = 1;
                        else
                            deltRef = deltRef2 / Var;
                    }
                    else
                        deltRef = prg;
                    
                    // When Var is 0, k is prg (255), which leaves the pixel unchanged only when it
                    // equals media.
                    MatrizSaida[y, x] = (float)(pixelS - deltRef * (pixelS - media));
                }//Fim das colunas
            }//Fim das linhas

            //Transforma pixel(matriz)->(bmp)
            TransLinear(MatrizSaida, bmpS);
        }//Fim da função

        /// <summary>
        /// Direct two-dimensional discrete Fourier filtering: centre the spectrum, zero one
        /// coefficient, transform back, undo the centring and stretch to 0–255. Every sum is
        /// computed directly, so each of the two transforms costs about (width*height)^2 sine and
        /// cosine evaluations; a 64x64 image needs about 16.8 million per transform.
        /// </summary>
        public static void FiltrosFourierEncaixe(Form forma, Bitmap bmpE, Bitmap bmpS)
        {//Transformada de Fourier discreta
            int nct;
            int larg = bmpE.Width;
            int alt = bmpE.Height;
            int tamImg = larg * alt;
            double[,] parReal = new double[alt, larg];
            double[,] parImag = new double[alt, larg];
            double[,] imgInv = new double[alt, larg];
            double[,] imgReal = new double[alt, larg];
            double[,] imgImag = new double[alt, larg];
            double[,] imagem = new double[alt, larg];
            //Multiplica-se f(x,y) por (-1)^(x+y)
            forma.Text = "Obtendo f(x,y)*(-1)(x+y)...";
            for (int y = 0; y < alt; y++)
                for (int x = 0; x < larg; x++)
                {
                    nct = Converte(bmpE.GetPixel(x, y));
                    imagem[y, x] = nct;
                    // Odd x+y gets the minus sign: a pixel of 100 at (1, 0) enters as -100, one at
                    // (1, 1) as +100.
                    if ((x + y) % 2 != 0)
                        imagem[y, x] = -nct;
                }
            double angulo;
            double twoPi = 2 * Math.PI;
            //Loop para cálculo das linhas da DFT
            for (int k = 0; k < alt; k++)
            {
                forma.Text = String.Format("Obtendo a {0}a linha da imagem do espectro...", (k + 1).ToString());
                //Loop para cálculo das colunas da DFT
                for (int h = 0; h < larg; h++)
                {
                    //Dupla engrenagem interna
                    for (int y = 0; y < alt; y++)
                        for (int x = 0; x < larg; x++)
                        {
                            // Each coefficient (k, h) sums every pixel against the angle
                            // 2π(hx/larg + ky/alt). Real and imaginary parts accumulate separately
                            // in parReal and parImag, which start at zero from allocation.
                            angulo = twoPi * ((double)(h * x) / larg + (double)(k * y) / alt);
                            parReal[k, h] += imagem[y, x] * (Math.Cos(angulo));
                            parImag[k, h] -= imagem[y, x] * (Math.Sin(angulo));
                        }
                    // The 1/(width*height) scale is applied on the forward side only, so the
                    // inverse below sums without dividing.
                    parReal[k, h] = parReal[k, h] / tamImg;
                    parImag[k, h] = parImag[k, h] / tamImg;
                }
            }
            //Filtra com filtro de Encaixe
            forma.Text = "Multiplicando o filtro pela imagem do espectro...";
            // The filter zeroes only the coefficient stored at index [0, 0]; every other
            // coefficient passes through unchanged.
            parReal[0, 0] = 0;
            parImag[0, 0] = 0;

            //Transformada Inversa
            //Loop para cálculo das linhas da DFT
            for (int k = 0; k < alt; k++)
            {
                forma.Text = String.Format("Obtendo a {0}a linha da DFT inversa...", (k + 1).ToString());
                //Loop para cálculo das colunas da DFT
                for (int h = 0; h < larg; h++)
                {
                    //Dupla engrenagem interna
                    for (int y = 0; y < alt; y++)
                        for (int x = 0; x < larg; x++)
                        {
                            // The inverse uses the positive exponent; expanding (parReal +
                            // i·parImag)(cos + i·sin) gives these two lines.
                            angulo = twoPi * ((double)(h * x) / larg + (double)(k * y) / alt);
                            imgReal[k, h] += parReal[y, x] * Math.Cos(angulo) - parImag[y, x] * Math.Sin(angulo);
                            imgImag[k, h] += parReal[y, x] * Math.Sin(angulo) + parImag[y, x] * Math.Cos(angulo);
                        }

                    // Only the real part is kept, multiplied by (-1)^(h+k) to undo the centring
                    // applied before the forward transform.
                    imgInv[k, h] = imgReal[k, h] * Math.Pow(-1, h + k);
                }
            }
            forma.Text = "Ajuste para o intervalo [055]...";
            // The stretch maps pt.X to 0 and pt.Y to 255 linearly, and equal values copy the input
            // pixel instead of dividing by zero. Example: range -50 to 150 and a value of 50 give
            // 255*100/200 = 127 (127.5 truncated).
            PointF pt = ptMinMax(imgInv);
            for (int y = 0; y < alt; y++)
                for (int x = 0; x < larg; x++)
                {
                    if (pt.Y != pt.X)
                        nct = (int)(255 * (imgInv[y, x] - pt.X) / (pt.Y - pt.X));
                    else
                        nct = Converte(bmpE.GetPixel(x, y));
                    bmpS.SetPixel(x, y, Color.FromArgb(nct, nct, nct));
                }

        }//Fim da função

        /// <summary>
        /// Subtracts beta times the sum of the pixels directly above and below from each pixel of
        /// bmpE, then hands the float matrix to TransLinear to fill bmpS.
        /// </summary>
        public static void Filtro_MPRF(float beta, Bitmap bmpE, Bitmap bmpS)
        {
            //uso na Tela de grafismo, como transição para FFT
            int tomE, tomD;
            float[,] Matriz = new float[bmpS.Height, bmpS.Width];
            for (int y = 0; y < bmpS.Height; y++)
            {
                for (int x = 0; x < bmpS.Width; x++)
                {
                    // Bounds come from bmpS while pixels are read from bmpE, so bmpE must be at
                    // least as large as bmpS.
                    Matriz[y, x] = Converte(bmpE.GetPixel(x, y));

                    //verifica se está nas bordas
                    if (y != 0 && y < (bmpS.Height - 1))
                    {
                        // Only rows with a neighbour above and below are changed; the first and
                        // last rows keep their input value. Example: beta 0.5, pixel 100, above
                        // 80, below 60 gives 100 - 0.5*140 = 30. Results can fall below 0, so they
                        // stay as floats until TransLinear.
                        tomD = Converte(bmpE.GetPixel(x, y + 1));
                        tomE = Converte(bmpE.GetPixel(x, y - 1));
                        Matriz[y, x] = (float)(Matriz[y, x] - (tomD + tomE) * beta);
                    }

                }
            }
            TransLinear(Matriz, bmpS);
        }//Fim da função

        /// <summary>
        /// Sobel gradient from bmpE into bmpS, summed as |Gx| + |Gy| and stretched to 0–255. At the
        /// borders the image window and the mask are trimmed to the same shape, so missing
        /// neighbours are left out rather than padded.
        /// </summary>
        public static void GradienteSobel(Bitmap bmpE, Bitmap bmpS)
        {
            int d, X, Y;
            //Máscaras de Sobel
            int ni, nf, mi, mf, ntI, ntF, mtI, mtF, i, j;
            float[,] MatrizW, MatrizM;
            float[,] MatrizImgIn;
            mtreal MtXl = new mtreal(bmpS.Height, bmpS.Width);
            mtreal MtYl = new mtreal(bmpS.Height, bmpS.Width);
            // Mascara weighs -1, -2, -1 on its top row and 1, 2, 1 on its bottom, so it measures
            // change between rows; MascaraY does the same between its left and right columns.
            float[,] Mascara = new float[3, 3];
            Mascara[0, 0] = -1;
            Mascara[0, 1] = -2;
            Mascara[0, 2] = -1;
            Mascara[1, 0] = 0;
            Mascara[1, 1] = 0;
            Mascara[1, 2] = 0;
            Mascara[2, 0] = 1;
            Mascara[2, 1] = 2;
            Mascara[2, 2] = 1;

            float[,] MascaraY = new float[3, 3];
            MascaraY[0, 0] = -1;
            MascaraY[0, 1] = 0;
            MascaraY[0, 2] = 1;
            MascaraY[1, 0] = -2;
            MascaraY[1, 1] = 0;
            MascaraY[1, 2] = 2;
            MascaraY[2, 0] = -1;
            MascaraY[2, 1] = 0;
            MascaraY[2, 2] = 1;

            for (int y = 0; y < bmpS.Height; y++)
            {
                for (int x = 0; x < bmpS.Width; x++)
                {
                    //linhas
                    ni = y - 1;
                    // ntI..ntF and mtI..mtF select the part of the 3x3 mask that overlaps the
                    // image. Example: at y = 0, ni is -1, so ntI becomes 1 and ni 0, pairing mask
                    // rows 1–2 with image rows 0–1. At the last row nf exceeds Height-1 by 1, so
                    // ntF drops to 1.
                    ntI = 0;
                    if (ni < 0)
                    {
                        ntI -= ni;
                        ni = 0;
                    }
                    nf = y + 1;
                    ntF = 2;
                    if (nf > bmpS.Height - 1)
                    {
                        ntF -= nf - bmpS.Height + 1;
                        nf = bmpS.Height - 1;
                    }
                    //colunas
                    mi = x - 1;
                    mtI = 0;
                    if (mi < 0)
                    {
                        mtI -= mi;
                        mi = 0;
                    }
                    mf = x + 1;
                    mtF = 2;
                    if (mf > bmpS.Width - 1)
                    {
                        mtF -= mf - bmpS.Width + 1;
                        mf = bmpS.Width - 1;
                    }
                    //Inicializa Matrizes
                    MatrizW = new float[ntF - ntI + 1, mtF - mtI + 1];
                    // The trimmed masks always have the same shape as the image window built
                    // below, since nf-ni equals ntF-ntI and mf-mi equals mtF-mtI.
                    MatrizM = new float[ntF - ntI + 1, mtF - mtI + 1];
                    for (i = ntI; i <= ntF; i++)
                    {
                        for (j = mtI; j <= mtF; j++)
                        {
                            MatrizW[i - ntI, j - mtI] = Mascara[i, j];
                            MatrizM[i - ntI, j - mtI] = MascaraY[i, j];
                        }
                    }
                    // Bounds come from bmpS while pixels are read from bmpE, so bmpE must be at
                    // least as large as bmpS.
                    MatrizImgIn = new float[nf - ni + 1, mf - mi + 1];
                    for (i = ni; i <= nf; i++)
                        for (j = mi; j <= mf; j++)
                            MatrizImgIn[i - ni, j - mi] = Converte(bmpE.GetPixel(j, i));
                    // Each directional response is made non-negative before summing, so responses
                    // of opposite sign do not cancel.
                    MtXl.MTR[y, x] = (float)Math.Abs(Convolucao(MatrizW, MatrizImgIn));
                    MtYl.MTR[y, x] = (float)Math.Abs(Convolucao(MatrizM, MatrizImgIn));
                }// Fim Colunas
            }// Fim Linhas
             //Soma dos resultados X e Y. 
            mtreal MT1l = new mtreal(MtXl.MTR.GetLength(0), MtYl.MTR.GetLength(1));
            // mtreal's + operator combines the two matrices; the matrix allocated just before is
            // replaced by this result.
            MT1l = MtXl + MtYl;

            //Ajuste, caso abaixo de 0 ou acima de 255, para que fique dentro da escala de cinza.
            PointF pt = ptMinMax(MT1l.MTR);
            // pt.X maps to 0 and pt.Y to 255. Example: range 0–400 and a sum of 100 give 63 (63.75
            // truncated). A flat result copies the input gray instead.
            for (Y = 0; Y < bmpS.Height; Y++)
                for (X = 0; X < bmpS.Width; X++)
                {
                    if (pt.Y != pt.X)
                        d = (int)(255 * (MT1l.MTR[Y, X] - pt.X) / (pt.Y - pt.X));
                    else
                        d = Converte(bmpE.GetPixel(X, Y));
                    bmpS.SetPixel(X, Y, Color.FromArgb(d, d, d));
                }
        }// Fim da função *void Sobel*

        /// <summary>
        /// Sobel gradient for a voxel volume from fanE into fanS. With bDimensao false each slice
        /// is filtered alone with 3x3 masks. With true, 3x3x3 masks also span neighbouring slices
        /// and a third, slice-direction response is added. Results are gathered one slice at a
        /// time, and each slice is stretched to 0–255 by its own extremes, so gray levels are not
        /// comparable between slices.
        /// </summary>
        public static void GradienteSobel(Boolean bDimensao, CFantoma fanE, CFantoma fanS)
        {//Gradiente de Sobel para 2D e 3D
            int c, i, j, k, l, h, vox;
            int ni, nf, mi, mf, fi, ff;
            int ntI, ntF, mtI, mtF, ftI, ftF;
            float[,] MatrizW, MatrizM;
            float[,,] MatrizW_3D, MatrizM_3D, MatrizF_3D;
            float[,] MatrizImgIn;
            float[,,] MatrizImgInZ;
            // These row-by-column matrices hold one slice and are reused for every slice; each
            // pass writes every [i, j] before the sum, so nothing carries over between slices.
            mtreal MtSoma = new mtreal(fanS.Linhas, fanS.Colunas);
            mtreal MtXl = new mtreal(fanS.Linhas, fanS.Colunas);
            mtreal MtYl = new mtreal(fanS.Linhas, fanS.Colunas);
            mtreal MtZl = new mtreal(fanS.Linhas, fanS.Colunas);
            PointF pt;

            if (bDimensao == false) //2D
            {
                float[,] Mascara = new float[3, 3];
                Mascara[0, 0] = -1;
                Mascara[0, 1] = -2;
                Mascara[0, 2] = -1;
                Mascara[1, 0] = 0;
                Mascara[1, 1] = 0;
                Mascara[1, 2] = 0;
                Mascara[2, 0] = 1;
                Mascara[2, 1] = 2;
                Mascara[2, 2] = 1;

                float[,] MascaraY = new float[3, 3];
                MascaraY[0, 0] = -1;
                MascaraY[0, 1] = 0;
                MascaraY[0, 2] = 1;
                MascaraY[1, 0] = -2;
                MascaraY[1, 1] = 0;
                MascaraY[1, 2] = 2;
                MascaraY[2, 0] = -1;
                MascaraY[2, 1] = 0;
                MascaraY[2, 2] = 1;

                for (c = 0; c < fanS.Fatias; c++)
                {
                    for (i = 0; i < fanS.Linhas; i++)
                    {
                        for (j = 0; j < fanS.Colunas; j++)
                        {
                            //linhas
                            ni = i - 1;
                            // Same border trimming of the mask as in the bitmap version; this
                            // branch reads only slice c, so slices need no trimming.
                            ntI = 0;
                            if (ni < 0)
                            {
                                ntI -= ni;
                                ni = 0;
                            }
                            nf = i + 1;
                            ntF = 2;
                            if (nf > (int)fanS.Linhas - 1)
                            {
                                ntF -= nf - (int)fanS.Linhas + 1;
                                nf = (int)fanS.Linhas - 1;
                            }
                            //colunas
                            mi = j - 1;
                            mtI = 0;
                            if (mi < 0)
                            {
                                mtI -= mi;
                                mi = 0;
                            }
                            mf = j + 1;
                            mtF = 2;
                            if (mf > (int)fanS.Colunas - 1)
                            {
                                mtF -= mf - (int)fanS.Colunas + 1;
                                mf = (int)fanS.Colunas - 1;
                            }
                            //Inicializa Matrizes
                            MatrizW = new float[ntF - ntI + 1, mtF - mtI + 1];
                            MatrizM = new float[ntF - ntI + 1, mtF - mtI + 1];
                            for (k = ntI; k <= ntF; k++)
                                for (l = mtI; l <= mtF; l++)
                                {
                                    MatrizW[k - ntI, l - mtI] = Mascara[k, l];
                                    MatrizM[k - ntI, l - mtI] = MascaraY[k, l];
                                }
                            MatrizImgIn = new float[nf - ni + 1, mf - mi + 1];
                            for (k = ni; k <= nf; k++)
                                for (l = mi; l <= mf; l++)
                                {
                                    // VoxelAtual(slice, row, column) gives the position in Buf1D.
                                    vox = (int)fanE.VoxelAtual(c, k, l);
                                    MatrizImgIn[k - ni, l - mi] = fanE.Buf1D[vox];
                                }
                            MtXl.MTR[i, j] = (float)Math.Abs(Convolucao(MatrizW, MatrizImgIn));
                            MtYl.MTR[i, j] = (float)Math.Abs(Convolucao(MatrizM, MatrizImgIn));
                        }// Fim colunas
                    }// Fim linhas
                    //Soma dos resultados X e Y. 
                    MtSoma = MtXl + MtYl;
                    //Ajuste, caso abaixo de 0 ou acima de 255, para que fique dentro da escala de cinza.
                    pt = ptMinMax(MtSoma.MTR);
                    for (i = 0; i < fanS.Linhas; i++)
                        for (j = 0; j < fanS.Colunas; j++)
                        {
                            vox = (int)fanS.VoxelAtual(c, i, j);
                            // The byte cast truncates, so the slice maximum becomes 255 and the
                            // minimum 0. The flat-slice fallback reads fanE at the index computed
                            // from fanS, so both volumes must share dimensions.
                            if (pt.Y != pt.X)
                                fanS.Buf1D[vox] = (byte)(255 * (MtSoma.MTR[i, j] - pt.X) / (pt.Y - pt.X));
                            else
                                fanS.Buf1D[vox] = fanE.Buf1D[vox];
                        }
                }//Fim slices 2
            }
            else //3D
            {
                //Inicializa Matrizes
                float[,,] MascaraX_3D = new float[3, 3, 3];
                // The X mask repeats the 2D row-difference mask in all three slices, and the Y
                // mask repeats the column-difference one. The Z mask puts 1, 2, 1 weights in the
                // first slice, zeros in the middle one and negatives in the last, so it measures
                // change between slices.
                MascaraX_3D[0, 0, 0] = -1;
                MascaraX_3D[0, 0, 1] = -2;
                MascaraX_3D[0, 0, 2] = -1;
                MascaraX_3D[0, 1, 0] = 0;
                MascaraX_3D[0, 1, 1] = 0;
                MascaraX_3D[0, 1, 2] = 0;
                MascaraX_3D[0, 2, 0] = 1;
                MascaraX_3D[0, 2, 1] = 2;
                MascaraX_3D[0, 2, 2] = 1;

                MascaraX_3D[1, 0, 0] = -1;
                MascaraX_3D[1, 0, 1] = -2;
                MascaraX_3D[1, 0, 2] = -1;
                MascaraX_3D[1, 1, 0] = 0;
                MascaraX_3D[1, 1, 1] = 0;
                MascaraX_3D[1, 1, 2] = 0;
                MascaraX_3D[1, 2, 0] = 1;
                MascaraX_3D[1, 2, 1] = 2;
                MascaraX_3D[1, 2, 2] = 1;

                MascaraX_3D[2, 0, 0] = -1;
                MascaraX_3D[2, 0, 1] = -2;
                MascaraX_3D[2, 0, 2] = -1;
                MascaraX_3D[2, 1, 0] = 0;
                MascaraX_3D[2, 1, 1] = 0;
                MascaraX_3D[2, 1, 2] = 0;
                MascaraX_3D[2, 2, 0] = 1;
                MascaraX_3D[2, 2, 1] = 2;
                MascaraX_3D[2, 2, 2] = 1;

                float[,,] MascaraY_3D = new float[3, 3, 3];
                MascaraY_3D[0, 0, 0] = -1;
                MascaraY_3D[0, 0, 1] = 0;
                MascaraY_3D[0, 0, 2] = 1;
                MascaraY_3D[0, 1, 0] = -2;
                MascaraY_3D[0, 1, 1] = 0;
                MascaraY_3D[0, 1, 2] = 2;
                MascaraY_3D[0, 2, 0] = -1;
                MascaraY_3D[0, 2, 1] = 0;
                MascaraY_3D[0, 2, 2] = 1;

                MascaraY_3D[1, 0, 0] = -1;
                MascaraY_3D[1, 0, 1] = 0;
                MascaraY_3D[1, 0, 2] = 1;
                MascaraY_3D[1, 1, 0] = -2;
                MascaraY_3D[1, 1, 1] = 0;
                MascaraY_3D[1, 1, 2] = 2;
                MascaraY_3D[1, 2, 0] = -1;
                MascaraY_3D[1, 2, 1] = 0;
                MascaraY_3D[1, 2, 2] = 1;

                MascaraY_3D[2, 0, 0] = -1;
                MascaraY_3D[2, 0, 1] = 0;
                MascaraY_3D[2, 0, 2] = 1;
                MascaraY_3D[2, 1, 0] = -2;
                MascaraY_3D[2, 1, 1] = 0;
                MascaraY_3D[2, 1, 2] = 2;
                MascaraY_3D[2, 2, 0] = -1;
                MascaraY_3D[2, 2, 1] = 0;
                MascaraY_3D[2, 2, 2] = 1;

                float[,,] MascaraZ_3D = new float[3, 3, 3];
                MascaraZ_3D[0, 0, 0] = +1;
                MascaraZ_3D[0, 0, 1] = +2;
                MascaraZ_3D[0, 0, 2] = +1;
                MascaraZ_3D[0, 1, 0] = +1;
                MascaraZ_3D[0, 1, 1] = +2;
                MascaraZ_3D[0, 1, 2] = +1;
                MascaraZ_3D[0, 2, 0] = +1;
                MascaraZ_3D[0, 2, 1] = +2;
                MascaraZ_3D[0, 2, 2] = +1;

                MascaraZ_3D[1, 0, 0] = 0;
                MascaraZ_3D[1, 0, 1] = 0;
                MascaraZ_3D[1, 0, 2] = 0;
                MascaraZ_3D[1, 1, 0] = 0;
                MascaraZ_3D[1, 1, 1] = 0;
                MascaraZ_3D[1, 1, 2] = 0;
                MascaraZ_3D[1, 2, 0] = 0;
                MascaraZ_3D[1, 2, 1] = 0;
                MascaraZ_3D[1, 2, 2] = 0;

                MascaraZ_3D[2, 0, 0] = -1;
                MascaraZ_3D[2, 0, 1] = -2;
                MascaraZ_3D[2, 0, 2] = -1;
                MascaraZ_3D[2, 1, 0] = -1;
                MascaraZ_3D[2, 1, 1] = -2;
                MascaraZ_3D[2, 1, 2] = -1;
                MascaraZ_3D[2, 2, 0] = -1;
                MascaraZ_3D[2, 2, 1] = -2;
                MascaraZ_3D[2, 2, 2] = -1;

                for (c = 0; c < fanS.Fatias; c++)
                {
                    for (i = 0; i < fanS.Linhas; i++)
                    {
                        for (j = 0; j < fanS.Colunas; j++)
                        {
                            //linhas
                            ni = i - 1;
                            ntI = 0;
                            if (ni < 0)
                            {
                                ntI -= ni;
                                ni = 0;
                            }
                            nf = i + 1;
                            ntF = 2;
                            if (nf > (int)fanS.Linhas - 1)
                            {
                                ntF -= nf - (int)fanS.Linhas + 1;
                                nf = (int)fanS.Linhas - 1;
                            }
                            //colunas
                            mi = j - 1;
                            mtI = 0;
                            if (mi < 0)
                            {
                                mtI -= mi;
                                mi = 0;
                            }
                            mf = j + 1;
                            mtF = 2;
                            if (mf > (int)fanS.Colunas - 1)
                            {
                                mtF -= mf - (int)fanS.Colunas + 1;
                                mf = (int)fanS.Colunas - 1;
                            }
                            //fatias
                            fi = c - 1;
                            // Slices are trimmed like rows and columns. In a one-slice volume ftI
                            // and ftF are both 1, so only the mask's middle slice is used, where
                            // the Z mask is all zeros.
                            ftI = 0;
                            if (fi < 0)
                            {
                                ftI -= fi;
                                fi = 0;
                            }
                            ff = c + 1;
                            ftF = 2;
                            if (ff > (int)fanS.Fatias - 1)
                            {
                                ftF -= ff - (int)fanS.Fatias + 1;
                                ff = (int)fanS.Fatias - 1;
                            }
                            //Inicializa Matrizes
                            MatrizW_3D = new float[ftF - ftI + 1, ntF - ntI + 1, mtF - mtI + 1];
                            // All three masks are trimmed identically, so each matches the window
                            // read below.
                            MatrizM_3D = new float[ftF - ftI + 1, ntF - ntI + 1, mtF - mtI + 1];
                            MatrizF_3D = new float[ftF - ftI + 1, ntF - ntI + 1, mtF - mtI + 1];
                            for (h = ftI; h <= ftF; h++)
                                for (k = ntI; k <= ntF; k++)
                                    for (l = mtI; l <= mtF; l++)
                                    {
                                        MatrizW_3D[h - ftI, k - ntI, l - mtI] = MascaraX_3D[h, k, l];
                                        MatrizM_3D[h - ftI, k - ntI, l - mtI] = MascaraY_3D[h, k, l];
                                        MatrizF_3D[h - ftI, k - ntI, l - mtI] = MascaraZ_3D[h, k, l];
                                    }
                            MatrizImgInZ = new float[ff - fi + 1, nf - ni + 1, mf - mi + 1];
                            for (h = fi; h <= ff; h++)
                                for (k = ni; k <= nf; k++)
                                    for (l = mi; l <= mf; l++)
                                    {
                                        // The window spans slices fi..ff of fanE, so results for
                                        // slice c depend on the slices on either side.
                                        vox = (int)fanE.VoxelAtual(h, k, l);
                                        MatrizImgInZ[h - fi, k - ni, l - mi] = fanE.Buf1D[vox];
                                    }

                            MtXl.MTR[i, j] = (float)Math.Abs(Convolucao(MatrizW_3D, MatrizImgInZ));
                            MtYl.MTR[i, j] = (float)Math.Abs(Convolucao(MatrizM_3D, MatrizImgInZ));
                            MtZl.MTR[i, j] = (float)Math.Abs(Convolucao(MatrizF_3D, MatrizImgInZ));
                        }// Fim colunas
                    }// Fim linhas
                    //Soma dos resultados X, Y e Z. 
                    MtSoma = MtXl + MtYl + MtZl;
                    //Ajuste, caso abaixo de 0 ou acima de 255, para que fique dentro da escala de cinza.
                    pt = ptMinMax(MtSoma.MTR);
                    for (i = 0; i < fanS.Linhas; i++)
                        for (j = 0; j < fanS.Colunas; j++)
                        {
                            // As in the 2D branch, a flat slice copies fanE's voxel at the same
                            // index.
                            vox = (int)fanS.VoxelAtual(c, i, j);
                            if (pt.Y != pt.X)
                                fanS.Buf1D[vox] = (byte)(255 * (MtSoma.MTR[i, j] - pt.X) / (pt.Y - pt.X));
                            else
                                fanS.Buf1D[vox] = fanE.Buf1D[vox];
                        }
                } //Fim slices 3
            }
        } //Fim do void Sobel
    }
}
