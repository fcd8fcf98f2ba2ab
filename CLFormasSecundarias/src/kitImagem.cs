/*
 * Bundles what a drawing routine needs into one value: the exam images, the phantom's transverse
 * slices with their key points, the exam ID and name lists, and a fixed set of pens, brushes and a
 * font. The constructor stores the given lists by reference and builds new drawing objects for
 * each instance. Because this is a struct, copies of it still share those same lists and arrays.
 */
using System.Collections.Generic;
using System.Drawing;

using QualaLor;

namespace CLFormasSecundarias
{
  public struct kitImagem
  {
    public kitImagem(bool bLinguaPortuguesa, List<Bitmap> listaBitmapImagens, List<CFantoma> listaCFantomaFatiasTransversais, List<Point> listaPointChavesKFatiasTransversais, List<string> strsListaIdExNomeExInglesPortugues_STA, List<string> strsListaIdExNomeExInglesPortugues_SUP, List<string> strsListaDoArquivoNomesExames)
    {
      this.bLinguaPortuguesa = bLinguaPortuguesa;

      this.listaBitmapImagens = listaBitmapImagens;
      this.listaCFantomaFatiasTransversais = listaCFantomaFatiasTransversais;
      this.listaPointChavesKFatiasTransversais = listaPointChavesKFatiasTransversais;

      this.strsListaIdExNomeExInglesPortugues_STA = strsListaIdExNomeExInglesPortugues_STA;
      this.strsListaIdExNomeExInglesPortugues_SUP = strsListaIdExNomeExInglesPortugues_SUP;
      this.strsListaDoArquivoNomesExames = strsListaDoArquivoNomesExames;

      // The pen index picks the style. Indices 0 to 3 are green, blue, magenta and red at width 2.
      // Indices 4 to 6 are solid black at widths 1, 2 and 3. Indices 7 and 8 are dashed black at
      // widths 1 and 2.
      this.vtCanetas = new Pen[9];
      this.vtCanetas[0] = new Pen(Color.Green, 2);
      this.vtCanetas[1] = new Pen(Color.Blue, 2);
      this.vtCanetas[2] = new Pen(Color.Magenta, 2);
      this.vtCanetas[3] = new Pen(Color.Red, 2);
      this.vtCanetas[4] = new Pen(Color.Black, 1);
      this.vtCanetas[5] = new Pen(Color.Black, 2);
      this.vtCanetas[6] = new Pen(Color.Black, 3);
      this.vtCanetas[7] = new Pen(Color.Black, 1); this.vtCanetas[7].DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      this.vtCanetas[8] = new Pen(Color.Black, 2); this.vtCanetas[8].DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

      // Brushes 0 to 3 use the same colors as pens 0 to 3. Brush 4 is a gray fill built from
      // tomFundo, 5 is white and 6 is black.
      this.vtPinceis = new SolidBrush[7];
      this.vtPinceis[0] = new SolidBrush(Color.Green);
      this.vtPinceis[1] = new SolidBrush(Color.Blue);
      this.vtPinceis[2] = new SolidBrush(Color.Magenta);
      this.vtPinceis[3] = new SolidBrush(Color.Red);
      // tomFundo is read here, at construction. At 255 it gives (255,255,255), the same color as
      // brush 5. A value outside 0 to 255 makes Color.FromArgb throw.
      this.vtPinceis[4] = new SolidBrush(Color.FromArgb(tomFundo, tomFundo, tomFundo));
      this.vtPinceis[5] = new SolidBrush(Color.White);
      this.vtPinceis[6] = new SolidBrush(Color.Black);

      this.fonteBase = new System.Drawing.Font("Times New Roman", 10);

      // These three fields start null, so callers must assign them before anything reads them.
      this.strNomeVisual = null;
      this.pictureBoxGrafico = null;

      this.vtrDadosEntrada = null;
    }

    public bool bLinguaPortuguesa;

    public List<Bitmap> listaBitmapImagens; // Imagens do S(upino), T(ransversal) e A(xial)
    public List<CFantoma> listaCFantomaFatiasTransversais; // Fatias axiais ou transversais do fantoma
    public List<Point> listaPointChavesKFatiasTransversais; // trk -> fatia que marca os slices das projeções circulares do paciente

    public List<string> strsListaIdExNomeExInglesPortugues_STA; // Listagem dos id/nome dos exames da sessão: ID, Nome, Nome(EN), Nome(PT)
    public List<string> strsListaIdExNomeExInglesPortugues_SUP; // Listagem dos id/nome dos exames da sessão: ID, Nome, Nome(EN), Nome(PT)
    public List<string> strsListaDoArquivoNomesExames;

    public System.Drawing.Font fonteBase;
    public Pen[] vtCanetas;
    public SolidBrush[] vtPinceis;

    public System.Windows.Forms.PictureBox pictureBoxGrafico;
    public float[] vtrDadosEntrada;

    /// <summary>
    /// This value is static and shared by all instances. A change only affects kits constructed
    /// after it.
    /// </summary>
    public static int tomFundo = 255;

    public string strNomeVisual;
  }
}
