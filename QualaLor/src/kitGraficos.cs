/*
 * Bundles what one chart drawing needs: pens, brushes, a bitmap and Graphics slot, layout
 * rectangles, scaling values, titles and the point sets to plot. Most constructors load one kind
 * of input into the point sets by copying or converting it, then build vtptstr from the main
 * points with vtptstr2D.Converte. Every constructor assigns all fields and then calls
 * CriaElementosGraficos to fill the pen and brush arrays, except when the bool constructor
 * receives false. As a struct whose members are largely references, a copy of a kitGraficos shares
 * its pens, brushes, bitmap and mtr array with the original.
 */
using System;
using System.Drawing;

namespace QualaLor
{
    public struct kitGraficos
    {
        /// <summary>
        /// Every constructor leaves this null, including the one that receives a bitmap.
        /// </summary>
        public System.Drawing.Graphics gr;
        /// <summary>
        /// Sized from nCanetas. Its elements stay null until CriaElementosGraficos runs, which
        /// happens in every constructor except when the bool constructor gets false.
        /// </summary>
        public Pen[] vtCanetas;
        /// <summary>
        /// Sized from nPinceis, one slot for each brush that CriaElementosGraficos creates.
        /// </summary>
        public SolidBrush[] vtPinceis;
        /// <summary>
        /// Only the Bitmap constructor sets this. It stores the caller's bitmap object itself
        /// rather than a copy, so drawing into it alters the caller's image.
        /// </summary>
        public Bitmap bmp;

        /// <summary>
        /// Both points start at (0, 0) in every constructor.
        /// </summary>
        public Point pti2dNRotulosSecudarios;
        public Point pti2dNCasasDecimais;

        public PointF ptrCoefs;

        /// <summary>
        /// Null in every constructor except the float[,] one, which stores a copy of its input
        /// matrix here.
        /// </summary>
        public float[,] mtr;// obtido através de MatrizTransformacao()

        //***************************************** sizers ******************************************************
        public SizeF sizerdxy;
        /// <summary>
        /// Starts as an empty SizeF in every constructor; nothing in this struct computes it.
        /// </summary>
        public SizeF sizerConverteMundoParaPixel;

        //****************************************** retangulos ***********************************
        public Rectangle retGraphics;// pixel
        /// <summary>
        /// Starts empty in every constructor, like the pixel rectangles around it.
        /// </summary>
        public RectangleF retrMundo;
        public Rectangle retPlot;

        // string utilizada apenas quando houver necessidade de nomear o grafico e/ou nomear os eixos - etiqueta
        public string tituloGraf, tituloX, tituloY, strTipo;

        //cor do fundo do gráfico
        public Color corFundo;

        public Font fonteBase;

        //***************************************** estruturas de dados *******************************************
        public vtptreal2D vtptr; // 60000 pontos no máximo / restrição do GDI+
        public vtptreal2D vtptrSuplementar;// Serve para plotar outro conjuntos de pontos(será visto APENAS como pontos) no mesmo eixo, POREM, sua escala é COMPLETAMETNE INDEPENDENTE. Util em gráficos de contorno, por exemplo, para marcar máximos/mínimos
        /// <summary>
        /// Derived from vtptr by vtptstr2D.Converte in the constructors that load line points; the
        /// others leave it at its default.
        /// </summary>
        public vtptstr2D vtptstr;
        /// <summary>
        /// Filled only by the mtptreal2D constructor; the others leave it at its default.
        /// </summary>
        public mtptreal2D mtptr2d;


        /// <summary>
        /// With false, the pen and brush arrays are allocated but left full of nulls, and the point
        /// sets stay at their defaults.
        /// </summary>
        public kitGraficos(bool bCriarCanetasPinceis)
        {
            gr = null;
            // Every field gets a value before the call to CriaElementosGraficos, because a struct
            // constructor must have all fields assigned before it uses this.
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = null;
            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            mtr = null;
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            // Each constructor creates its own Font object, so two kits share a font only when one
            // is a copy of the other.
            fonteBase = new Font("Times new Roman", 10);


            vtptr = new vtptreal2D(); // 60000 pontos no máximo / restrição do GDI+
            vtptrSuplementar = new vtptreal2D();
            vtptstr = new vtptstr2D();
            mtptr2d = new mtptreal2D();


            if (bCriarCanetasPinceis == true)
                CriaElementosGraficos();
        }// construtor

