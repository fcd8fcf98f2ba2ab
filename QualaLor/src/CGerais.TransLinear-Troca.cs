/*
 * Applies point-wise grey-level transforms and value substitutions to 8-bit volumes (CFantoma) and
 * to bitmaps. The transforms are linear stretching to [0,255], a three-segment piecewise linear
 * map, log10 and power (gamma) curves, and several value-replacement routines. Whole-volume
 * variants walk Buf1D by flat index up to NVoxels. Slice variants first call Converte to load one
 * slice of the input into a Bitmap, read each pixel back as an int with Converte(Color), and write
 * to the output's Buf1D at VoxelAtual(slice, row, column). Input and output volumes are addressed
 * with the same indices, so they must have equal dimensions. Most routines catch exceptions and
 * show a MessageBox, which can leave the output partly written.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

namespace QualaLor {
  public partial class CGerais {
    /// <summary>
    /// Stretches grey levels so the minimum maps to 0 and the maximum to 255, using 255*(v-X)/(Y-X)
    /// in integer arithmetic, with X as the minimum and Y as the maximum. For example, with X=20,
    /// Y=220 and v=120, the result is 255*100/200 = 127 because the division truncates.
    /// </summary>
    public static void TransLinear(bool b3D, CFantoma fanE, CFantoma fanS) {

      try {
        uint a;
        
        if(b3D) {
          Point ptMin_Max = ptMinMax(fanE);
          /* Atencao!!!
           * TODAS as fatias sao usadas para calcular Min e Max!!!
           * */
          if(ptMin_Max.X != ptMin_Max.Y) {
            // The loop is bounded by fanS.NVoxels but reads fanE at the same index, so both
            // volumes need the same voxel count.
            for (a = 0; a < fanS.NVoxels; a++) 
              fanS.Buf1D[a] = (byte)(255 * (fanE.Buf1D[a] - ptMin_Max.X) / (ptMin_Max.Y - ptMin_Max.X));
          } else throw new DivideByZeroException("nctMin = nctMax, i.e., divisão por zero!!!");
        } else {
          //2D
          using (Bitmap bmpFatiaE = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas)) {
          int nctE;
          // Each slice is stretched with its own range, and the single bitmap is reused for every
          // slice. A flat slice throws, and because the catch sits outside this loop, the
          // remaining slices are skipped while earlier ones stay written.
          for(uint fatia=0; fatia < fanS.Fatias; fatia++) {
            Converte((int)fatia, fanE, bmpFatiaE);
            Point ptMin_Max = ptMinMax(bmpFatiaE); 
            /* Atencao!!!: somente a fatia atual eh usada para calcular Min e Max!!! */
            if(ptMin_Max.X != ptMin_Max.Y) {
              for(int i = 0; i < bmpFatiaE.Height; i++) {
                for(int j = 0; j < bmpFatiaE.Width; j++) {
                  nctE = Converte(bmpFatiaE.GetPixel(j, i));
                  a = fanS.VoxelAtual((int)fatia, i, j);
                  fanS.Buf1D[a] = (byte)(255 * (nctE - ptMin_Max.X) / (ptMin_Max.Y - ptMin_Max.X));
                }
              }
            } else throw new ArgumentException(String.Format("nctMin = nctMax na fatia {0}", fatia + 1));
          }
          }
        }
      } catch(Exception e) {
        // Reports both the 3D DivideByZeroException and the per-slice ArgumentException. Voxels
        // already written are kept.
        MessageBox.Show(e.Message);
      }
    }

    /*TRANSMAIS LINEAR 2D*/
    public static void TransLinear(Form forma, uint fatiaAtual, CFantoma fanE, CFantoma fanS) {
      // The progress caption shows the slice number counted from 1.
      forma.Text = String.Format("Obtendo a {0}a imagem expandida linearmente...", (fatiaAtual + 1).ToString());
      try {
        using (Bitmap bfE = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas)) {
        Converte((int)fatiaAtual, fanE, bfE);

        Point ptMin_Max = ptMinMax(bfE); 
        /* Atencao!!!: somente a fatia atual eh usada para calcular Min e Max!!! */
        if(ptMin_Max.X != ptMin_Max.Y) {
          int idE, nctE;
          for(int i = 0; i < bfE.Height; i++) {
            for(int j = 0; j < bfE.Width; j++) {
              nctE = Converte(bfE.GetPixel(j, i));
              idE = (int)fanS.VoxelAtual((int)fatiaAtual, i, j);
              fanS.Buf1D[idE] = (byte)(255 * (nctE - ptMin_Max.X) / (ptMin_Max.Y - ptMin_Max.X));
            }
          }
        } else throw new ArgumentException(String.Format("nctMin = nctMax na fatia {0}", (fatiaAtual + 1).ToString()));
        }
      } catch(Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TRANSMAIS 3 FUNCOES LINEARES 3D*/
    public static void Trans3FLinear(PointF[] vtptr2dLimites, CFantoma fanE, CFantoma fanS) {

      PointF ptr2d0;
      PointF ptr2d1 = vtptr2dLimites[0];
      PointF ptr2d2 = vtptr2dLimites[1];
      try {
        float x, y;
        for(uint a = 0; a < fanS.NVoxels; a++) {
          x = Convert.ToSingle(fanE.Buf1D[a]);
          if(x < ptr2d1.X) {
            ptr2d0 = new PointF(0, 0);
            y = CoefAngular(ptr2d0, ptr2d1) * x + CoefLinear(ptr2d0, ptr2d1);
          } else if(x >= ptr2d1.X && x < ptr2d2.X) {
            y = CoefAngular(ptr2d1, ptr2d2) * x + CoefLinear(ptr2d1, ptr2d2);
          } else {//x>=ptr2d2.X
            ptr2d0 = new PointF(255, 255);
            y = CoefAngular(ptr2d0, ptr2d2) * x + CoefLinear(ptr2d0, ptr2d2);
          }
          // Convert.ToByte rounds to the nearest integer and throws OverflowException outside
          // 0..255. The catch then ends the loop, leaving the later voxels unwritten.
          fanS.Buf1D[a] = Convert.ToByte(y);
        }
      } catch(Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TRANSMAIS LINEAR 3D*/
    public static void TransLinear(RectangleF retr, CFantoma fanE, CFantoma fanS) {
      PointF ptr2d0; //pt(0,0)
      PointF ptr2d1 = new PointF(retr.X, retr.Y);
      PointF ptr2d2 = new PointF(retr.Width, retr.Height);
      try {
        float x, y;
        for(uint a = 0; a < fanS.NVoxels; a++) {
          x = Convert.ToSingle(fanE.Buf1D[a]);
          if(x < ptr2d1.X) {
            ptr2d0 = new PointF(0, 0);
            y = CoefAngular(ptr2d0, ptr2d1) * x + CoefLinear(ptr2d0, ptr2d1);
          } else if(x >= ptr2d1.X && x < ptr2d2.X) {
            y = CoefAngular(ptr2d1, ptr2d2) * x + CoefLinear(ptr2d1, ptr2d2);
          } else {//x>=ptr2d2.X
            ptr2d0 = new PointF(255, 255);
            y = CoefAngular(ptr2d0, ptr2d2) * x + CoefLinear(ptr2d0, ptr2d2);
          }
          fanS.Buf1D[a] = Convert.ToByte(y);
        }
      } catch(Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TRANSMAIS LINEAR 2D*/
    public static void TransLinear(Form forma, RectangleF retr, uint fatiaAtual, CFantoma fanE, CFantoma fanS) {
      forma.Text = String.Format("Obtendo a {0}a imagem transformada por 3 funções lineares...", (fatiaAtual + 1).ToString());

      PointF ptr0; //pt(0,0)
      PointF ptr1 = new PointF(retr.X, retr.Y);
      PointF ptr2 = new PointF(retr.Width, retr.Height);

      try {
        using (Bitmap bmpE = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas)) {
        Converte((int)fatiaAtual, fanE, bmpE);
        float x, y;
        uint idS;
        for(int i = 0; i < bmpE.Height; i++) {
          for(int j = 0; j < bmpE.Width; j++) {
            x = Convert.ToSingle(Converte(bmpE.GetPixel(j, i)));
            if(x < ptr1.X) {
              ptr0 = new PointF(0, 0);
              y = CoefAngular(ptr0, ptr1) * x + CoefLinear(ptr0, ptr1);
            } else if(x >= ptr1.X && x < ptr2.X) {
              y = CoefAngular(ptr1, ptr2) * x + CoefLinear(ptr1, ptr2);
            } else {//x>=ptr2.X
              ptr0 = new PointF(255, 255);
              y = CoefAngular(ptr0, ptr2) * x + CoefLinear(ptr0, ptr2);
            }
            idS = fanS.VoxelAtual((int)fatiaAtual, i, j);
            fanS.Buf1D[idS] = Convert.ToByte(y);
          }
        }
        }
      } catch(Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TRANSLOG10 2D*/
    public static void TransLog10(float c, Bitmap bmpE, Bitmap bmpS) {
      int nctE;

      for(int i = 0; i < bmpS.Height; i++) {
        for(int j = 0; j < bmpS.Width; j++) {
          nctE = Converte(bmpE.GetPixel(j, i));
          nctE = Convert.ToInt32(c * Math.Log10(1 + nctE));
          bmpS.SetPixel(j, i, Color.FromArgb(nctE, nctE, nctE));
        }
      }
    }

    /*TRANSLOG10 3D*/
    public static void TransLog10(float c, CFantoma fanE, CFantoma fanS) {
      int nctE;
      // Log results are kept as floats, and Converte(float[], CFantoma) is left to turn them into
      // fanS's bytes.
      float[] fltImgS = new float[fanS.NVoxels];

      for(uint id = 0; id < fanS.NVoxels; id++) {
        nctE = fanE.Buf1D[id];
        fltImgS[id] = Convert.ToSingle(c * Math.Log10(1 + nctE));
      }

      Converte(fltImgS, fanS);
    }

    /*TRANSLOG10 2D*/
    public static void TransLog10(float c, uint fatiaAtual, CFantoma fanE, CFantoma fanS) {
      using (Bitmap bfE = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas)) {
      Converte((int)fatiaAtual, fanE, bfE);

      int id, nctE;
      for (int i = 0; i < bfE.Height; i++) {
        for (int j = 0; j < bfE.Width; j++) {
          nctE = Converte(bfE.GetPixel(j, i));
          id = (int)fanS.VoxelAtual((int)fatiaAtual, i, j);
          fanS.Buf1D[id] = Convert.ToByte(c * Math.Log10(1 + nctE));
        }
      }
      }
    }

    /*TRANSPOT 2D*/
    public static void TransPotencial(Bitmap bmpE, Bitmap bmpS, float c, float gama) { //Gost: Cap. 3, Sec. 3.2.2 "Potencial, Potência ou Lei de Gama"
      int nctE;
      float[,] fltImgS = new float[bmpS.Height, bmpS.Width];

      try {
        for(int i = 0; i < bmpS.Height; i++) {
          for(int j = 0; j < bmpS.Width; j++) {
            nctE = Converte(bmpE.GetPixel(j, i));
            fltImgS[i, j] = Convert.ToSingle(c * Math.Pow((double)nctE, (double)gama));
          }
        }
        TransLinear(fltImgS, bmpS); // Expande a imagem resultando em valores no intervalo [0,255].
      } catch(Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TRANSPOT 3D*/
    public static void TransPotencial(SizeF sizerCGAMA, CFantoma fanE, CFantoma fanS) { //Gost: Cap. 3, Sec. 3.2.2 "Potencial, Potência ou Lei de Gama"
      float[] fltImgS = new float[fanS.NVoxels];
      try {
        for (uint id = 0; id < fanS.NVoxels; id++)
          fltImgS[id] = (float)(sizerCGAMA.Width * Math.Pow((double)fanE.Buf1D[id], (double)sizerCGAMA.Height));
        
        Converte(fltImgS, fanS);
      } catch (Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TRANSPOT 2D*/

    /*
     * - Se todos os elementos da imagem fltImgS forem iguais zero, nao faz nada!!!
     * 
     * Tive problema num mapa que surgiu durante a filtragem passa-alta! Ele ficou todo zero. neste caso,
     * ocorre a divisao por zero que nao pode acontecer!!!
     * */
    public static void TransPotencial(Form forma, uint fatiaAtual, SizeF sizerCGAMA, CFantoma fanE, CFantoma fanS) { //Gost: Cap. 3, Sec. 3.2.2 "Potencial, Potência ou Lei de Gama"
      int nctE;
      uint idE;//id de entrada do fantoma
      // The float slice is sized from fanS while the loops run over fanE's rows and columns, so
      // the two volumes must match.
      float[,] fltImgS = new float[fanS.Linhas, fanS.Colunas];
      forma.Text = String.Format("Obtendo a {0}a fatia transformada pela potencial...", (fatiaAtual + 1).ToString());
      
      bool bNaoZero;
      
      try {
        bNaoZero = false;
        for(uint i = 0; i < fanE.Linhas; i++) {
          for(uint j = 0; j < fanE.Colunas; j++) {
            idE = fanE.VoxelAtual(fatiaAtual, i, j);
            nctE = fanE.Buf1D[idE];
            fltImgS[i, j] = Convert.ToSingle(sizerCGAMA.Width * Math.Pow((double)nctE, (double)sizerCGAMA.Height));
            // Records whether any value in the slice is non-zero. With gamma > 0, a zero input
            // stays zero, so an all-zero slice yields an all-zero result.
            if(fltImgS[i,j] != 0)
              bNaoZero = true;
          }
        }
        // When every value is zero, the stretch is skipped and fanS's slice is left exactly as it
        // was, avoiding the zero range noted above.
        if(bNaoZero) {
          //Expande as imagens resultando em valores no intervalo [0,255].
          TransLinear(fatiaAtual, fltImgS, fanS); 
        }
      } catch(Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TROCA*/
    public static void Troca(sizeint3D sizeMinMaxIdTroca, Bitmap bmp) { //[2]-[4]
      try {
        int[] idTroca = new int[sizeMinMaxIdTroca.Linhas - sizeMinMaxIdTroca.Colunas + 1];
        int i;
        for (i = 0; i < idTroca.Length; i++) idTroca[i] = (int)(sizeMinMaxIdTroca.Colunas + i);
        
        int nctE;
        for(i = 0; i < bmp.Height; i++) {
          for(int j = 0; j < bmp.Width; j++) {
            nctE = Converte(bmp.GetPixel(j, i));
            for(int k = 0; k < idTroca.Length; k++) {
              if(idTroca[k] == nctE) {
                nctE = (int)sizeMinMaxIdTroca.Fatias;
                bmp.SetPixel(j, i, Color.FromArgb(nctE, nctE, nctE));
                break;
              }
            }
          }
        }
      } catch(Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TROCA*/
    public static void Troca(sizeint3D sizeMinMaxIdTroca, CFantoma fan) { //[2]-[4]
      try {
        int[] idTroca = new int[sizeMinMaxIdTroca.Linhas - sizeMinMaxIdTroca.Colunas + 1];
        for (uint i = 0; i < idTroca.Length; i++) idTroca[i] = (int)(sizeMinMaxIdTroca.Colunas + i);
        
        for (uint i = 0; i < fan.NVoxels; i++) {
          uint nctE = fan.Buf1D[i];
          for(int k = 0; k < idTroca.Length; k++) {
            if(idTroca[k] == nctE) {
              fan.Buf1D[i] = (byte)sizeMinMaxIdTroca.Fatias;
              break;
            }
          }
        }
      } catch(Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TROCA*/
    public static void Troca(Size sizeViz, CFantoma fan) { //[2]-[4]
      for (uint i = 0; i < fan.NVoxels; i++) 
        if (fan.Buf1D[i] == sizeViz.Width) fan.Buf1D[i] = (byte)sizeViz.Height;
    }

    /*TROCA*/
    public static void Troca(int valorButtonRadio, Size sizeViz, CFantoma fan) {
      if(valorButtonRadio == 1) {
        Point[] vtptiMinMax = CFantoma.ContaVoxels(false, 0, fan);
        bool bBool1 = vtptiMinMax[0].Y > vtptiMinMax[1].Y;
        bool bBool2;
        uint idE;
        for (int k = 1; k < fan.Fatias; k++) {
          vtptiMinMax = CFantoma.ContaVoxels(false, k, fan);
          bBool2 = vtptiMinMax[0].Y > vtptiMinMax[1].Y;

          if(bBool1 != bBool2) {
            for(int i = 0; i < fan.Linhas; i++) {
              for(int j = 0; j < fan.Colunas; j++) {
                idE = fan.VoxelAtual(k, i, j);
                if(fan.Buf1D[idE] == vtptiMinMax[0].X)
                  fan.Buf1D[idE] = (byte)vtptiMinMax[1].X;
                else
                  fan.Buf1D[idE] = (byte)vtptiMinMax[0].X;
              }
            }
          }
        }
      }
    }

    /*TROCA*/
    /*[1]-[3] */
    public static void Troca(ArrayList lista, CFantoma fan) {

      /*Bloco de leitura do arquivo de texto com extensão *.sst:*/
      CLinha cl = (CLinha)lista[0];
      // Field 0 of each row is skipped. Row 0 holds the input and output codes, row 1 the box
      // position, and row 2 the box size. Parse errors from Convert are not caught and propagate
      // to the caller.
      byte bCodigoEntrada = Convert.ToByte(cl.STRS[1]);
      byte bCodigoSaida = Convert.ToByte(cl.STRS[2]);
      cl = (CLinha)lista[1];
      ptint3D pti3dPosicao = new ptint3D(Convert.ToInt32(cl.STRS[1]), Convert.ToInt32(cl.STRS[2]), Convert.ToInt32(cl.STRS[3]));
      cl = (CLinha)lista[2];
      sizeint3D si3dTamanho = new sizeint3D(Convert.ToInt32(cl.STRS[1]), Convert.ToInt32(cl.STRS[2]), Convert.ToInt32(cl.STRS[3]));
      
      /*Bloco do PROCESSAMENTO:*/
      uint idE;
      // A voxel is replaced only if it lies in the half-open box starting at pti3dPosicao and
      // extending si3dTamanho along each axis, and also equals bCodigoEntrada.
      for(int k = 0; k < fan.Fatias; k++) {
        for(int i = 0; i < fan.Linhas; i++) {
          for(int j = 0; j < fan.Colunas; j++) {
            idE = fan.VoxelAtual(k, i, j);
            if(k >= pti3dPosicao.Z && k < (pti3dPosicao.Z + si3dTamanho.Fatias) &&
              i >= pti3dPosicao.Y && i < (pti3dPosicao.Y + si3dTamanho.Linhas) &&
              j >= pti3dPosicao.X && j < (pti3dPosicao.X + si3dTamanho.Colunas) &&
              fan.Buf1D[idE] == bCodigoEntrada)
              fan.Buf1D[idE] = bCodigoSaida;
          }
        }
      }
    }

    /*TROCA 2D*/
    public static void Troca(Form forma, uint fatiaAtual, Size sizeViz, CFantoma fanE, CFantoma fanS) { //[2]-[4]
      // Copies slice fatiaAtual from fanE to fanS and replaces the value sizeViz.Width with
      // sizeViz.Height. The same index addresses both buffers.
      forma.Text = String.Format("Obtendo a {0}a imagem...", (fatiaAtual + 1).ToString()); 
      uint idS;
      for(uint i = 0; i < fanS.Linhas; i++) {
        for(uint j = 0; j < fanS.Colunas; j++) {
          idS = fanS.VoxelAtual(fatiaAtual, i, j);
          fanS.Buf1D[idS] = fanE.Buf1D[idS];
          if (fanE.Buf1D[idS] == sizeViz.Width)
            fanS.Buf1D[idS] = (byte)sizeViz.Height;
        }
      }
    }

    /*TROCA*/
    public static void Troca(vtPoint vtpti, Bitmap bmp) { //[5]
      try {
        int nctE;
        for(int i = 0; i < bmp.Height; i++) {
          for(int j = 0; j < bmp.Width; j++) {
            nctE = Converte(bmp.GetPixel(j, i));
            for(int k = 0; k < vtpti.VTPTI2D.Length; k++) {
              if(vtpti.VTPTI2D[k].X == nctE) {
                nctE = vtpti.VTPTI2D[k].Y;
                bmp.SetPixel(j, i, Color.FromArgb(nctE, nctE, nctE));
                break;
              }
            }
          }
        }
      } catch(Exception e) {
        MessageBox.Show(e.Message);
      }
    }

    /*TROCA*/
    public static void Troca(vtPoint vtpti, CFantoma fan) { //[5]
      for (uint k = 0; k < fan.NVoxels; k++) {
        for(int i = 0; i < vtpti.VTPTI2D.Length; i++) {
          if(vtpti.VTPTI2D[i].X == fan.Buf1D[k]) {
            fan.Buf1D[k] = (byte)vtpti.VTPTI2D[i].Y;
            break;
          }
        }
      }
    }

    /*TROCA*/
    public static void Troca(Form forma, uint fatiaAtual, vtptreal2D vtptr, CFantoma fanE, CFantoma fanS) { //[6]
      forma.Text = String.Format("Obtendo a {0}a imagem...", (fatiaAtual + 1).ToString());
      uint idE;
      for(uint i = 0; i < fanS.Linhas; i++) {
        for(uint j = 0; j < fanS.Colunas; j++) {
          idE = fanS.VoxelAtual(fatiaAtual, i, j);
          fanS.Buf1D[idE] = fanE.Buf1D[idE];
          for(int k = 0; k < vtptr.VTPTR2D.Length; k++) {
            if((int)vtptr.VTPTR2D[k].X == fanE.Buf1D[idE]) {
              fanS.Buf1D[idE] = (byte)vtptr.VTPTR2D[k].Y;
              break;
            }
          }
        }
      }
    }

    /*TROCA*/
    public static ArrayList Troca(ArrayList listaE, int nColunas, char simboloE, char simboloS) {
      // Builds a new list of CLinha in which each of the first nColunas fields has simboloE
      // replaced by simboloS. The new list takes its capacity from listaE.Capacity.
      ArrayList listaS = new ArrayList(listaE.Capacity);
      CLinha cl;
      string[] strsS = new string[nColunas];
      for(int i = 0; i < listaE.Count; i++) {
        cl = (CLinha)listaE[i];
        for(int j = 0; j < nColunas; j++) {
          try {
            strsS[j] = cl.STRS[j].Replace(simboloE, simboloS);
          } catch(Exception) {
            // A field that cannot be read, such as an index past the row's end or a null string,
            // becomes an empty string instead of aborting the conversion.
            strsS[j] = "";
          }
        }
        listaS.Add(new CLinha(strsS));
      }
      return listaS;
    }
  }
}
