using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System;

namespace QualaLor
{
  public partial class CGerais {
    public static void Minimo(Form forma, uint fatiaAtual, Size sizeViz, CFantoma fanE, CFantoma fanS) {
      forma.Text = string.Format("Obtendo a {0}a imagem de minimos...", (fatiaAtual + 1).ToString());
      int m;
      int _i_I, _i_F, _j_I, _j_F;
      int _k_I, _l_I;
      for (int i = 0; i < fanS.Linhas; i++) for (int j = 0; j < fanS.Colunas; j++) {
          // Obtenção dos vértices do quadrado de vizinhança
          _i_I = (int)i - sizeViz.Height / 2;
          if (_i_I < 0) _i_I = 0;
          _i_F = (int)i + sizeViz.Height / 2;
          if (_i_F >= fanS.Linhas) _i_F = (int)fanS.Linhas - 1;
          _j_I = (int)j - sizeViz.Width / 2;
          if (_j_I < 0) _j_I = 0;
          _j_F = (int)j + sizeViz.Width / 2;
          if (_j_F >= fanS.Colunas) _j_F = (int)fanS.Colunas - 1;
          float[,] quadradoDeVizinhanca = new float[_i_F - _i_I + 1, _j_F - _j_I + 1];
          for (_k_I = _i_I; _k_I <= _i_F; _k_I++) for (_l_I = _j_I; _l_I <= _j_F; _l_I++) {
              m = (int)fanE.VoxelAtual((int)fatiaAtual, _k_I, _l_I);
              quadradoDeVizinhanca[_k_I - _i_I, _l_I - _j_I] = fanE.Buf1D[m];
            } // for (_k_I = _i_I; _k_I <= _i_F; _k_I++) for (_l_I = _j_I; _l_I <= _j_F; _l_I++)
          m = (int)fanS.VoxelAtual((int)fatiaAtual, i, j);
          fanS.Buf1D[m] = (byte)Minimo(quadradoDeVizinhanca);
        } // for (int i = 0; i < fanS.Linhas; i++) for (int j = 0; j < fanS.Colunas; j++)
    } //public static void Minimo(Form forma, uint fatiaAtual, Size sizeViz, CFantoma fanE, CFantoma fanS)

    public static void Minimo(Form forma, uint fatiaAtual, sizeint3D size3dViz, CFantoma fanE, CFantoma fanS) {
      forma.Text = string.Format("Obtendo a {0}a imagem de mínimos...", (fatiaAtual + 1).ToString());
      int m, nMinimo, j, i;
      int _ll, _rr, _cc_I;
      int _kk_I, _kk_F, _ii_I, _ii_F, nLinhas, nColunas;
      for (i = 0; i < fanS.Linhas; i++) for (j = 0; j < fanS.Colunas; j++) {
          _kk_I = (int)i - (int)size3dViz.Linhas / 2;
          if (_kk_I < 0) _kk_I = 0;
          _kk_F = (int)i + (int)size3dViz.Linhas / 2;
          if (_kk_F >= fanS.Linhas) _kk_F = (int)fanS.Linhas - 1;
          _ii_I = (int)j - (int)size3dViz.Colunas / 2;
          if (_ii_I < 0) _ii_I = 0;
          _ii_F = (int)j + (int)size3dViz.Colunas / 2;
          if (_ii_F >= fanS.Colunas) _ii_F = (int)fanS.Colunas - 1;
          _ll = (int)fatiaAtual - (int)size3dViz.Fatias / 2;
          if (_ll < 0) _ll = 0;
          _rr = (int)fatiaAtual + (int)size3dViz.Fatias / 2;
          if (_rr >= fanS.Fatias) _rr = (int)fanS.Fatias - 1;
          float[,,] volumeDelimitador = new float[_kk_F - _kk_I + 1, _ii_F - _ii_I + 1, _rr - _ll + 1];
          for (_cc_I = _ll; _cc_I <= _rr; _cc_I++) for (nLinhas = _kk_I; nLinhas <= _kk_F; nLinhas++) for (nColunas = _ii_I; nColunas <= _ii_F; nColunas++) {
              nMinimo = (int)fanE.VoxelAtual(_cc_I, nLinhas, nColunas);
              volumeDelimitador[nLinhas - _kk_I, nColunas - _ii_I, _cc_I - _ll] = fanE.Buf1D[nMinimo];
            } // for (_cc_I = _ll; _cc_I <= _rr; _cc_I++) for (nLinhas = _kk_I; nLinhas <= _kk_F; nLinhas++) for (nColunas = _ii_I; nColunas <= _ii_F; nColunas++)
          m = (int)fanS.VoxelAtual((int)fatiaAtual, i, j);
          fanS.Buf1D[m] = (byte)Minimo(volumeDelimitador);
        } // for (i = 0; i < fanS.Linhas; i++) for (j = 0; j < fanS.Colunas; j++)
    } //public static void Minimo(Form forma, uint fatiaAtual, sizeint3D size3dViz, CFantoma fanE, CFantoma fanS)