        public kitGraficos(Bitmap bmpImpressao)
        {// Cria uma estrura kitGraficos APARTIR de um Bitmap(ja existente ), criando os elementos graficos

            gr = null;
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = bmpImpressao;

            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            mtr = null;
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            fonteBase = new Font("Times new Roman", 10);


            vtptr = new vtptreal2D(); // 60000 pontos no máximo / restrição do GDI+
            vtptrSuplementar = new vtptreal2D();
            vtptstr = new vtptstr2D();
            mtptr2d = new mtptreal2D();


            // Unlike the bool constructor, this one always creates the pens and brushes, yet gr
            // stays null even though a bitmap is present.
            CriaElementosGraficos();


        }// construtor

        public kitGraficos(PointF[] vt)
        {// cria uma estrutura kitGraficos a partir de um vetor PointF[];
            gr = null;
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = null;

            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            mtr = null;
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            fonteBase = new Font("Times new Roman", 10);


            // vtptr is built with vt.Length and the points are copied into its VTPTR2D. Later
            // changes to the caller's array are not seen here.
            vtptr = new vtptreal2D(vt.Length); // 60000 pontos no máximo / restrição do GDI+
            Array.Copy(vt, vtptr.VTPTR2D, vt.Length);
            vtptrSuplementar = new vtptreal2D();
            // The text form is produced from the points just copied, not read from vt.
            vtptstr = vtptstr2D.Converte(vtptr.VTPTR2D);
            mtptr2d = new mtptreal2D();


            CriaElementosGraficos();

        }// construtor

        public kitGraficos(vtptreal2D vt)
        {
            gr = null;
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = null;

            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            mtr = null;
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            fonteBase = new Font("Times new Roman", 10);


            // Only the argument's VTPTR2D array is copied, into a new vtptreal2D of the same
            // length, so later edits to vt's points do not reach this kit.
            vtptr = new vtptreal2D(vt.VTPTR2D.Length); // 60000 pontos no máximo / restrição do GDI+
            Array.Copy(vt.VTPTR2D, vtptr.VTPTR2D, vt.VTPTR2D.Length);
            vtptrSuplementar = new vtptreal2D();
            vtptstr = vtptstr2D.Converte(vtptr.VTPTR2D);
            mtptr2d = new mtptreal2D();


            CriaElementosGraficos();

        }//construtor

        public kitGraficos(vtptreal2D vt, vtptreal2D vtSuplementar)
        {
            gr = null;
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = null;

            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            mtr = null;
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            fonteBase = new Font("Times new Roman", 10);


            vtptr = new vtptreal2D(vt.VTPTR2D.Length); // 60000 pontos no máximo / restrição do GDI+
            Array.Copy(vt.VTPTR2D, vtptr.VTPTR2D, vt.VTPTR2D.Length);
            // The supplementary set is copied the same way, but vtptstr below is built from the
            // main set only.
            vtptrSuplementar = new vtptreal2D(vtSuplementar.VTPTR2D.Length); // 60000 pontos no máximo / restrição do GDI+
            Array.Copy(vtSuplementar.VTPTR2D, vtptrSuplementar.VTPTR2D, vtSuplementar.VTPTR2D.Length);

            vtptstr = vtptstr2D.Converte(vtptr.VTPTR2D);
            mtptr2d = new mtptreal2D();


            CriaElementosGraficos();

        }// construtor

