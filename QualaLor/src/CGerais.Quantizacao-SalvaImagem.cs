/*
 * Holds general-purpose static helpers: grey-level quantization, resampling and rotation of
 * CFantoma voxel volumes and of bitmaps, additive noise models for greyscale bitmaps, restoring
 * WinForms control state, and save dialogs that write bitmaps, RAW/SGI/SID voxel stacks and text
 * tables. The volume routines all address voxels through VoxelAtual(slice, line, column) into the
 * flat Buf1D array. Most noise methods draw samples from CGNA, add them to each pixel's value from
 * Converte, and pass the resulting double matrix to TransLinear together with the bitmap. Save
 * helpers come in pairs: one shows a SaveFileDialog and writes, and the other first asks a Yes/No
 * question and calls the first only on Yes.
 */
#region Bibliotecas
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using QualaLor;
#endregion

namespace QualaLor {
    /// <summary>
    /// Conjunto de metodos gerais ...
    /// </summary>
    public partial class CGerais {
        #region Quantizacao
        /// <summary>
        /// Maps every voxel onto nTonsCinza evenly spaced grey bands after normalizing it to
        /// 0..255. FlagDimensao 2 takes the range from each slice; 3 takes it from the whole
        /// volume. Any other flag writes nothing. The index w1 comes from fanE and is reused for
        /// fanS, so both volumes must have the same shape. nTonsCinza must be positive, because it
        /// is a divisor. Any exception is shown in a message box rather than thrown.
        /// </summary>
        public static void Quantizacao(int FlagDimensao, int nTonsCinza, CFantoma fanE, CFantoma fanS) {
            int i1, k1, w1;
            byte index = 0;
            UInt32[] ux = new UInt32[3];
            // Band edges: nTonsCinza + 1 values from 0 to 255. For nTonsCinza = 4 they are 0, 63,
            // 127, 191, 255.
            Byte[] h = new Byte[nTonsCinza + 1];
            try {
                Point p;
                UInt32 k = 0;
                while (k < fanS.Fatias) {
                    if (FlagDimensao == 2) {
                        // Here the range comes from slice k only, so each slice is stretched on
                        // its own.
                        p = ptMinMax(k, fanE);
                        // A flat range (min == max) would divide by zero in the normalization, so
                        // such slices are copied unchanged in the else branch.
                        if (!(p.X == p.Y)) {
                            for (ux[0] = 0; ux[0] <= nTonsCinza; ux[0]++)
                                h[ux[0]] = (byte)(ux[0] * 255 / nTonsCinza);
                            ux[0] = 0;
                            while (ux[0] < fanS.Linhas) {
                                ux[2] = 0;
                                while (ux[2] < fanS.Colunas) {
                                    w1 = (int)fanE.VoxelAtual(k, ux[0], ux[2]);
                                    k1 = fanE.Buf1D[w1];
                                    // Linear stretch with p.X as the low end and p.Y as the high
                                    // end: p.X maps to 0 and p.Y to 255. With range 20..220, a
                                    // voxel of 120 gives 255*100/200 = 127.
                                    k1 = 255 * (k1 - p.X) / (p.Y - p.X);
                                    i1 = 0;
                                    while (i1 < nTonsCinza) {
                                        // Finds the band with h[i1] <= k1 < h[i1+1]; the last band
                                        // also accepts k1 == 255. With 4 tones, k1 = 100 falls in
                                        // band 1 (63..127).
                                        if (k1 >= h[i1] && (k1 < h[i1 + 1] || i1 == nTonsCinza - 1)) {
                                            // Inner bands output their midpoint: band 1 gives
                                            // (63+127)/2 = 95. The first band outputs 0 (h[0]) and
                                            // the last outputs 255 (h[n]), so black and white are
                                            // kept.
                                            if (i1 != 0 && i1 < nTonsCinza - 1)
                                                index = (byte)((h[i1] + h[i1 + 1]) / 2);
                                            else if (i1 == 0)
                                                index = h[i1];
                                            else
                                                index = h[i1 + 1];
                                            break;
                                        }
                                        i1++;
                                    }
                                    // Bytes in fanS are written only for slices that fall into the
                                    // quantizing branch or the copy branch.
                                    fanS.Buf1D[w1] = index;
                                    ux[2]++;
                                }
                                ux[0]++;
                            }
                        }
                        else {
                            ux[0] = 0;
                            while (ux[0] < fanS.Linhas) {
                                ux[2] = 0;
                                while (ux[2] < fanS.Colunas) {
                                    w1 = (int)fanE.VoxelAtual(k, ux[0], ux[2]);
                                    fanS.Buf1D[w1] = fanE.Buf1D[w1];
                                    ux[2]++;
                                }
                                ux[0]++;
                            }
                        }
                    }
                    else if (FlagDimensao == 3) {
                        // Same procedure as the 2D branch, but the range spans all slices, so grey
                        // levels stay comparable between slices.
                        p = ptMinMax(fanE);
                        if (!(p.X == p.Y)) {
                            for (ux[0] = 0; ux[0] <= nTonsCinza; ux[0]++)
                                h[ux[0]] = (byte)((ux[0] * 255) / nTonsCinza);
                            ux[0] = 0;
                            while (ux[0] < fanS.Linhas) {
                                ux[2] = 0;
                                while (ux[2] < fanS.Colunas) {
                                    w1 = (int)fanE.VoxelAtual(k, ux[0], ux[2]);
                                    k1 = fanE.Buf1D[w1];
                                    k1 = 255 * (k1 - p.X) / (p.Y - p.X);
                                    i1 = 0;
                                    while (i1 < nTonsCinza) {
                                        if (k1 >= h[i1] && (k1 < h[i1 + 1] || i1 == nTonsCinza - 1)) {
                                            if (i1 != 0 && i1 < nTonsCinza - 1)
                                                index = (byte)((h[i1] + h[i1 + 1]) / 2);
                                            else if (i1 == 0)
                                                index = h[i1];
                                            else
                                                index = h[i1 + 1];
                                            break;
                                        }
                                        i1++;
                                    }
                                    fanS.Buf1D[w1] = index;
                                    ux[2]++;
                                }
                                ux[0]++;
                            }
                        }
                        else {
                            ux[0] = 0;
                            while (ux[0] < fanS.Linhas) {
                                ux[2] = 0;
                                while (ux[2] < fanS.Colunas) {
                                    w1 = (int)fanE.VoxelAtual(k, ux[0], ux[2]);
                                    fanS.Buf1D[w1] = fanE.Buf1D[w1];
                                    ux[2]++;
                                }
                                ux[0]++;
                            }
                        }
                    }
                    // Slices are counted from fanS.Fatias, so fanE must have at least that many
                    // slices.
                    k++;
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region Reamostra    
        public static void ReamostraXYZ(CFantoma fanE, CFantoma fanS) {
            UInt32 k, l, c, w1, w2;
            // Ratios are output size over input size, computed in float; an input dimension of
            // zero would make them infinite.
            float fTate = 1.0f * fanS.Linhas / fanE.Linhas;
            float fTatc = 1.0f * fanS.Colunas / fanE.Colunas;
            float fTatk = 1.0f * fanS.Fatias / fanE.Fatias;
            uint fatias = 0, linhas = 0, colunas = 0;
            try {
                for (fatias = 0; fatias < fanS.Fatias; fatias++) {
                        k = (UInt32)(fatias / fTatk);
                        // When the input is enlarged, the truncated index can reach the input
                        // size; it is clamped to the last valid index so VoxelAtual stays in
                        // range.
                        if (!(k < fanE.Fatias))
                            k = fanE.Fatias - 1;
                        for (linhas = 0; linhas < fanS.Linhas; linhas++) {
                            l = (UInt32)(linhas / fTate);
                            if (!(l < fanE.Linhas))
                                l = fanE.Linhas - 1;
                            for (colunas = 0; colunas < fanS.Colunas; colunas++) {
                                c = (UInt32)(colunas / fTatc);
                                if (!(c < fanE.Colunas))
                                    c = fanE.Colunas - 1;
                                w1 = fanE.VoxelAtual(k, l, c);
                                w2 = fanS.VoxelAtual(fatias, linhas, colunas);
                                fanS.Buf1D[w2] = fanE.Buf1D[w1];
                        }
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion

        #region RestauraEstadoInicialControlesText
        /// <summary>
        /// restaura os controles do tipo text de um evento para o proximo evento ...
        /// </summary>
        /// <param name="controlCollection">colecao dos controles do tipo text ...</param>
        /// <param name="controlStates">estado dos controles do tipo text ...</param>
        public static void RestauraEstadoInicialControlesText(Control.ControlCollection controlCollection, SortedList<string, string> controlStates) {
            // Only the direct children in controlCollection are visited, not nested controls.
            // Controls are matched by Name, and controls with no entry keep their current Text.
            for (int i = 0; i < controlCollection.Count; i++)
                if (controlStates.ContainsKey(controlCollection[i].Name)) {
                    controlCollection[i].Text = controlStates[controlCollection[i].Name];
                }
        }
        #endregion

        #region RestauraEstadoControlesEnabled
        /// <summary>
        /// restaura o estado Enabled dos controles, incluindo os controles filhos ...
        /// </summary>
        /// <param name="controlCollection">colecao dos controles ...</param>
        /// <param name="controlStates">estado Enabled dos controles ...</param>
        public static void RestauraEstadoControlesEnabled(Control.ControlCollection controlCollection, SortedList<string, bool> controlStates) {
            // Visits the whole control tree depth-first. A child is restored even if its parent
            // has no entry, and duplicate names anywhere in the tree all receive the same stored
            // value.
            for (int i = 0; i < controlCollection.Count; i++) {
                if (controlStates.ContainsKey(controlCollection[i].Name))
                        controlCollection[i].Enabled = controlStates[controlCollection[i].Name];
                RestauraEstadoControlesEnabled(controlCollection[i].Controls, controlStates);
            }
        }
        #endregion

        #region Rotacao
        /// <summary>
        /// Rotates bmpE by theta degrees into bmpS using inverse mapping. Each output pixel around
        /// bmpS's centre is traced back to a source pixel around bmpE's centre, rounded to the
        /// nearest one, and copied with Get/SetPixel. Output pixels whose source falls outside bmpE
        /// keep their earlier contents.
        /// </summary>
        public static void Rotacao(float theta, Bitmap bmpE, Bitmap bmpS) {
            Point ptO1 = new Point(bmpE.Width / 2, bmpE.Height / 2),
                ptO2 =new Point(bmpS.Width/ 2, bmpS.Height / 2), 
                pt0 = new Point(0, 0), pt1 = new Point(bmpE.Size);
            double th = theta * (Math.PI / 180), cs = Math.Cos(th), sn = Math.Sin(th); 
            int i1, j1, i2, j2, i3, j3;
            // The scan covers a square whose half-side is half the input diagonal, so every
            // rotated input pixel is reached. For a 200x100 input: sqrt(100² + 50²) = 111.8, plus
            // 0.5 and truncated, gives 112.
            int max = (int)(Math.Sqrt(Math.Pow((pt1.X - pt0.X) / 2, 2) + Math.Pow((pt1.Y - pt0.Y) / 2, 2)) + 0.5);

            for (i2 = -max; i2 < max; i2++) // x e y = sistema existente
                for (j2 = -max; j2 < max; j2++) {
                    // novo sistema = u e v
                    j1 = (int)Math.Round(j2 * sn + i2 * cs) + ptO1.Y;
                    i1 = (int)Math.Round(j2 * cs - i2 * sn) + ptO1.X;
                    // converte matriz para sistema (x, y)
                    i3 = i2 + ptO2.Y;
                    j3 = j2 + ptO2.X;
                    // Both the source point and the destination point are bounds-checked, so
                    // bitmaps of different sizes can be used together.
                    if (j1 >= pt0.Y && j1 < pt1.Y && i1 >= pt0.X && i1 < pt1.X && i3 >= 0 && i3 < bmpS.Height && j3 >= 0 && j3 < bmpS.Width)
                        bmpS.SetPixel(j3, i3, bmpE.GetPixel(i1, j1));
                }
        }
        
        /// <summary>
        /// Rotates a voxel volume by Width degrees (theta) in the column/line plane and by Height
        /// degrees (phi) as a tilt involving slices. First the input's corners are mapped forward
        /// to find a bounding box in fanS. Then each voxel in that box is mapped back to fanE and
        /// copied from its nearest voxel. Voxels of fanS outside the box, or whose source lies
        /// outside fanE, are not written. Both volumes are rotated about fanS's centre.
        /// </summary>
        public static void Rotacao(SizeF sizerThetaPhi, CFantoma fanE, CFantoma fanS) {
            int pt0 = 0;
            int colMin = pt0, linMin = pt0, fatMin = pt0;
            int colfanE = (int)fanE.Colunas, linfanE = (int)fanE.Linhas, fatfanE = (int)fanE.Fatias;
            int colfanS = (int)fanS.Colunas, linfanS = (int)fanS.Linhas, fatfanS = (int)fanS.Fatias;
            int colfanSMeio = (int)fanS.Colunas / 2, linfanSMeio = (int)fanS.Linhas / 2, fatfanSMeio = (int)fanS.Fatias / 2;

            double dblTheta = sizerThetaPhi.Width * (Math.PI / 180), dblPhi = sizerThetaPhi.Height * (Math.PI / 180);
            double cosTheta = Math.Cos(dblTheta), senTheta = Math.Sin(dblTheta);
            double cosPhi = Math.Cos(dblPhi), senPhi = Math.Sin(dblPhi);
            double senCos = senTheta * cosPhi, cosCos = cosTheta * cosPhi;
            double senSen = senTheta * senPhi, cosSen = cosTheta * senPhi;

            int nFat = fatfanE - fatMin, nLin = linfanE - linMin, nCol = colfanE - colMin;
            int colSMin = int.MaxValue, colSMax = int.MinValue;
            int linSMin = int.MaxValue, linSMax = int.MinValue;
            int fatSMin = int.MaxValue, fatSMax = int.MinValue;
            int gc, gl, gw;
            int col, lin, fat;
            // cantos do volume de entrada rotacionados
            for (gw = fatMin; gw < fatfanE; gw += Math.Max(nFat - 1, 1)) {
                for (gl = linMin; gl < linfanE; gl += Math.Max(nLin - 1, 1)) {
                    for (gc = colMin; gc < colfanE; gc += Math.Max(nCol - 1, 1)) {
                        col = colfanSMeio + (int)Math.Floor((gc - colfanSMeio) * cosTheta + (gl - linfanSMeio) * senTheta + 0.5);
                        lin = linfanSMeio + (int)Math.Floor(-(gc - colfanSMeio) * senCos + (gl - linfanSMeio) * cosCos + (gw - fatfanSMeio) * senPhi + 0.5);
                        fat = fatfanSMeio + (int)Math.Floor((gc - colfanSMeio) * senSen - (gl - linfanSMeio) * cosSen + (gw - fatfanSMeio) * cosPhi + 0.5);
                        if (col < colSMin) colSMin = col;
                        if (col > colSMax) colSMax = col;
                        if (lin < linSMin) linSMin = lin;
                        if (lin > linSMax) linSMax = lin;
                        if (fat < fatSMin) fatSMin = fat;
                        if (fat > fatSMax) fatSMax = fat;
                    }
                }
            }
            // The box is clamped to fanS's bounds, so output indices stay valid even when the
            // rotated corners overshoot.
            if (colSMin < 0) colSMin = 0;
            if (!(colSMax < colfanS)) colSMax = colfanS - 1;
            if (linSMin < 0) linSMin = 0;
            if (!(linSMax < linfanS)) linSMax = linfanS - 1;
            if (fatSMin < 0) fatSMin = 0;
            if (!(fatSMax < fatfanS)) fatSMax = fatfanS - 1;

            int gx = colSMax - colSMin + 1;
            int gy = linSMax - linSMin + 1;
            int gz = fatSMax - fatSMin + 1;
            float colCentro = colfanSMeio + 0.5f, linCentro = linfanSMeio + 0.5f, fatCentro = fatfanSMeio + 0.5f;
            UInt32 w1, w2;
            fat = fatSMin;
            for (int k = 0; k < gz; k++) {
                for (int j = 0; j < gy; j++) {
                    // Inverse rotation of the slice coordinate. It uses only the output slice and
                    // line, so it is computed once per row, and the whole row is skipped when it
                    // falls outside fanE. The +0.5 centre offsets together with the int cast round
                    // to the nearest voxel for non-negative values.
                    gw = (int)(fatCentro + (fatSMin - fatfanSMeio + k) * cosPhi + (linSMin - linfanSMeio + j) * senPhi);
                    if (gw >= fatMin && gw < fatfanE) {
                        lin = j + linSMin;
                        for (int i = 0; i < gx; i++) {
                            gc = (int)(colCentro + (fatSMin - fatfanSMeio + k) * senSen - (linSMin - linfanSMeio + j) * senCos + (colSMin - colfanSMeio + i) * cosTheta);
                            if (gc >= colMin && gc < colfanE) {
                                gl = (int)(linCentro - (fatSMin - fatfanSMeio + k) * cosSen + (linSMin - linfanSMeio + j) * cosCos + (colSMin - colfanSMeio + i) * senTheta);
                                if (gl >= linMin && gl < linfanE) {
                                    col = i + colSMin;
                                    w1 = fanE.VoxelAtual(gw, gl, gc);
                                    w2 = fanS.VoxelAtual(fat, lin, col);
                                    fanS.Buf1D[w2] = fanE.Buf1D[w1];
                                }
                            }
                        }
                    }
                }
                fat++;
            }
        }
        #endregion

        #region RuidoErlang
        /// <summary>
        /// Erlang (gamma) noise. Width is the mean and Height the standard deviation. Each pixel
        /// gets the sum of Spadrao exponential samples from CGNA.ranexp(media). Returns false at
        /// once if ranexp signals failure with double.MinValue; the bitmap is left unchanged in
        /// that case, because TransLinear has not run yet.
        /// </summary>
        public static bool RuidoErlang(SizeF sizerMediaDesvioPadrao, Bitmap bmp) {
            int ig;
            double r, r1;
            double[,] a = new double[bmp.Height, bmp.Width];
            // Shape and rate from mean and deviation: media = mean/sd², Spadrao = mean²/sd². For
            // mean 10 and sd 5 this gives media 0.4 and 4 summed samples. Spadrao is truncated in
            // the loop below, so a value below 1 adds no noise.
            double media = sizerMediaDesvioPadrao.Width / Math.Pow(sizerMediaDesvioPadrao.Height, 2), Spadrao = media * sizerMediaDesvioPadrao.Width;
            for (int l = 0; l < bmp.Height; l++) {
                for (int w = 0; w < bmp.Width; w++) {
                    r = 0;
                    for (int k = 0; k < (int)Spadrao; k++) {
                        if ((r1 = CGNA.ranexp(media)) != double.MinValue) r += r1;
                        else return false;
                    }
                    ig = Converte(bmp.GetPixel(w, l));
                    a[l, w] = ig + r;
                }
            }
            TransLinear(a, bmp);
            return true;
        }
        #endregion

        #region RuidoExponencial
        /// <summary>
        /// Exponential noise: one CGNA.ranexp sample per pixel, with parameter 1/media, is added to
        /// the pixel's grey value. The method stops and returns false if a sample comes back as
        /// double.MinValue.
        /// </summary>
        public static bool RuidoExponencial(float media, Bitmap bmp) {
            int ig;
            double r;
            double[,] a = new double[bmp.Height, bmp.Width];
            double d = 1.0f / media;
            for (int l = 0; l < bmp.Height; l++) {
                for (int w = 0; w < bmp.Width; w++) {
                    if ((r = CGNA.ranexp(d)) != double.MinValue) {
                        ig = Converte(bmp.GetPixel(w, l));
                        a[l, w] = ig + r;
                    }
                    else return false;
                }
            }
            TransLinear(a, bmp);
            return true;
        }
        #endregion

        #region RuidoGauss
        /// <summary>
        /// Multiplicative Gaussian noise applied in place: each grey value g1 becomes g1 + g1·2σ·g,
        /// where g is a standard normal sample, and the result is clamped to 0..255. With g1 = 100,
        /// σ = 0.1 and g = 1 this gives 120. Black pixels are never changed.
        /// </summary>
        public static bool RuidoGauss(float sigma, Bitmap bmp) {
            double x, g, xx;
            double ee = 0.00001, fatoraSIGMA = 2 * sigma;
            int g1;
            int g2, N = 255;
            for (int l = 0; l < bmp.Height; l++) {
                for (int w = 0; w < bmp.Width; w++) {
                    x = CGNA.ranu();
                    // Box–Muller transform. A uniform x at or below 1e-5 would make the logarithm
                    // huge, so the radius is capped at 255 instead.
                    if (x <= ee) g = N;
                    else g = Math.Sqrt(-2 * Math.Log(x));
                    x = CGNA.ranu();
                    g = g * Math.Cos(2 * Math.PI * x);
                    g1 = Converte(bmp.GetPixel(w, l));
                    g2 = (int)(0.5 + g1 + g1 * fatoraSIGMA * g);
                    if (g2 < 0) xx = 0; else if (g2 > 255) xx = 255; else xx = g2;
                    bmp.SetPixel(w, l, Color.FromArgb((int)xx, (int)xx, (int)xx));
                }
            }
            return true;
        }

        /// <summary>
        /// Additive Gaussian noise: CGNA.rann is called with Width as the first argument and Height
        /// as the second for each pixel. The sums are collected in a matrix that is handed to
        /// TransLinear. Returns false if any sample is double.MinValue.
        /// </summary>
        public static bool RuidoGauss(SizeF sizerMediaSigma, Bitmap bmp) {
            int ig;
            double g;
            double[,] a = new double[bmp.Height, bmp.Width];
            for (int l = 0; l < bmp.Height; l++) {
                for (int w = 0; w < bmp.Width; w++) {
                    if ((g = CGNA.rann(sizerMediaSigma.Width, sizerMediaSigma.Height)) != double.MinValue) {
                        ig = Converte(bmp.GetPixel(w, l));
                        a[l, w] = ig + g;
                    }
                    else return false;
                }
            }
            TransLinear(a, bmp);
            return true;
        }
        #endregion

        #region RuidoImpulsivo
        /// <summary>
        /// Salt-and-pepper noise. It writes prob percent of the pixel count at random positions,
        /// alternating ptiImpulso.Y and ptiImpulso.X as the grey value, starting with Y. For a
        /// 100x100 image with prob 5 this is 500 writes. A position can be hit more than once, so
        /// fewer distinct pixels may change.
        /// </summary>
        public static bool RuidoImpulsivo(float prob, Point ptiImpulso, Bitmap bmp) {
            UInt32 ix = (UInt32)((prob / 100) * (bmp.Width * bmp.Height));
            int random = 0, ig;
            for (int p = 0; p < ix; p++) {
                int cIndInicialIndependente = (int)((bmp.Width - 1) * CGNA.ranu());
                int lIndInicialIndependente = (int)((bmp.Height - 1) * CGNA.ranu());
                if (random == 0) {
                    random = 1;
                    ig = ptiImpulso.Y;
                }
                else {
                    random = 0;
                    ig = ptiImpulso.X;
                }
                bmp.SetPixel(cIndInicialIndependente, lIndInicialIndependente, Color.FromArgb(ig, ig, ig));
            }
            return true;
        }
        #endregion

        #region RuidoLaplace
        /// <summary>
        /// Laplacian noise by inverting the distribution: a uniform r at or below 0.5 lowers the
        /// pixel by coefLaplace·ln(2r), and r above 0.5 raises it by -coefLaplace·ln(2(1-r)). With
        /// r = 0.25 and coefLaplace 10, the pixel drops by about 7. Results are clamped to 0..255
        /// and written in place.
        /// </summary>
        public static bool RuidoLaplace(float coefLaplace, Bitmap bmp) {
            double r, r1;
            double ee0 = 0.00001;
            int g = 0, g1;
            int N = 255;
            for (int l = 0; l < bmp.Height; l++) {
                for (int w = 0; w < bmp.Width; w++) {
                    g = Converte(bmp.GetPixel(w, l));
                    r = CGNA.ranu();
                    if (r <= 0.5) {
                        // Extremely small tail values, where the logarithm would blow up, are
                        // replaced by a fixed shift of 255, which saturates the pixel after
                        // clamping.
                        if (r <= ee0) {
                            g -= N;
                        }
                        else {
                            g = (int)(0.5 + g + coefLaplace * Math.Log(2 * r));
                        }
                    }
                    else {
                        if ((r1 = 1 - r) <= 0.5 * ee0) {
                            g += N;
                        }
                        else {
                            g = (int)(0.5 + g - coefLaplace * Math.Log(2 * r1));
                        }
                    }
                    if (g < 0) g1 = 0; else if (g > 255) g1 = 255; else g1 = g;
                    bmp.SetPixel(w, l, Color.FromArgb(g1, g1, g1));
                }
            }
            return true;
        }
        #endregion

        #region RuidoRayleigh
        /// <summary>
        /// Rayleigh noise given its mean (Width) and standard deviation (Height). The matrix of
        /// noisy values is handed to TransLinear. Returns false if CGNA.ranrayleigh signals
        /// failure.
        /// </summary>
        public static bool RuidoRayleigh(SizeF sizerMediaDesvioPadrao, Bitmap bmp) {
            int ig;
            double r;
            double[,] m = new double[bmp.Height, bmp.Width];
            // Inverts the Rayleigh moments: b = 4σ²/(4-π), and offset a = mean - sqrt(πb/4). For σ
            // = 1, b ≈ 4.66, and a = mean - 1.91.
            double variancia = 4 * Math.Pow(sizerMediaDesvioPadrao.Height, 2) / (4 - Math.PI);
            double media = sizerMediaDesvioPadrao.Width - Math.Sqrt(Math.PI * variancia / 4.0);
            for (int l = 0; l < bmp.Height; l++)
                for (int w = 0; w < bmp.Width; w++) {
                    if ((r = CGNA.ranrayleigh(media, variancia)) != double.MinValue) {
                        ig = Converte(bmp.GetPixel(w, l));
                        m[l, w] = ig + r;
                    }
                    else return false;
                }
            TransLinear(m, bmp);
            return true;
        }
        #endregion

        #region RuidoUniforme
        /// <summary>
        /// Uniform noise on [a, b] with the given mean and standard deviation, added per pixel and
        /// handed to TransLinear. It always returns true.
        /// </summary>
        public static bool RuidoUniforme(SizeF sizerMediaDesvioPadrao, Bitmap bmp) {
            int ig;
            double c;
            double[,] m = new double[bmp.Height, bmp.Width];
            // a = mean - √3·σ, and b = 2·mean - a = mean + √3·σ. For mean 0 and σ 1 the interval
            // is about [-1.73, 1.73].
            double mg = sizerMediaDesvioPadrao.Width - Math.Sqrt(3.0) * sizerMediaDesvioPadrao.Height;
            double NG = 2 * sizerMediaDesvioPadrao.Width - mg;
            for (int l = 0; l < bmp.Height; l++)
                for (int w = 0; w < bmp.Width; w++) {
                    c = (NG - mg) * CGNA.ranu() + mg;
                    ig = Converte(bmp.GetPixel(w, l));
                    m[l, w] = ig + c;
                }
            TransLinear(m, bmp);
            return true;
        }
        #endregion

        #region SalvaImagem
        public static void SalvaImagem(Bitmap bmp) {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = ".jpg";
            saveFileDialog1.Filter = "Arquivos de Imagem (*.jpg) | *.jpg | Todos os Arquivos (*.*) | *.jpg";
            // FilterIndex is 1-based, so 2 preselects the second filter entry.
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.Title = "Salvar Imagem JPEG Como...";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                bmp.Save(saveFileDialog1.FileName);
        }

        /// <summary>
        /// Asks the Yes/No question in strMensagem; only a Yes opens the save dialog.
        /// </summary>
        public static void SalvaImagem(string strMensagem, Bitmap bmp) {
            DialogResult dr = MessageBox.Show(strMensagem, "Fim da Execução!", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
                SalvaImagem(bmp);
        }
        #endregion

        #region SalvaVisualizaImagem
        /// <summary>
        /// Like SalvaImagem, but after saving it opens a VisualizarBMP window for the file just
        /// written. Cancelling the dialog returns before anything is saved or shown.
        /// </summary>
        public static void SalvaVisualizaImagem(Icon icone, Bitmap bmp) {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = ".jpg";
            saveFileDialog1.Filter = "Arquivos de Imagem (*.jpg) | *.jpg | Todos os Arquivos (*.*) | *.jpg";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.Title = "Salvar Imagem JPEG Como...";
            if (saveFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            bmp.Save(saveFileDialog1.FileName);
            VisualizarBMP visualizar = new VisualizarBMP(icone, saveFileDialog1.FileName);
            visualizar.Show();
        }

        public static void SalvaVisualizaImagem(Icon icone, string strMensagem, Bitmap bmp) {
            DialogResult dr = MessageBox.Show(strMensagem, "Fim da Execução!", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
                SalvaVisualizaImagem(icone, bmp);
        }
        #endregion

        #region SalvaImagem
        /// <summary>
        /// Renders off-screen so the drawing can be saved. It creates a bitmap of the given size
        /// with its resolution taken from kitE.gr, points the kit's Graphics at that bitmap, moves
        /// its drawing rectangle to the origin, and invokes fsi to draw into it before saving.
        /// </summary>
        public static void SalvaImagem(Size size, kitGraficos kitE, fSalvaImagem fsi) {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = ".jpg";
            saveFileDialog1.Filter = "Arquivos de Imagem (*.jpg) | *.jpg | Todos os Arquivos (*.*) | *.jpg";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.Title = "Salvar Imagem JPEG Como...";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                Image img = new Bitmap(size.Width, size.Height, kitE.gr);
                Graphics gr = Graphics.FromImage(img);
                kitGraficos kit = kitE;
                kit.gr = gr;
                kit.retGraphics.Location = new Point(0, 0);
                fsi.Invoke(kit);
                img.Save(saveFileDialog1.FileName);
            }
        }
        #endregion

        #region SalvaImagemRAW
        public static void SalvaImagemRAW(CFantoma fan) {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = ".dat";
            saveFileDialog1.Filter = "Arquivos de Imagem (*.dat) | *.dat | Todos os Arquivos (*.*) | *.dat";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.Title = "Salvar Pilha RAW Como...";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                // WriteRAW receives only fan, so the chosen path reaches it through Nome, which is
                // why Nome is set first.
                fan.Nome = saveFileDialog1.FileName;
                CFantoma.WriteRAW(fan);
            }
        }
        #endregion

        #region SalvaImagemSID
        /// <summary>
        /// Creates or overwrites the file and writes one entry per line. I/O errors are shown in a
        /// message box, and the writer is not closed on that path.
        /// </summary>
        public static void SalvaImagemSID(List<string> listaFantomaEntradaSID, 
            string strNomeCompletoArquivoSaidaSID) {
            try {
                FileStream fsSalva = new FileStream(strNomeCompletoArquivoSaidaSID, FileMode.Create,
                    FileAccess.Write);
                StreamWriter sw = new StreamWriter(fsSalva);
                for (int i = 0; i < listaFantomaEntradaSID.Count; i++)
                    sw.WriteLine(listaFantomaEntradaSID[i]);
                sw.Flush();
                sw.Close();
                fsSalva.Close();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        public static void SalvaImagemSID(ArrayList listaFantomaEntradaSID,
            string strNomeCompletoArquivoSaidaSID) {
            try {
                FileStream fsSalva = new FileStream(strNomeCompletoArquivoSaidaSID, FileMode.Create,
                    FileAccess.Write);
                StreamWriter sw = new StreamWriter(fsSalva);
                for (int i = 0; i < listaFantomaEntradaSID.Count; i++)
                    sw.WriteLine(listaFantomaEntradaSID[i]);
                sw.Flush();
                sw.Close();
                fsSalva.Close();
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same as the three-argument version, with a fixed caption for the question box.
        /// </summary>
        public static void SalvaImagemSID(string strMensagem, CFantoma fanE) {
            SalvaImagemSID(strMensagem, "Fim de Execução", fanE);
        }

        /// <summary>
        /// Writes fanE as a SID text file. The first line is "FLC:slices:lines:columns", followed
        /// by a run-length encoding of Buf1D in voxel order.
        /// </summary>
        public static void SalvaImagemSID(string strMensagem, string legenda, CFantoma fanE) {
            DialogResult dr = MessageBox.Show(strMensagem, legenda, MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes) {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.DefaultExt = ".sid";
                saveFileDialog1.Filter = "Arquivos de Imagem (*.sid) | *.sid | Todos os Arquivos (*.*) | *.sid";
                saveFileDialog1.FilterIndex = 2;
                saveFileDialog1.Title = "Salvar Pilha SID Como...";
                if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                    List<string> listaFantomaSID = new List<string>();
                    int c1, d1;
                    listaFantomaSID.Add("FLC:" + fanE.Fatias + ":" + fanE.Linhas + ":" + fanE.Colunas);
                    UInt32 w = 0;
                    while (w < fanE.NVoxels) {
                        c1 = fanE.Buf1D[w];
                        d1 = 0;
                        // Extends the run while voxels repeat c1. The break stops at the end of
                        // the buffer before Buf1D[w] would be read out of range.
                        while (c1 == fanE.Buf1D[w]) {
                            d1++;
                            w++;
                            if (w >= fanE.NVoxels) break;
                        }
                        // Zero runs are written as the count alone, and other runs as "count
                        // value". The buffer 0,0,0,5,5 becomes the lines "3" and "2 5".
                        if (c1 == 0)
                            listaFantomaSID.Add("" + d1);
                        else
                            listaFantomaSID.Add(d1 + " " + c1);
                    }
                    List<string> listaExecao = new List<string>();
                    listaExecao.Add(listaFantomaSID[0]);
                    w = 0;
                    UInt32 l = 0, k = 0, j = 0, l1, k1, j1;
                    int d, ii;
                    string s;
                    string[] sVet;
                    for (int i = 1; i < listaFantomaSID.Count; i++) {
                        s = listaFantomaSID[i];
                        sVet = s.Split(' ');
                        if (sVet.Length > 1) {
                            k = fanE.FatiaAtual(w);
                            j = fanE.LinhaAtual(w);
                            l = fanE.ColunaAtual(w);
                            d = System.Convert.ToInt32(sVet[0]);
                            ii = System.Convert.ToInt32(sVet[1]);
                            w += (uint)d;
                            k1 = fanE.FatiaAtual(w);
                            j1 = fanE.LinhaAtual(w);
                            l1 = fanE.ColunaAtual(w);
                            if (j == j1 || l + d == fanE.Colunas) {
                                listaExecao.Add(s);
                                continue;
                            }
                            d1 = (int)(fanE.Colunas - l);
                            listaExecao.Add(d1 + " " + ii);
                            d -= d1;
                            if (d < fanE.Colunas) {
                                listaExecao.Add(d + " " + ii);
                                continue;
                            }
                            Int32 dE;
                            while (true) {
                                dE = (int)fanE.Colunas;
                                if (!(d >= dE)) break;
                                listaExecao.Add(dE + " " + ii);
                                d -= dE;
                            }
                            listaExecao.Add((dE - (dE - d)) + " " + ii);
                        } else {
                            d = System.Convert.ToInt32(sVet[0]);
                            w += (uint)d;
                            listaExecao.Add(s);
                        }
                    }
                    // The file is written from listaFantomaSID, the header plus run list built
                    // above.
                    SalvaImagemSID(listaFantomaSID, saveFileDialog1.FileName);
                }
            }
        }
        #endregion

        #region SalvaImagemSGI
        public static void SalvaImagemSGI(CFantoma fan) {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = ".sgi";
            saveFileDialog1.Filter = "Arquivos de Imagem (*.sgi) | *.sgi | Todos os Arquivos (*.*) | *.sgi";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.Title = "Salvar Pilha SGI Como...";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                // Nome is set to the chosen path before WriteSGI is called with fan.
                fan.Nome = "" + saveFileDialog1.FileName;
                CFantoma.WriteSGI(fan);
            }
        }

        public static void SalvaImagemSGI(string strMensagem, CFantoma fan) {
            DialogResult dr = MessageBox.Show(strMensagem, "Fim de Execução!", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
                SalvaImagemSGI(fan);
        }
        #endregion


        #region SalvaTabela
        /// <summary>
        /// Writes the title line, then one line per CLinha in lista, formatting its STRS with
        /// strFormat.
        /// </summary>
        public static void SalvaTabela(string strFormat, string strTitulo, ArrayList lista,
            StreamWriter sw) {
            sw.WriteLine(strTitulo);
            for (int i = 0; i < lista.Count; i++)
                sw.WriteLine(string.Format(strFormat, ((CLinha)lista[i]).STRS));
        }

        public static void SalvaTabela(string strFormatEspacamento, string strFormat1, string strFormat2,
            string strTitulo1, string strTitulo2, ArrayList lista1, ArrayList lista2,
            StreamWriter sw) {
            // The separator is the spacing format applied to an empty string; "{0,5}" yields five
            // spaces.
            string espaco = string.Format(strFormatEspacamento, "");
            sw.WriteLine(strTitulo1 + espaco + strTitulo2);
            // The row count comes from lista1, so lista2 must have at least as many entries. Each
            // output line joins one formatted entry from each list.
            for (int i = 0; i < lista1.Count; i++)
                sw.WriteLine(string.Format(strFormat1, ((CLinha)lista1[i]).STRS) + espaco +
                    string.Format(strFormat2, ((CLinha)lista2[i]).STRS)
                    );
        }

        public static void SalvaTabela(string strFormatEspacamento, string strFormat1, string strFormat2,
            string strFormat3, string strTitulo1, string strTitulo2, string strTitulo3, ArrayList lista1, ArrayList lista2,
            ArrayList lista3,
            StreamWriter sw) {
            // Three-column variant. The title and each row are built with a Write followed by a
            // WriteLine, so each ends up on a single line. Rows follow lista1's count, so the
            // other two lists must be at least as long.
            string strEspaco = string.Format(strFormatEspacamento, "");
            sw.Write(strTitulo1 + strEspaco + strTitulo2);
            sw.WriteLine(strEspaco + strTitulo3);
            for (int i = 0; i < lista1.Count; i++) {
                sw.Write(string.Format(strFormat1, ((CLinha)lista1[i]).STRS) + strEspaco +
                   string.Format(strFormat2, ((CLinha)lista2[i]).STRS));
                sw.WriteLine(strEspaco +
                    string.Format(strFormat3, ((CLinha)lista3[i]).STRS));
            }
        }
        #endregion

        #region SalvaImagemRAWSGI
        public static void SalvaImagemRAWSGI(CFantoma fan) {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = ".sgi";
            saveFileDialog1.Filter = "Arquivos de Imagem (*.sgi) | *.sgi | Todos os Arquivos (*.*) | *.sgi";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.Title = "Salvar Pilhas RAW e SGI Como...";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                fan.Nome = saveFileDialog1.FileName;
                // WriteRAWSGI receives the chosen path only through fan.Nome.
                CFantoma.WriteRAWSGI(fan);
            }
        }

        public static void SalvaImagemRAWSGI(string strMensagem, CFantoma fan) {
            DialogResult dr = MessageBox.Show(strMensagem,
                "Fim da Execução!", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
                SalvaImagemRAWSGI(fan);
        }

        /// <summary>
        /// After writing the RAW and SGI stacks, it can also write Ids.dat in the same folder. Each
        /// label with a non-zero count gets a line with the label, the count and its share of the
        /// total, rounded to 5 decimals. Counts of 30 and 70 give 0.3 and 0.7.
        /// </summary>
        public static void SalvaImagemRAWSGI(bool bContarVoxelsPorOrgaos, CFantoma fan) {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.DefaultExt = ".sgi";
            saveFileDialog1.Filter = "Arquivos de Imagem (*.sgi) | *.sgi | Todos os Arquivos (*.*) | *.sgi";
            saveFileDialog1.FilterIndex = 2;
            saveFileDialog1.Title = "Salvar Pilhas RAW e SGI Como...";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) {
                fan.Nome = saveFileDialog1.FileName;
                CFantoma.WriteRAWSGI(fan);

                if (bContarVoxelsPorOrgaos) {
                    Point[] qv = CFantoma.ContaVoxels(fan);
                    // Index of the last path separator. Substring(0, index + 1) keeps the folder
                    // including the separator; with no separator the index is -1, and Ids.dat goes
                    // to the working directory.
                    int index = fan.Nome.LastIndexOfAny(new char[] { '\\', '/' });
                    // The total is the sum of all counts, starting from qv[0], so ContaVoxels must
                    // return a non-empty array.
                    int qtdpx2d = qv[0].Y;
                    for (int i = 1; i < qv.Length; i++) qtdpx2d += qv[i].Y;
                    string endereco = fan.Nome.Substring(0, index + 1);
                    FileStream fs = new FileStream(endereco + "Ids.dat", FileMode.Create);
                    StreamWriter sw = new StreamWriter(fs);
                    for (int i = 0; i < qv.Length; i++)
                        if (qv[i].Y != 0)
                            sw.WriteLine(qv[i].X + "\t" + qv[i].Y + "\t" +
                                Math.Round(1.0 * qv[i].Y / qtdpx2d, 5));
                    sw.Flush();
                    sw.Close();
                    fs.Close();
                }
            }
        }

        public static void SalvaImagemRAWSGI(bool bContarVoxelsPorOrgaos, string strMensagem, CFantoma fan) {
            DialogResult dr = MessageBox.Show(strMensagem,
                "Fim de Execução!", MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
                SalvaImagemRAWSGI(bContarVoxelsPorOrgaos, fan);
        }
        #endregion
    }
}