    public static void MinimoMaximo(Size sizeViz, Bitmap bmpE, Bitmap bmpS) {
      int m;
      int _i_I, _i_F, _j_I, _j_F;
      int _k_I, _l_I;
      PointF ptMinimoMaximo;
      for (int i = 0; i < bmpS.Height; i++) for (int j = 0; j < bmpS.Width; j++) {
          _i_I = i - sizeViz.Height / 2;
          if (_i_I < 0) _i_I = 0;
          _i_F = i + sizeViz.Height / 2;
          if (_i_F >= bmpS.Height) _i_F = bmpS.Height - 1;
          _j_I = j - sizeViz.Width / 2;
          if (_j_I < 0) _j_I = 0;
          _j_F = j + sizeViz.Width / 2;
          if (_j_F >= bmpS.Width) _j_F = bmpS.Width - 1;
          float[,] quadradoDeVizinhanca = new float[_i_F - _i_I + 1, _j_F - _j_I + 1];
          for (_k_I = _i_I; _k_I <= _i_F; _k_I++) for (_l_I = _j_I; _l_I <= _j_F; _l_I++)
              quadradoDeVizinhanca[_k_I - _i_I, _l_I - _j_I] = Converte(bmpE.GetPixel(_l_I, _k_I));
          ptMinimoMaximo = ptMinMax(quadradoDeVizinhanca);
          m = (int)((ptMinimoMaximo.X + ptMinimoMaximo.Y) / 2);
          bmpS.SetPixel(j, i, Color.FromArgb(m, m, m));
        } // for (int i = 0; i < bmpS.Height; i++) for (int j = 0; j < bmpS.Width; j++)
    } //public static void MinimoMaximo(Size sizeViz, Bitmap bmpE, Bitmap bmpS)

    public static float Moda(float[,] mt) {
      Bitmap bmp = new Bitmap(mt.GetLength(1), mt.GetLength(0));
      Converte(mt, bmp);
      vtptreal2D vtptr = new vtptreal2D(256);
      ContaCT(vtptr, bmp);
      PointF ptrMaxima = vtptr.VTPTR2D[0];
      for (int i = 1; i < vtptr.VTPTR2D.Length; i++) if (ptrMaxima.Y < vtptr.VTPTR2D[i].Y)
          ptrMaxima = vtptr.VTPTR2D[i];
      return ptrMaxima.X;
    } //public static float Moda(float[,] mt)

    public static void Multiplicacao(Bitmap bmpE, Bitmap bmpE2, Bitmap bmpS) {
      try {
        if (bmpE.Width == bmpE2.Width && bmpE.Height == bmpE2.Height && bmpS.Width == bmpE2.Width && bmpS.Height == bmpE2.Height) {
          mtreal mt1 = new mtreal(bmpE);
          mtreal mt2 = new mtreal(bmpE2);
          mtreal mt = mt1 * mt2;
          float mni = Minimo(mt.MTR), mxi = Maximo(mt.MTR);
          int m3;
          for (int i = 0; i < bmpS.Height; i++) for (int j = 0; j < bmpS.Width; j++) {
              m3 = (int)(255 * (mt.MTR[i, j] - mni) / (mxi - mni));
              bmpS.SetPixel(j, i, Color.FromArgb(m3, m3, m3));
            }
        } // if (bmpE.Width == bmpE2.Width && bmpE.Height == bmpE2.Height && bmpS.Width == bmpE2.Width && bmpS.Height == bmpE2.Height)
        else throw new ArgumentException("As imagens devem ter as mesmas dimensões!!!");
      }
      catch (Exception e) { MessageBox.Show(e.Message); }
    } //public static void Multiplicacao(Bitmap bmpE, Bitmap bmpE2, Bitmap bmpS)

    public static void Negativo(Bitmap bmpE, Bitmap bmpS) {
      int m;
      for (int i = 0; i < bmpS.Height; i++) for (int j = 0; j < bmpS.Width; j++) {
          m = 255 - Converte(bmpE.GetPixel(j, i));
          bmpS.SetPixel(j, i, Color.FromArgb(m, m, m));
        } // for (int i = 0; i < bmpS.Height; i++) for (int j = 0; j < bmpS.Width; j++)
    } //public static void Negativo(Bitmap bmpE, Bitmap bmpS)

    public static void Negativo(CFantoma fanE, CFantoma fanS) {
      for (uint i = 0; i < fanS.NVoxels; i++)
        fanS.Buf1D[i] = (byte)(255 - fanE.Buf1D[i]);
    } //public static void Negativo(CFantoma fanE, CFantoma fanS)

    public static void Negativo(Form forma, uint fatiaAtual, CFantoma fanE, CFantoma fanS) {
      forma.Text = string.Format("Obtendo a {0}a imagem negativa...", (fatiaAtual + 1).ToString());
      uint nVoxelAtual;
      for (uint i = 0; i < fanS.Linhas; i++) for (uint j = 0; j < fanS.Colunas; j++) {
          nVoxelAtual = fanS.VoxelAtual(fatiaAtual, i, j);
          fanS.Buf1D[nVoxelAtual] = (byte)(255 - fanE.Buf1D[nVoxelAtual]);
        }
    } //public static void Negativo(Form forma, uint fatiaAtual, CFantoma fanE, CFantoma fanS)