        public kitGraficos(System.Collections.ArrayList lista)
        {// Cria um estrutura de dados que permite apenas a plotagem grafica dos seus elementos. Cada CLinha da lista deve ser composto de 2 STRS (X e Y), pois serão utilizados como coordenadas, pontualmente.(Por exemplo 2 elementos dos conjunto de dados, lidos de uma arquivo com CKitArquivos.Leitura(nLinhaInicial, strPath) 
            gr = null;
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = null;

            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            mtr = null;
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            fonteBase = new Font("Times new Roman", 10);


            // Holds one point per list entry. Nothing here catches errors: an element that is not
            // a CLinha throws at the cast, and a value Convert.ToSingle cannot read throws as
            // well.
            vtptr = new vtptreal2D(lista.Count); // 60000 pontos no máximo / restrição do GDI+

            CLinha linha;

            for (int i = 0; i < lista.Count; i++)
            {
                linha = (CLinha)lista[i];
                // X comes from the first column and Y from the second; any further columns in the
                // line are ignored.
                vtptr.VTPTR2D[i] = new PointF(Convert.ToSingle(linha.STRS[0]), Convert.ToSingle(linha.STRS[1]));

            }


            vtptrSuplementar = new vtptreal2D();
            vtptstr = vtptstr2D.Converte(vtptr.VTPTR2D);
            mtptr2d = new mtptreal2D();


            CriaElementosGraficos();

        }//ArrayList

        public kitGraficos(System.Collections.ArrayList lista, int nColunaX1, int nColunaY1)
        {// Cria um estrutura de dados que permite apenas a plotagem grafica dos seus elementos. Cada CLinha da lista deve ser composto de 2 STRS (X e Y), pois serão utilizados como coordenadas, pontualmente.(Por exemplo 2 elementos dos conjunto de dados, lidos de uma arquivo com CKitArquivos.Leitura(nLinhaInicial, strPath) 
            gr = null;
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = null;

            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            mtr = null;
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            fonteBase = new Font("Times new Roman", 10);


            vtptr = new vtptreal2D(lista.Count); // 60000 pontos no máximo / restrição do GDI+

            CLinha linha;
            for (int i = 0; i < lista.Count; i++)
            {
                linha = (CLinha)lista[i];
                // Column numbers are 1-based, so nColunaX1 = 2 and nColunaY1 = 3 read STRS[1] and
                // STRS[2]; a column number of 0 would ask for index -1.
                vtptr.VTPTR2D[i] = new PointF(Convert.ToSingle(linha.STRS[nColunaX1 - 1]), Convert.ToSingle(linha.STRS[nColunaY1 - 1]));

            }


            vtptrSuplementar = new vtptreal2D();
            vtptstr = vtptstr2D.Converte(vtptr.VTPTR2D);
            mtptr2d = new mtptreal2D();

            CriaElementosGraficos();

        }//ArrayList

        public kitGraficos(float[] v)
        {
            gr = null;
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = null;

            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            mtr = null;
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            fonteBase = new Font("Times new Roman", 10);


            vtptr = new vtptreal2D(v.Length); // 60000 pontos no máximo / restrição do GDI+
            for (int i = 0; i < v.Length; i++)
                vtptr.VTPTR2D[i] = new PointF(i, v[i]);
            vtptrSuplementar = new vtptreal2D();
            vtptstr = vtptstr2D.Converte(vtptr.VTPTR2D);
            mtptr2d = new mtptreal2D();


            CriaElementosGraficos();
        }// construtor

        public kitGraficos(float[,] m)// m[n][2]
        {
            gr = null;
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = null;

            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            // The whole input matrix is kept in mtr as a copy, including any columns beyond the
            // first two that the points below ignore.
            mtr = new float[m.GetLength(0), m.GetLength(1)];
            Array.Copy(m, mtr, m.Length);
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            fonteBase = new Font("Times new Roman", 10);


            // Builds one point per row, with X from column 0 and Y from column 1, so row {2, 5}
            // becomes (2, 5). A matrix with fewer than two columns throws IndexOutOfRangeException
            // in the loop.
            vtptr = new vtptreal2D(m.GetLength(0));
            for (int i = 0; i < vtptr.VTPTR2D.Length; i++)
            {
                vtptr.VTPTR2D[i].X = m[i, 0];
                vtptr.VTPTR2D[i].Y = m[i, 1];

            }

            vtptrSuplementar = new vtptreal2D();
            vtptstr = vtptstr2D.Converte(vtptr.VTPTR2D);
            mtptr2d = new mtptreal2D();


            CriaElementosGraficos();
        }// construtor