    public static SortedList<string, string> ObtemEstadoInicialControles(Control.ControlCollection controlCollection) {
      SortedList<string, string> slsControl = new SortedList<string, string>();
      TextBox textBox;
      NumericUpDown numericUpDown;
      for (int i = 0; i < controlCollection.Count; i++) {
        // TextBox
        textBox = controlCollection[i] as TextBox;
        if (textBox != null)
          slsControl.Add(textBox.Name, textBox.Text);
        else {
          // NumericUpDown
          numericUpDown = controlCollection[i] as NumericUpDown;
          if (numericUpDown != null)
            slsControl.Add(numericUpDown.Name, numericUpDown.Text);
        } // else if (numericUpDown != null)
      } // for (int i = 0; i < controlCollection.Count; i++)
      return slsControl;
    } //public static SortedList<string, string> ObtemEstadoInicialControles(Control.ControlCollection controlCollection)

    public static SortedList<string, bool> ObtemEstadosControlesEnabled(Control.ControlCollection controlCollection) {
      SortedList<string, bool> slsControle = new SortedList<string, bool>();
      for (int i = 0; i < controlCollection.Count; i++) {
        slsControle.Add(controlCollection[i].Name, controlCollection[i].Enabled);
      } // for (int i = 0; i < controlCollection.Count; i++)
      return slsControle;
    } //public static SortedList<string, bool> ObtemEstadosControlesEnabled(Control.ControlCollection controlCollection)

    public static SortedList<string, bool> ObtemEstadosControlesEnabledEDisabilita(Control.ControlCollection controlCollection) {
      SortedList<string, bool> slsControle = new SortedList<string, bool>();
      for (int i = 0; i < controlCollection.Count; i++) {
        slsControle[controlCollection[i].Name] = controlCollection[i].Enabled;
        // Chama novamente a rotina!
        foreach (KeyValuePair<string, bool> kvp in ObtemEstadosControlesEnabledEDisabilita(controlCollection[i].Controls))
          slsControle[kvp.Key] = kvp.Value;
        controlCollection[i].Enabled = false;
      } // for (int i = 0; i < controlCollection.Count; i++)
      return slsControle;
    } //public static SortedList<string, bool> ObtemEstadosControlesEnabledEDisabilita(Control.ControlCollection controlCollection)

    public static void Ordena(float[,] mt) {
      float[] vt = new float[mt.Length];
      Converte(mt, vt);
      Array.Sort(vt);
      Converte(vt, mt);
    } //public static void Ordena(float[,] mt)

    public static void Ordena(float[,] mtE, float[] vtS) {
      Converte(mtE, vtS);
      Array.Sort(vtS);
    } //public static void Ordena(float[,] mtE, float[] vtS)

    public static void Ordena(float[,,] buf) {
      float[] vt = new float[buf.Length];
      Converte(buf, vt);
      Array.Sort(vt);
      Converte(vt, buf);
    } //public static void Ordena(float[,,] buf)

    public static void Ordena(PointF[] vtptr2dE, int nBase1X2Y) {
      PointF ptr;
      // Ordenar em ordem crescente...
      for (int i = 0; i < vtptr2dE.Length; i++) for (int j = 0; j < vtptr2dE.Length; j++) {
          // Com relação ao eixo das frequências...
          if (nBase1X2Y == 1) {
            if (i != j && vtptr2dE[i].X < vtptr2dE[j].X) {
              ptr = vtptr2dE[i];
              vtptr2dE[i] = vtptr2dE[j];
              vtptr2dE[j] = ptr;
            } // if (i != j && vtptr2dE[i].X < vtptr2dE[j].X)
          } // if (nBase1X2Y == 1)
          // Com relação ao eixo dos picos/contra-picos...
          else if (nBase1X2Y == 2) {
            if (i != j && vtptr2dE[i].Y < vtptr2dE[j].Y) {
              ptr = vtptr2dE[i];
              vtptr2dE[i] = vtptr2dE[j];
              vtptr2dE[j] = ptr;
            } // if (i != j && vtptr2dE[i].Y < vtptr2dE[j].Y)
          } // else if (nBase1X2Y == 2)
        } // for (int i = 0; i < vtptr2dE.Length; i++) for (int j = 0; j < vtptr2dE.Length; j++)
    } //public static void Ordena(PointF[] vtptr2dE, int nBase1X2Y)

    public static void OperacaoLogicaNOT(Bitmap bmpE, Bitmap bmpS) {
      byte nct, nctNOT;
      for (int i = 0; i < bmpS.Height; i++) for (int j = 0; j < bmpS.Width; j++) {
          nct = Converte(bmpE.GetPixel(j, i));
          nctNOT = (byte)~nct;
          bmpS.SetPixel(j, i, Color.FromArgb((int)(nctNOT), (int)(nctNOT), (int)(nctNOT)));
        }
    } //public static void OperacaoLogicaNOT(Bitmap bmpE, Bitmap bmpS)

    public static void Preenche(Bitmap bmp, byte nct) {
      for (int i = 0; i < bmp.Height; i++) for (int j = 0; j < bmp.Width; j++)
          bmp.SetPixel(j, i, Color.FromArgb(nct, nct, nct));
    } //public static void Preenche(Bitmap bmp, byte nct)

    public static void Preenche(CFantoma fan, byte nct) {
      for (uint i = 0; i < fan.NVoxels; i++)
        fan.Buf1D[i] = nct;
    } //public static void Preenche(CFantoma fan, byte nct)

    public static double Produto(float[,] mt) {
      double d = 1.0;
      for (int i = 0; i < mt.GetLength(0); i++) for (int j = 0; j < mt.GetLength(1); j++)
          d *= mt[i, j];
      return d;
    } //public static double Produto(float[,] mt)

    public static void Projecao(int FlagProjecao, bool bFundoBranco, int[] vt, CFantoma fanE, Bitmap bmpS) {
      try {
        if (bFundoBranco) Preenche(bmpS, 255);
        else Preenche(bmpS, 0);
        vtCores vtc = TabelaCoresSistema();
        int m;
        for (int i = 0; i < bmpS.Height; i++) for (int j = 0; j < bmpS.Width; j++) for (int l = 0; l < vt.Length; l++) {
              // Frontal...
              if (FlagProjecao == 1) {
                for (int nLinhas = 0; nLinhas < fanE.Linhas; nLinhas++) {
                  m = (int)fanE.VoxelAtual(i, nLinhas, j);
                  // No momento em que a primeira correspondência é encontrada, atribui a cor, eleva l além dos limites do for e sai do laço mais interno.
                  if (fanE.Buf1D[m] == vt[l]) {
                    bmpS.SetPixel(j, i, vtc.VTC[vt[l]]);
                    l = vt.Length;
                    break;
                  } // if (fanE.Buf1D[m] == vt[l])
                } // for (int nLinhas = 0; nLinhas < fanE.Linhas; nLinhas++)
              } // if (FlagProjecao == 1)
              // Lateral...
              else if (FlagProjecao == 2) {
                for (int nColunas = 0; nColunas < fanE.Colunas; nColunas++) {
                  m = (int)fanE.VoxelAtual(i, j, nColunas);
                  if (fanE.Buf1D[m] == vt[l]) {
                    bmpS.SetPixel(j, i, vtc.VTC[vt[l]]);
                    l = vt.Length;
                    break;
                  } // if (fanE.Buf1D[m] == vt[l])
                } // for (int nColunas = 0; nColunas < fanE.Colunas; nColunas++)
              } // else if (FlagProjecao == 2)
              else return;
            } // for (int i = 0; i < bmpS.Height; i++) for (int j = 0; j < bmpS.Width; j++) for (l = 0; l < vt.Length; l++)
      }
      catch (Exception e) { MessageBox.Show(e.Message); }
    } //public static void Projecao(int FlagProjecao, bool bFundoBranco, int[] vt, CFantoma fanE, Bitmap bmpS)

    public static void IniciaProjecaoMedia(CFantoma fanE, int N, int M, int L1, int N1, int M1, int L2, int N2, int M2,
      float theta, float phi, ref int xlow, ref int ylow, ref int zlow, ref int xup, ref int yup, ref int zup, ref int xhalf, ref int yhalf, ref int zhalf,
      ref int xxlow, ref int yylow, ref int zzlow, ref int xxrange, ref int yyrange, ref int zzrange, ref int kkup, ref int lllow)
    {
        float ctheta = (float)Math.Cos(theta);
        float stheta = (float)Math.Sin(theta);
        float cphi = (float)Math.Cos(phi);
        float sphi = (float)Math.Sin(phi);

        float a11 = stheta * cphi;
        float a12 = ctheta * cphi;
        float a13 = stheta * sphi;
        float a21 = ctheta * sphi;

        int xrange = L2 - L1;
        int yrange = N2 - N1;
        int zrange = M2 - M1;
        int xxcenter = L1 + xrange / 2;
        int yycenter = N1 + yrange / 2;
        int zzcenter = M1 + zrange / 2;
        int yycenter1 = (int)(N) / 2;
        int xxcenter1 = (int)(M) / 2;

        /*what follows is code to compute the bounding box of the rotated objects
        * box, so that we don't waste time computing points which lie outside
        * the area covered by the output buffer
        */
        /*find the x and y extrema for the box */

        zlow = L1;
        zup = L2;
        ylow = N1;
        yup = N2;
        xlow = M1;
        xup = M2;

        int _xrange = zup - zlow;
        int _yrange = yup - ylow;
        int _zrange = xup - xlow;
        zhalf = zlow + _xrange / 2;
        yhalf = ylow + _yrange / 2;
        xhalf = xlow + _zrange / 2;

        int xmin = int.MaxValue, xmax = int.MinValue;
        int ymin = int.MaxValue, ymax = int.MinValue;
        int zmin = int.MaxValue, zmax = int.MinValue;

        for (int k1 = zlow; k1 < zup; k1 += Math.Max(_xrange - 1, 1))
            for (int k2 = ylow; k2 < yup; k2 += Math.Max(_yrange - 1, 1))
                for (int k3 = xlow; k3 < xup; k3 += Math.Max(_zrange - 1, 1))
                {
                    int x1 = (int)(k3 * ctheta + k2 * stheta + .5); // I
                    int y1 = (int)(-k3 * a11 + k2 * a12 + k1 * sphi + .5); // J
                    int z1 = (int)(k3 * a13 - k2 * a21 + k1 * cphi + .5); // K
                    xmin = Math.Min(x1, xmin); xmax = Math.Max(x1, xmax);
                    ymin = Math.Min(y1, ymin); ymax = Math.Max(y1, ymax);
                    zmin = Math.Min(z1, zmin); zmax = Math.Max(z1, zmax);
                }

        xxrange = xmax - xmin + 1;
        yyrange = ymax - ymin + 1;
        zzrange = zmax - zmin + 1;

        /*Center it */
        if (zzrange < N)
            zzlow = -zzrange / 2;
        else
        {
            zzlow = -yycenter1;
            zzrange = N;
        }

        if (xxrange < M)
            xxlow = -xxrange / 2;
        else
        {
            xxlow = -xxcenter1;
            xxrange = M;
        }

        yylow = -yyrange / 2;

        // Adjust bounding box to fit the output buffer to avoid writing beyond the
        // boundaries of the array 

        int tx, ty, tz, corte;

        tz = (int)(yycenter1 - Math.Floor((xhalf - zzcenter) * a13 - (yhalf - yycenter) * a21 + (zhalf - xxcenter) * cphi + .5));
        tx = (int)(xxcenter1 + Math.Floor((xhalf - zzcenter) * ctheta + (yhalf - yycenter) * stheta + .5));


        if ((ty = tz + zzrange / 2 - zzrange + 1) < 0) corte = -ty;
        else corte = 0;

        int i = 0;
        kkup = tz + zzrange / 2;
        if (kkup > N)
        {
            zzlow = zzlow + (kkup - N);
            i = kkup - N;
            kkup = N - 1;
        }
        else
        {
            i = 0;
            kkup--;
        }
        zzrange = zzrange - (corte + i);
        int thelow;
        lllow = thelow = tx - xxrange / 2;
        if (thelow < 0)
        {
            xxlow = xxlow - thelow;
            corte = -thelow;
            lllow = 0;
        }
        else corte = 0;

        if ((ty = tx - xxrange / 2 + xxrange) > M) i = ty - M;
        else i = 0;
        xxrange = xxrange - (corte + i);
    }