        public kitGraficos(mtptreal2D mtptr2dE)
        {
            gr = null;
            this.vtCanetas = new Pen[nCanetas];
            this.vtPinceis = new SolidBrush[nPinceis];
            bmp = null;

            pti2dNRotulosSecudarios = new Point();
            pti2dNCasasDecimais = new Point();
            ptrCoefs = new PointF();
            mtr = null;
            sizerdxy = new SizeF();
            sizerConverteMundoParaPixel = new SizeF();
            retGraphics = new Rectangle(); // pixel
            retrMundo = new RectangleF();
            retPlot = new Rectangle();
            tituloGraf = "";
            tituloX = "";
            tituloY = "";
            strTipo = "";
            corFundo = new Color();

            fonteBase = new Font("Times new Roman", 10);


            // Here the line point sets stay at their defaults and vtptstr is not derived; only the
            // grid of points is loaded.
            vtptr = new vtptreal2D(); // 60000 pontos no máximo / restrição do GDI+
            vtptrSuplementar = new vtptreal2D();
            vtptstr = new vtptstr2D();
            // The grid is copied by Array.Copy in row-major order into a new mtptreal2D with the
            // same two extents.
            mtptr2d = new mtptreal2D(mtptr2dE.MTPTR2D.GetLength(0), mtptr2dE.MTPTR2D.GetLength(1));
            Array.Copy(mtptr2dE.MTPTR2D, mtptr2d.MTPTR2D, mtptr2dE.MTPTR2D.Length);


            CriaElementosGraficos();
        }// construtor

        /// <summary>
        /// Fills the arrays by fixed index, so it relies on them already being sized by nCanetas
        /// and nPinceis in the constructor.
        /// </summary>
        private void CriaElementosGraficos()
        {
            // Pens 0 to 3 are coloured at width 2, pens 4 to 6 are black at widths 1, 2 and 3, and
            // pens 7 and 8 are dashed black at widths 1 and 2.
            vtCanetas[0] = new Pen(Color.Green, 2);
            vtCanetas[1] = new Pen(Color.Blue, 2);
            vtCanetas[2] = new Pen(Color.Magenta, 2);
            vtCanetas[3] = new Pen(Color.Red, 2);
            vtCanetas[4] = new Pen(Color.Black, 1);
            vtCanetas[5] = new Pen(Color.Black, 2);
            vtCanetas[6] = new Pen(Color.Black, 3);

            Pen penPontilhada1 = new Pen(Color.Black, 1);
            penPontilhada1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            vtCanetas[7] = penPontilhada1;

            Pen penPontilhada2 = new Pen(Color.Black, 2);
            penPontilhada2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            vtCanetas[8] = penPontilhada2;

            //--------------------------------------------------
            vtPinceis[0] = new SolidBrush(Color.Green);
            vtPinceis[1] = new SolidBrush(Color.Blue);
            vtPinceis[2] = new SolidBrush(Color.Magenta);
            vtPinceis[3] = new SolidBrush(Color.Red);
            // Brush 4 is a grey that uses tomFundo in all three channels, so with the default 255
            // it is white, the same as brush 5. The brush is built here, so changing tomFundo only
            // affects kits created afterwards.
            vtPinceis[4] = new SolidBrush(Color.FromArgb(tomFundo, tomFundo, tomFundo));
            vtPinceis[5] = new SolidBrush(Color.White);
            vtPinceis[6] = new SolidBrush(Color.Black);
            vtPinceis[7] = new SolidBrush(Color.FromArgb(220, 220, 220));

        }// CriaElementosGraficos()

        //--------------------------------------------------
        private static int nCanetas = 9;
        private static int nPinceis = 8;
      
        /// <summary>
        /// Public and mutable, so a change applies to every later kit. It must stay within 0 to
        /// 255, because outside that range Color.FromArgb throws and so does every constructor that
        /// creates brushes.
        /// </summary>
        public static int tomFundo = 255;



    }// struct


}// namespace