    public static void Projecao(ArrayList listaE, CFantoma fanE, Bitmap bmpS){
        #region Declaração de Variaveis e inicialização
            // Atribuições escalares e conversões - primera e segunda lista ///
            CLinha item00 = (CLinha)listaE[0];

            // PRIMEIRA LINHA
            int p4 = Convert.ToInt32(item00.STRS[1]);
            int p5 = Convert.ToInt32(item00.STRS[2]);
            int p6 = Convert.ToInt32(item00.STRS[3]);

            // SEGUNDA LINHA
            CLinha item1 = (CLinha)listaE[1];
            sizeint3D size = new sizeint3D(item1, 2, 3, 4);
            int p7 = p4 + (int)size.Colunas;
            int p8 = p5 + (int)size.Linhas;
            int p9 = p6 + (int)size.Fatias;
            int p10 = bmpS.Height;
            int p11 = bmpS.Width;

            // TERCEIRA LINHA
            CLinha item2 = (CLinha)listaE[2];
            float theta = (float)(Convert.ToInt32(item2.STRS[1]) * (Math.PI / 180)); // theta e phi -> deg-rad
            float phi = (float)(Convert.ToInt32(item2.STRS[2]) * (Math.PI / 180));

            // Atribuições novas
            float ctheta = (float)Math.Cos((float)theta); // trigonometria para 3 dimensões
            float stheta = (float)Math.Sin((float)theta);
            float cphi = (float)Math.Cos((float)phi);
            float sphi = (float)Math.Sin((float)phi);
            float a11 = stheta * cphi;
            float a12 = ctheta * cphi;
            float a13 = stheta * sphi;
            float a21 = ctheta * sphi;

            int xlow = 0, ylow = 0, zlow = 0,
                xup = 0, yup = 0, zup = 0,
                xhalf = 0, yhalf = 0, zhalf = 0,
                xxlow = 0, yylow = 0, zzlow = 0,
                xxrange = 0, yyrange = 0, zzrange = 0,
                kkup = 0, llow = 0;

            IniciaProjecaoMedia(fanE, p10, p11, p6, p5, p4, p9, p8, p7, theta, phi,
                ref xlow, ref ylow, ref zlow, ref xup, ref yup, ref zup, ref xhalf, ref yhalf, ref zhalf, // Valores de entrada
                ref xxlow, ref yylow, ref zzlow, ref xxrange, ref yyrange, ref zzrange, ref kkup, ref llow); // Valores gerados na função

            float[] vtI = new float[yyrange]; // Vetores auxiliares utilizados no loop principal
            float[] vtJ = new float[yyrange];
            for (int ii = 0; ii < yyrange; ii++){
                vtI[ii] = ii * a11;
                vtJ[ii] = ii * a12;
            }

            float vtoI = (float)(xhalf + zzlow * a13 + 0.5); // Variaveis...
            float vtoJ = (float)(yhalf - zzlow * a21 + 0.5);
            float vtoK = (float)(zhalf + zzlow * cphi + 0.5);

            float bat = xxlow * ctheta;
            float bar = xxlow * stheta;
            float bai = -yylow * a11;
            float baj = yylow * a12;
            float bak = yylow * sphi;
            int kk;
            #endregion
            #region Area back 

            for (int k_ = 0; k_ < p11; k_++){
                for (kk = 0; kk < (kkup - zzrange); kk++){
                    bmpS.SetPixel(k_, kk, Color.FromArgb(0, 0, 0));
                }

                kk = kkup + 1;
                for (; kk < p10; kk++){
                    bmpS.SetPixel(k_, kk, Color.FromArgb(0, 0, 0));
                }
            }

            kk = kkup - zzrange + 1;
            for (; kk <= kkup; kk++){
                int k_ = 0;
                for (; k_ < llow; k_++){
                    bmpS.SetPixel(k_, kk, Color.FromArgb(0, 0, 0));
                }

                k_ = llow + xxrange;
                for (; k_ < p11; k_++){
                    bmpS.SetPixel(k_, kk, Color.FromArgb(0, 0, 0));
                }
            }
            #endregion

            int k;          // While
            int tc = 0;     // While
            int s, u, t, v, w, h;
            float ptoI = vtoI;
            float ptoJ = vtoJ;
            float ptoK = vtoK;

            s = kkup;
            while (tc < zzrange){
                k = 0;
                float pI = ptoI + bat;
                float pJ = ptoJ + bar;
                u = llow;
                while (k < xxrange){
                    t = 0;
                    v = 0;
                    kk = 0; // I
                    float pto = pI + bai;
                    float pto1 = pJ + baj;
                    float pto2 = ptoK + bak;
                    while (kk < yyrange){
                        w = (int)pto2;
                        if (w >= zlow && w < zup)
                        {
                            h = (int)(pto1 + vtJ[kk]); // Add vetor J
                            if (h >= ylow && h < yup)
                            {
                                int e = (int)(pto - vtI[kk]); // Add vetor I
                                if (e >= xlow && e < xup)
                                {
                                    int t1 = (int)(fanE.VoxelAtual(w, h, e));
                                    t += fanE.Buf1D[t1];
                                    v++;
                                }
                            }
                        }
                        kk++; // inc I
                        pto2 += sphi;
                    }

                    if (v != 0)
                        h = (int)(t / (float)v + 0.5);
                    else
                        h = 0;
                    bmpS.SetPixel(u, s, Color.FromArgb(h, h, h));

                    k++;
                    pI += ctheta;
                    pJ += stheta;
                    u++;
                }
                tc++;
                ptoI += a13;
                ptoJ -= a21;
                ptoK += cphi;
                s--;
            }

            bmpS.RotateFlip(RotateFlipType.Rotate180FlipNone);
        }

    public static float InterpolacaoLinear(float x, PointF ptri, PointF ptrf) {
      float y = 0;
      try {
        if (ptrf.X == ptri.X)
          throw new Exception("Divisão por zero: xi = xf");
        y = (x - ptri.X) * (ptrf.Y - ptri.Y) / (ptrf.X - ptri.X) + ptri.Y;
      }
      catch (Exception e) { MessageBox.Show(e.Message); }
      return y;
    } //public static float InterpolacaoLinear(float x, PointF ptri, PointF ptrf)

    public static void InicializaTextComValueControles(Control.ControlCollection controlCollection) {
      NumericUpDown numericUpDown;
      for (int i = 0; i < controlCollection.Count; i++) {
        numericUpDown = controlCollection[i] as NumericUpDown;
        if (numericUpDown != null)
          controlCollection[i].Text = numericUpDown.Value.ToString();
      } // for (int i = 0; i < controlCollection.Count; i++)
    } //public static void InicializaTextComValueControles(Control.ControlCollection controlCollection)

    public static Point ptMinMax(Bitmap bmp) {
      int nct;
      Point ptMinimoMaximo = new Point(int.MaxValue, int.MinValue);
      for (int i = 0; i < bmp.Height; i++) for (int j = 0; j < bmp.Width; j++) {
          nct = Converte(bmp.GetPixel(j, i));
          ptMinimoMaximo.X = Math.Min(nct, ptMinimoMaximo.X);
          ptMinimoMaximo.Y = Math.Max(nct, ptMinimoMaximo.Y);
        } // for (int i = 0; i < bmp.Height; i++) for (int j = 0; j < bmp.Width; j++)
      return ptMinimoMaximo;
    } //public static Point ptMinMax(Bitmap bmp)

    public static Point ptMinMax(CFantoma fan) {
      int nct;
      Point ptMinimoMaximo = new Point(int.MaxValue, int.MinValue);
      for (uint i = 0; i < fan.NVoxels; i++) {
        nct = fan.Buf1D[i];
        ptMinimoMaximo.X = Math.Min(nct, ptMinimoMaximo.X);
        ptMinimoMaximo.Y = Math.Max(nct, ptMinimoMaximo.Y);
      } // for (uint i = 0; i < fan.NVoxels; i++)
      return ptMinimoMaximo;
    } //public static Point ptMinMax(CFantoma fan)

    public static Rectangle ptMinSize2D(int idFundo, Bitmap bmpE) {
      Rectangle retangulo = new Rectangle(int.MaxValue, int.MaxValue, 0, 0);
      int nct;
      for (int i = 0; i < bmpE.Height; i++) for (int j = 0; j < bmpE.Width; j++) {
          nct = Converte(bmpE.GetPixel(j, i));
          // Tudo o que não for fundo entra no retângulo
          if (nct != idFundo)
            retangulo = new Rectangle(new Point(Math.Min(retangulo.X, j), Math.Min(retangulo.Y, i)), new Size(Math.Max(retangulo.Width, j), Math.Max(retangulo.Height, i)));
        } // for (int i = 0; i < bmpE.Height; i++) for (int j = 0; j < bmpE.Width; j++)
      retangulo.Width -= retangulo.X - 1;
      retangulo.Height -= retangulo.Y - 1;
      return retangulo;
    } //public static Rectangle ptMinSize2D(int idFundo, Bitmap bmpE)

    public static paralelepipedo ptMinMax3D(int idFundo, CFantoma fan) {
      ptint3D ptMin = new ptint3D(int.MaxValue, int.MaxValue, int.MaxValue), ptMax = new ptint3D(0, 0, 0);
      for (int k = 0; k < fan.Fatias; k++) for (int i = 0; i < fan.Linhas; i++) for (int j = 0; j < fan.Colunas; j++)
            // Tudo o que não for fundo entra no paralelepípedo
            if (fan.Buf1D[fan.VoxelAtual(k, i, j)] != idFundo) {
              ptMin = new ptint3D(Math.Min(ptMin.X, j), Math.Min(ptMin.Y, i), Math.Min(ptMin.Z, k));
              ptMax = new ptint3D(Math.Max(ptMax.X, j), Math.Max(ptMax.Y, i), Math.Max(ptMax.Z, k));
            }
      return new paralelepipedo(ptMin, new sizeint3D(ptMax.X - ptMin.X + 1, ptMax.Y - ptMin.Y + 1, ptMax.Z - ptMin.Z + 1));
    } //public static paralelepipedo ptMinMax3D(int idFundo, CFantoma fan)

    public static Point ptMinMax(uint fatiaAtual, CFantoma fan) {
      int nct;
      Point ptMinimoMaximo = new Point(int.MaxValue, int.MinValue);
      for (uint i = 0; i < fan.Linhas; i++) for (uint j = 0; j < fan.Colunas; j++) {
          nct = fan.Buf1D[fan.VoxelAtual(fatiaAtual, i, j)];
          ptMinimoMaximo.X = Math.Min(nct, ptMinimoMaximo.X);
          ptMinimoMaximo.Y = Math.Max(nct, ptMinimoMaximo.Y);
        } // for (uint i = 0; i < fan.Linhas; i++) for (uint j = 0; j < fan.Colunas; j++)
      return ptMinimoMaximo;
    } //public static Point ptMinMax(uint fatiaAtual, CFantoma fan)

    public static PointF ptMinMax(float[] vt) {
      PointF ptrMinimoMaximo = new PointF(float.MaxValue, float.MinValue);
      for (int i = 0; i < vt.Length; i++) {
        ptrMinimoMaximo.X = Math.Min(vt[i], ptrMinimoMaximo.X);
        ptrMinimoMaximo.Y = Math.Max(vt[i], ptrMinimoMaximo.Y);
      } // for (int i = 0; i < vt.Length; i++)
      return ptrMinimoMaximo;
    } //public static PointF ptMinMax(float[] vt)

    public static PointF ptMinMax(float[,] mt) {
      PointF ptrMinimoMaximo = new PointF(float.MaxValue, float.MinValue);
      for (int i = 0; i < mt.GetLength(0); i++) for (int j = 0; j < mt.GetLength(1); j++) {
          ptrMinimoMaximo.X = Math.Min(mt[i, j], ptrMinimoMaximo.X);
          ptrMinimoMaximo.Y = Math.Max(mt[i, j], ptrMinimoMaximo.Y);
        } // for (int i = 0; i < mt.GetLength(0); i++) for (int j = 0; j < mt.GetLength(1); j++)
      return ptrMinimoMaximo;
    } //public static PointF ptMinMax(float[,] mt)

    public static PointF ptMinMax(double[,] mt) {
      double minimo = double.MaxValue;
      double maximo = double.MinValue;
      for (int i = 0; i < mt.GetLength(0); i++) for (int j = 0; j < mt.GetLength(1); j++) {
          minimo = Math.Min(mt[i, j], minimo);
          maximo = Math.Max(mt[i, j], maximo);
        } // for (int i = 0; i < mt.GetLength(0); i++) for (int j = 0; j < mt.GetLength(1); j++)
      return new PointF((float)minimo, (float)maximo);
    } //public static PointF ptMinMax(double[,] mt)

    public static PointF ptMinMax(float[,,] buf) {
      PointF ptrMinimoMaximo = new PointF(float.MaxValue, float.MinValue);
      for (int i = 0; i < buf.GetLength(0); i++) for (int j = 0; j < buf.GetLength(1); j++) for (int k = 0; k < buf.GetLength(2); k++) {
            ptrMinimoMaximo.X = Math.Min(buf[i, j, k], ptrMinimoMaximo.X);
            ptrMinimoMaximo.Y = Math.Max(buf[i, j, k], ptrMinimoMaximo.Y);
          } // for (int i = 0; i < buf.GetLength(0); i++) for (int j = 0; j < buf.GetLength(1); j++) for (int k = 0; k < buf.GetLength(2); k++)
      return ptrMinimoMaximo;
    } //public static PointF ptMinMax(float[,,] buf)

    public static Rectangle ptMinMaxID(Bitmap bmp, int ID) {
      Point ptMinimo = new Point(bmp.Width, bmp.Height);
      Size sizeMaximo = new Size(0, 0);
      int nct;
      for (int i = 0; i < bmp.Height; i++) for (int j = 0; j < bmp.Width; j++) {
          nct = Converte(bmp.GetPixel(j, i));
          if (nct == ID) {
            ptMinimo.X = Math.Min(j, ptMinimo.X);
            ptMinimo.Y = Math.Min(i, ptMinimo.Y);
            sizeMaximo.Width = Math.Max(j, sizeMaximo.Width);
            sizeMaximo.Height = Math.Max(i, sizeMaximo.Height);
          } // if (nct == ID)
        } // for (int i = 0; i < bmp.Height; i++) for (int j = 0; j < bmp.Width; j++)
      return new Rectangle(ptMinimo, sizeMaximo);
    } //public static Rectangle ptMinMaxID(Bitmap bmp, int ID)

    public static PointF ptrMaxXMaxY(PointF[] vtptr) {
      PointF ptrMaximo = new PointF(float.MinValue, float.MinValue);
      for (int i = 0; i < vtptr.Length; i++) {
        ptrMaximo.X = Math.Max(vtptr[i].X, ptrMaximo.X);
        ptrMaximo.Y = Math.Max(vtptr[i].Y, ptrMaximo.Y);
      } // for (int i = 0; i < vtptr.Length; i++)
      return ptrMaximo;
    } //public static PointF ptrMaxXMaxY(PointF[] vtptr)

    public static PointF ptrMaxXMaxY(PointF[,] mtptr) {
      PointF ptrMaximo = new PointF(float.MinValue, float.MinValue);
      for (int i = 0; i < mtptr.GetLength(0); i++) for (int j = 0; j < mtptr.GetLength(1); j++) {
          ptrMaximo.X = Math.Max(mtptr[i, j].X, ptrMaximo.X);
          ptrMaximo.Y = Math.Max(mtptr[i, j].Y, ptrMaximo.Y);
        } // for (int i = 0; i < mtptr.GetLength(0); i++) for (int j = 0; j < mtptr.GetLength(1); j++)
      return ptrMaximo;
    } //public static PointF ptrMaxXMaxY(PointF[,] mtptr)

    public static paralelepipedo ptMinMaxID(CFantoma fan, int ID) {
      paralelepipedo par = default(paralelepipedo);
      par.PTI3DLocalizacao = new ptint3D((int)fan.Colunas, (int)fan.Linhas, (int)fan.Fatias);
      int m;
      for (int k = 0; k < fan.Fatias; k++) for (int i = 0; i < fan.Linhas; i++) for (int j = 0; j < fan.Colunas; j++) {
            m = (int)fan.VoxelAtual(k, i, j);
            if (fan.Buf1D[m] == ID) {
              par.PTI3DLocalizacao = new ptint3D(Math.Min(j, par.PTI3DLocalizacao.X), Math.Min(i, par.PTI3DLocalizacao.Y), Math.Min(k, par.PTI3DLocalizacao.Z));
              par.SIZE3D = new sizeint3D(Math.Max((uint)j, par.SIZE3D.Colunas), Math.Max((uint)i, par.SIZE3D.Linhas), Math.Max((uint)k, par.SIZE3D.Fatias));
            } // if (fan.Buf1D[m] == ID)
          } // for (int k = 0; k < fan.Fatias; k++) for (int i = 0; i < fan.Linhas; i++) for (int j = 0; j < fan.Colunas; j++)
      return par;
    } //public static paralelepipedo ptMinMaxID(CFantoma fan, int ID)

    public static void Quantizacao(int nTonsCinza, Bitmap bmpE, Bitmap bmpS) {
      int i, l, j, nct;
      int nctQuantizado = 0;
      byte[] vtNiveis = new byte[nTonsCinza + 1];
      Point ptMinimoMaximo = ptMinMax(bmpE);
      for (i = 0; i <= nTonsCinza; i++) vtNiveis[i] = (byte)(i * 255 / nTonsCinza);
      for (i = 0; i < bmpS.Height; i++) for (j = 0; j < bmpS.Width; j++) {
          nct = Converte(bmpE.GetPixel(j, i));
          if (ptMinimoMaximo.X == ptMinimoMaximo.Y) { bmpS.SetPixel(j, i, bmpE.GetPixel(j, i)); continue; }
          // Normalização para o intervalo [0, 255]
          nct = 255 * (nct - ptMinimoMaximo.X) / (ptMinimoMaximo.Y - ptMinimoMaximo.X);
          for (l = 0; l < nTonsCinza; l++) if (nct >= vtNiveis[l] && (nct < vtNiveis[l + 1] || l == nTonsCinza - 1)) {
              if (l != 0 && l < nTonsCinza - 1) nctQuantizado = (vtNiveis[l] + vtNiveis[l + 1]) / 2;
              else if (l == 0) nctQuantizado = vtNiveis[l];
              else nctQuantizado = vtNiveis[l + 1];
              break;
            } // for (l = 0; l < nTonsCinza; l++)
          bmpS.SetPixel(j, i, Color.FromArgb(nctQuantizado, nctQuantizado, nctQuantizado));
        } // for (i = 0; i < bmpS.Height; i++) for (j = 0; j < bmpS.Width; j++)
    } //public static void Quantizacao(int nTonsCinza, Bitmap bmpE, Bitmap bmpS)
  } // public partial class CGerais
}
