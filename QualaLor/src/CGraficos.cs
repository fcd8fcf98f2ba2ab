/*
 * Draws scientific plots and geometry figures with GDI+, and measures the areas of overlapping
 * shapes, by mapping world coordinates held in a kitGraficos onto a pixel plot rectangle. Each
 * scene and plot entry point does the same set-up first: it lays out kit.retPlot from
 * kit.retGraphics and the font height, stores the world-to-pixel scale in
 * kit.sizerConverteMundoParaPixel, and draws the grid, labels and titles before any shape. So
 * retPlot and the scale must be set before any helper that maps points is called. Most helpers
 * share one linear mapping in which pixel Y falls as world Y rises and retrMundo.Top is the lowest
 * world Y, while the MonologY, MonologBezierX and Dilog types compute their own per-decade scales.
 * The Area methods rasterize shapes into a Region and divide its pixel area by the scale product,
 * and the kitCharts overloads fill a WinForms Chart's series and axes instead of drawing by hand.
 */
using System.Drawing;
using System;
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace QualaLor
{
    /// <summary>
    /// Holds no state of its own. Every member except DesenhaDoisPolinomios is static and works
    /// only on the kit or chart passed in. Callers keep the state in kitGraficos, whose retrMundo,
    /// retPlot, sizerConverteMundoParaPixel, ptrCoefs and strTipo fields these methods also write.
    /// </summary>
    public class CGraficos
    {
        /// <summary>
        /// An instance carries no data; DesenhaDoisPolinomios is the only member that needs one.
        /// </summary>
        public CGraficos()
        {
        }
        public static RectangleF AjustaRetrMundo(kitGraficos kit)
        {
            //AjustaRetrMundo ajusta o tamanho da região desejada pelo usuário de modo que ela
            // apresente o valor do incremento da grade múltiplo de sua dimensão.
            // kit.retrMundo.Width = k*kit.sizerdxy.Width, para k = 1, 2, ...
            // kit.retrMundo.Height = p*kit.sizerdxy.Height, para p = 1, 2, ...
            bool bTipos4Primeiros = kit.strTipo.Equals("Linear") || kit.strTipo.Equals("MultiLinear") ||
                         kit.strTipo.Equals("SegmentosRetas") || kit.strTipo.Equals("SegmentosRetasCoresDiferentes") ||
                            kit.strTipo.Equals("PotencialBezier") || kit.strTipo.Equals("Histograma") || kit.strTipo.Equals("Pontos");
            // bTipos4Primeiros lists seven strTipo values that step both axes linearly by
            // sizerdxy. The log flags also need a strictly positive lower edge, because Log10 of
            // zero or a negative number is not finite. When the edge is not positive the flag
            // stays false and the type falls into the final else of each loop below.
            bool bMonologY = kit.retrMundo.Top > 0 && kit.strTipo.Equals("MonologY");
            bool bMonologX = kit.retrMundo.Left > 0 && kit.strTipo.Equals("MonologBezierX");
            bool bDilog = kit.retrMundo.Left > 0 && kit.retrMundo.Top > 0 && kit.strTipo.Equals("Dilog");
            // ptr walks outward from the rectangle's Location. Location itself is kept and only
            // Size changes.
            PointF ptr = kit.retrMundo.Location;
            PointF ptrMax;
            // ptrMax is the bound the two walks below must reach. It is taken from kit.mtptr2d for
            // MultiLinear and from kit.vtptr for every other type.
            if (kit.strTipo.Equals("MultiLinear"))
                ptrMax = CGerais.ptrMaxXMaxY(kit.mtptr2d.MTPTR2D);
            else
                ptrMax = CGerais.ptrMaxXMaxY(kit.vtptr.VTPTR2D);
            // ix and iy are decade exponents, rounded from Log10 of the edge. Example: a Left of 3
            // gives Round(0.48) = 0, so the first log step lands on 10.
            int ix = 0, iy = 0;
            if (bMonologY) iy = (int)Math.Round(Math.Log10(kit.retrMundo.Top));
            else if (bMonologX) ix = (int)Math.Round(Math.Log10(kit.retrMundo.Left));
            else if (bDilog)
            {
                ix = (int)Math.Round(Math.Log10(kit.retrMundo.Left));
                iy = (int)Math.Round(Math.Log10(kit.retrMundo.Top));
            }
            // Linear X example: Left 0, step 2 and ptrMax.X 7 visit 2, 4, 6 and 8, giving Width 8.
            // Log X example: Left 1 and ptrMax.X 350 visit 10, 100 and 1000, giving Width 999. A
            // type with neither flag jumps straight to the data maximum. The linear walk needs a
            // positive step to end. If ptrMax.X does not exceed Left, the loop never runs and
            // Width becomes 0.
            while (ptr.X < ptrMax.X)
                if (bTipos4Primeiros || bMonologY)
                    ptr.X += kit.sizerdxy.Width;
                else if (bMonologX || bDilog)
                    ptr.X = (float)Math.Pow(10, ++ix);
                else ptr.X = ptrMax.X;
            // Same walk for Y, with the pairing flipped: MonologX steps Y linearly, while MonologY
            // and Dilog step Y by decades.
            while (ptr.Y < ptrMax.Y)
                if (bTipos4Primeiros || bMonologX)
                    ptr.Y += kit.sizerdxy.Height;
                else if (bMonologY || bDilog)
                    ptr.Y = (float)Math.Pow(10, ++iy);
                else ptr.Y = ptrMax.Y;
            // Size is the distance walked from Location, so Right and Bottom land on a grid line
            // or decade at or beyond the data maximum.
            kit.retrMundo.Size = new SizeF(ptr.X - kit.retrMundo.Left, ptr.Y - kit.retrMundo.Top);
            return kit.retrMundo;
        }

        #region AreaIntersecaoA
        /// <summary>
        /// Returns the overlap area, in world units squared, of a circle (world centre and radius)
        /// and a world polygon. Both shapes are rasterized in pixel space: the circle through
        /// RetanguloParaElipse and the polygon through Converte. Converte truncates vertices to
        /// whole pixels, so the result depends on pixel rounding, more so for small shapes.
        /// </summary>
        public static float AreaIntersecao(kitGraficos kit,
            PointF ptr2dMundoCentro, float raioMundo, PointF[] vtptr2dMundo)
        {
            GraphicsPath gpcirc1 = new GraphicsPath();
            gpcirc1.AddEllipse(RetanguloParaElipse(kit, ptr2dMundoCentro,
                    new SizeF(2 * raioMundo, 2 * raioMundo)));
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE = Converte(kit, vtptr2dMundo);
            gppoly2.AddPolygon(vtpt2dE);
            // The Region starts as the circle and is clipped to the polygon. An empty overlap
            // yields no scans, so the method returns 0.
            Region reg = new Region(gpcirc1);
            reg.Intersect(gppoly2);
            // GetRegionScans with an identity Matrix returns the region as pixel rectangles.
            // Summing Width × Height over them gives its area in pixels squared.
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            // multi is pixels per world unit squared. Example: at 10 px per unit on both axes
            // multi is 100, so 250 px² of overlap returns 2.5 world units².
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
                retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Returns the overlap area of a circle and a circular sector packed in one array: [0]
        /// circle centre, [1] sector centre, [2] sector start angle and sweep in radians, and [3]
        /// with the circle radius in X and the sector radius in Y. PreencheIntersecao and AreaUniao
        /// read the same layout for this pair of shapes.
        /// </summary>
        public static float AreaIntersecao(kitGraficos kit, PointF[] vtptr2dMundoCirculoSetorCircular)
        {
            PointF ptr2dMundoCentro1 = vtptr2dMundoCirculoSetorCircular[0];
            float raio1 = vtptr2dMundoCirculoSetorCircular[3].X;
            float width = 2 * raio1;
            RectangleF retrRegiao1 = RetanguloParaElipse(kit, ptr2dMundoCentro1, new SizeF(width, width));
            GraphicsPath gpcirc1 = new GraphicsPath();
            gpcirc1.AddEllipse(retrRegiao1);
            PointF ptr2dMundoCentro2 = vtptr2dMundoCirculoSetorCircular[1];
            float raio2 = vtptr2dMundoCirculoSetorCircular[3].Y;
            float height = 2 * raio2;
            RectangleF retrRegiao2 = RetanguloParaElipse(kit, ptr2dMundoCentro2, new SizeF(height, height));
            // The sector's bounding box is truncated to whole pixels for the integer Rectangle
            // passed to AddPie. The circle keeps its float box.
            Rectangle rectCirc2 = new Rectangle((int)retrRegiao2.Location.X, (int)retrRegiao2.Location.Y,
                (int)retrRegiao2.Width, (int)retrRegiao2.Height);
            // Dividing radians by π/180 converts them to degrees, the unit AddPie expects: a start
            // of π/2 becomes 90. Both values are degrees from here on, and the second is passed as
            // AddPie's sweep angle.
            float iniRAD = (float)(vtptr2dMundoCirculoSetorCircular[2].X / (Math.PI / 180.0));
            float fimRAD = (float)(vtptr2dMundoCirculoSetorCircular[2].Y / (Math.PI / 180.0));
            GraphicsPath gpsetor2 = new GraphicsPath();
            gpsetor2.AddPie(rectCirc2, iniRAD, fimRAD);
            Region reg = new Region(gpcirc1);
            // Clips the circle region to the sector, then measures it exactly as the
            // circle–polygon overload does.
            reg.Intersect(gpsetor2);
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
               retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Returns the overlap area of two world polygons, each a vertex list in outline order.
        /// Both are converted to pixel points before the Region intersection.
        /// </summary>
        public static float AreaIntersecao(kitGraficos kit, PointF[] vtptr2d1, PointF[] vtptr2d2)
        {
            GraphicsPath gppoly1 = new GraphicsPath();
            Point[] vtpt2dE1 = Converte(kit, vtptr2d1);
            gppoly1.AddPolygon(vtpt2dE1);
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE2 = Converte(kit, vtptr2d2);
            gppoly2.AddPolygon(vtpt2dE2);
            Region reg = new Region(gppoly1);
            reg.Intersect(gppoly2);
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
                retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Three-polygon version. The Region is narrowed by each further polygon in turn, so the
        /// result is the area common to all three.
        /// </summary>
        public static float AreaIntersecao(kitGraficos kit, PointF[] vtptr2d1, PointF[] vtptr2d2, PointF[] vtptr2d3)
        {
            GraphicsPath gppoly1 = new GraphicsPath();
            Point[] vtpt2dE1 = Converte(kit, vtptr2d1);
            gppoly1.AddPolygon(vtpt2dE1);
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE2 = Converte(kit, vtptr2d2);
            gppoly2.AddPolygon(vtpt2dE2);
            GraphicsPath gppoly3 = new GraphicsPath();
            Point[] vtpt2dE3 = Converte(kit, vtptr2d3);
            gppoly3.AddPolygon(vtpt2dE3);
            Region reg = new Region(gppoly1);
            reg.Intersect(gppoly2);
            reg.Intersect(gppoly3);
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
                retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Four-polygon version of the same successive narrowing.
        /// </summary>
        public static float AreaIntersecao(kitGraficos kit,
            PointF[] vtptr2d1, PointF[] vtptr2d2, PointF[] vtptr2d3, PointF[] vtptr2d4)
        {
            GraphicsPath gppoly1 = new GraphicsPath();
            Point[] vtpt2dE1 = Converte(kit, vtptr2d1);
            gppoly1.AddPolygon(vtpt2dE1);
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE2 = Converte(kit, vtptr2d2);
            gppoly2.AddPolygon(vtpt2dE2);
            GraphicsPath gppoly3 = new GraphicsPath();
            Point[] vtpt2dE3 = Converte(kit, vtptr2d3);
            gppoly3.AddPolygon(vtpt2dE3);
            GraphicsPath gppoly4 = new GraphicsPath();
            Point[] vtpt2dE4 = Converte(kit, vtptr2d4);
            gppoly4.AddPolygon(vtpt2dE4);
            Region reg = new Region(gppoly1);
            reg.Intersect(gppoly2);
            reg.Intersect(gppoly3);
            reg.Intersect(gppoly4);
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
                retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Axis-aligned rectangles are intersected as pixel Rectangles by Intersecao, and the
        /// overlap's pixel area is scaled back to world units. Example: at 10 px per unit, two 2×2
        /// squares offset by one unit in X and Y overlap in a 10×10 px square, giving 100 / 100 = 1
        /// unit².
        /// </summary>
        public static float AreaIntersecao(kitGraficos kit, RectangleF retrMundo1, RectangleF retrMundo2)
        {
            // As referências apresentam a mesma escala
            RectangleF retr1 = Intersecao(kit, retrMundo1, retrMundo2);
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            // A disjoint pair gives an empty rectangle from Rectangle.Intersect, so the area is 0.
            float area = (retr1.Width * retr1.Height) / multi;
            return area;
        }
        /// <summary>
        /// For three rectangles, Intersecao chains the first pair's pixel overlap with the third
        /// rectangle.
        /// </summary>
        public static float AreaIntersecao(kitGraficos kit,
            RectangleF retrMundo1, RectangleF retrMundo2, RectangleF retrMundo3)
        {
            // As referências apresentam a mesma escala
            RectangleF retr1 = Intersecao(kit, retrMundo1, retrMundo2, retrMundo3);
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float area = (retr1.Width * retr1.Height) / multi;
            return area;
        }
        /// <summary>
        /// For four rectangles, Intersecao intersects the overlap of rectangles 1–2 with the
        /// overlap of rectangles 3–4.
        /// </summary>
        public static float AreaIntersecao(kitGraficos kit,
            RectangleF retrMundo1, RectangleF retrMundo2, RectangleF retrMundo3, RectangleF retrMundo4)
        {
            // As referências apresentam a mesma escala
            RectangleF retr1 = Intersecao(kit, retrMundo1, retrMundo2, retrMundo3, retrMundo4);
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float area = (retr1.Width * retr1.Height) / multi;
            return area;
        }
        #endregion AreaIntersecaoA

        #region AreaUniaoA
        /// <summary>
        /// Returns the area covered by the circle or the polygon. Where they overlap it is counted
        /// once, because Region.Union merges the shapes before the scans are summed.
        /// </summary>
        public static float AreaUniao(kitGraficos kit, PointF ptr2dMundoCentro, float raioMundo, PointF[] vtptr2dMundo)
        {
            GraphicsPath gpcirc1 = new GraphicsPath();
            gpcirc1.AddEllipse(RetanguloParaElipse(kit, ptr2dMundoCentro,
                    new SizeF(2 * raioMundo, 2 * raioMundo)));
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE = Converte(kit, vtptr2dMundo);
            gppoly2.AddPolygon(vtpt2dE);
            Region reg = new Region(gpcirc1);
            reg.Union(gppoly2);
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
                retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Union counterpart of the circle–sector overload, using the same array layout: [0] circle
        /// centre, [1] sector centre, [2] start and sweep in radians, [3] the two radii.
        /// </summary>
        public static float AreaUniao(kitGraficos kit, PointF[] vtptr2dMundoCirculoSetorCircular)
        {
            PointF ptr2dMundoCentro1 = vtptr2dMundoCirculoSetorCircular[0];
            float raio1 = vtptr2dMundoCirculoSetorCircular[3].X;
            float width = 2 * raio1;
            RectangleF retrRegiao1 = RetanguloParaElipse(kit, ptr2dMundoCentro1, new SizeF(width, width));
            GraphicsPath gpcirc1 = new GraphicsPath();
            gpcirc1.AddEllipse(retrRegiao1);
            PointF ptr2dMundoCentro2 = vtptr2dMundoCirculoSetorCircular[1];
            float raio2 = vtptr2dMundoCirculoSetorCircular[3].Y;
            float height = 2 * raio2;
            RectangleF retrRegiao2 = RetanguloParaElipse(kit, ptr2dMundoCentro2, new SizeF(height, height));
            Rectangle rectCirc2 = new Rectangle((int)retrRegiao2.Location.X, (int)retrRegiao2.Location.Y,
                (int)retrRegiao2.Width, (int)retrRegiao2.Height);
            float iniRAD = (float)(vtptr2dMundoCirculoSetorCircular[2].X / (Math.PI / 180.0));
            float fimRAD = (float)(vtptr2dMundoCirculoSetorCircular[2].Y / (Math.PI / 180.0));
            GraphicsPath gpsetor2 = new GraphicsPath();
            gpsetor2.AddPie(rectCirc2, iniRAD, fimRAD);
            Region reg = new Region(gpcirc1);
            reg.Union(gpsetor2);
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
               retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Returns the union area of two polygons, both converted to pixel points.
        /// </summary>
        public static float AreaUniao(kitGraficos kit, PointF[] vtptr2d1, PointF[] vtptr2d2)
        {
            GraphicsPath gppoly1 = new GraphicsPath();
            Point[] vtpt2dE1 = Converte(kit, vtptr2d1);
            gppoly1.AddPolygon(vtpt2dE1);
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE2 = Converte(kit, vtptr2d2);
            gppoly2.AddPolygon(vtpt2dE2);
            Region reg = new Region(gppoly1);
            reg.Union(gppoly2);
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
                retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Union of three polygons, merged one after another into a single Region before measuring.
        /// </summary>
        public static float AreaUniao(kitGraficos kit, PointF[] vtptr2d1, PointF[] vtptr2d2, PointF[] vtptr2d3)
        {
            GraphicsPath gppoly1 = new GraphicsPath();
            Point[] vtpt2dE1 = Converte(kit, vtptr2d1);
            gppoly1.AddPolygon(vtpt2dE1);
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE2 = Converte(kit, vtptr2d2);
            gppoly2.AddPolygon(vtpt2dE2);
            GraphicsPath gppoly3 = new GraphicsPath();
            Point[] vtpt2dE3 = Converte(kit, vtptr2d3);
            gppoly3.AddPolygon(vtpt2dE3);
            Region reg = new Region(gppoly1);
            reg.Union(gppoly2);
            reg.Union(gppoly3);
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
                retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Union of four polygons, merged in order.
        /// </summary>
        public static float AreaUniao(kitGraficos kit,
            PointF[] vtptr2d1, PointF[] vtptr2d2, PointF[] vtptr2d3, PointF[] vtptr2d4)
        {
            GraphicsPath gppoly1 = new GraphicsPath();
            Point[] vtpt2dE1 = Converte(kit, vtptr2d1);
            gppoly1.AddPolygon(vtpt2dE1);
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE2 = Converte(kit, vtptr2d2);
            gppoly2.AddPolygon(vtpt2dE2);
            GraphicsPath gppoly3 = new GraphicsPath();
            Point[] vtpt2dE3 = Converte(kit, vtptr2d3);
            gppoly3.AddPolygon(vtpt2dE3);
            GraphicsPath gppoly4 = new GraphicsPath();
            Point[] vtpt2dE4 = Converte(kit, vtptr2d4);
            gppoly4.AddPolygon(vtpt2dE4);
            Region reg = new Region(gppoly1);
            reg.Union(gppoly2);
            reg.Union(gppoly3);
            reg.Union(gppoly4);
            RectangleF[] rectfs = reg.GetRegionScans(new Matrix());
            float multi = kit.sizerConverteMundoParaPixel.Width * kit.sizerConverteMundoParaPixel.Height;
            float retorno = 0;
            for (int i = 0; i < rectfs.Length; i++)
                retorno += rectfs[i].Width * rectfs[i].Height;
            retorno /= multi;
            return retorno;
        }
        /// <summary>
        /// Each rectangle becomes four corners through Vertices with a right angle: Location, then
        /// Location + (Width, 0), then down by Height, then back. So Location is the upper-left
        /// corner and the rectangle spans toward smaller world Y. Example: a 4×3 rectangle at (1,5)
        /// gives about (1,5), (5,5), (5,2), (1,2).
        /// </summary>
        public static float AreaUniao(kitGraficos kit, RectangleF retrMundo1, RectangleF retrMundo2)
        {
            // As referências apresentam a mesma escala
            float anguloAresta = (float)(Math.PI / 2.0);
            PointF[] vtptrMundo1 = Vertices(retrMundo1.Location, retrMundo1.Size, anguloAresta);
            PointF[] vtptrMundo2 = Vertices(retrMundo2.Location, retrMundo2.Size, anguloAresta);
            return AreaUniao(kit, vtptrMundo1, vtptrMundo2);
        }
        /// <summary>
        /// Same corner conversion for three rectangles, then the three-polygon union.
        /// </summary>
        public static float AreaUniao(kitGraficos kit,
            RectangleF retrMundo1, RectangleF retrMundo2, RectangleF retrMundo3)
        {
            // As referências apresentam a mesma escala
            float anguloAresta = (float)(Math.PI / 2.0);
            PointF[] vtptrMundo1 = Vertices(retrMundo1.Location, retrMundo1.Size, anguloAresta);
            PointF[] vtptrMundo2 = Vertices(retrMundo2.Location, retrMundo2.Size, anguloAresta);
            PointF[] vtptrMundo3 = Vertices(retrMundo3.Location, retrMundo3.Size, anguloAresta);
            return AreaUniao(kit, vtptrMundo1, vtptrMundo2, vtptrMundo3);     }
        /// <summary>
        /// Same corner conversion for four rectangles, then the four-polygon union.
        /// </summary>
        public static float AreaUniao(kitGraficos kit,
            RectangleF retrMundo1, RectangleF retrMundo2, RectangleF retrMundo3, RectangleF retrMundo4)
        {
            // As referências apresentam a mesma escala
            float anguloAresta = (float)(Math.PI / 2.0);
            PointF[] vtptrMundo1 = Vertices(retrMundo1.Location, retrMundo1.Size, anguloAresta);
            PointF[] vtptrMundo2 = Vertices(retrMundo2.Location, retrMundo2.Size, anguloAresta);
            PointF[] vtptrMundo3 = Vertices(retrMundo3.Location, retrMundo3.Size, anguloAresta);
            PointF[] vtptrMundo4 = Vertices(retrMundo4.Location, retrMundo4.Size, anguloAresta);
            return AreaUniao(kit, vtptrMundo1, vtptrMundo2, vtptrMundo3, vtptrMundo4);
        }
        #endregion AreaUniaoA

        #region Converte
        /// <summary>
        /// The world-to-pixel mapping used across the class: X = retPlot.Left + (x −
        /// retrMundo.Left)·sx and Y = retPlot.Bottom − (y − retrMundo.Top)·sy. So world Y grows
        /// upward while pixel Y grows downward. Example: with retPlot Left 40 and Bottom 300, world
        /// origin (0,0) and scale 10×5, the point (3,4) maps to (70, 280). The int casts truncate
        /// toward zero.
        /// </summary>
        public static Point Converte(kitGraficos kit, PointF ptr2dMundoE)
        {
            Point ptr2dE = new Point((int)(kit.retPlot.Left +
                (ptr2dMundoE.X - kit.retrMundo.Left)*kit.sizerConverteMundoParaPixel.Width),
                (int)(kit.retPlot.Bottom -
                (ptr2dMundoE.Y - kit.retrMundo.Top)*kit.sizerConverteMundoParaPixel.Height));
            return ptr2dE;
        }
        /// <summary>
        /// Maps each vertex in order with the single-point overload. The output has the input's
        /// length, so an empty array gives an empty array.
        /// </summary>
        public static Point[] Converte(kitGraficos kit, PointF[] vtptr2dMundoE)
        {
            Point[] vtptr2dE = new Point[vtptr2dMundoE.Length];
            for (int i = 0; i < vtptr2dE.Length; i++)
                vtptr2dE[i] = Converte(kit, vtptr2dMundoE[i]);
            return vtptr2dE;
        }
        #endregion Converte

        #region DesenhaA
        /// <summary>
        /// Draws a filled, outlined dot of diametro pixels centred on a world point, choosing the
        /// mapping by kit.strTipo. The Linear family uses the shared linear scale, and the log
        /// types use log10 of the coordinate with a per-decade scale. A strTipo matched by none of
        /// the branches leaves the centre at pixel (0,0).
        /// </summary>
        public static void DesenhaCirculo(kitGraficos kit, PointF ptr2d, float diametro, Pen caneta, SolidBrush pincel)
        {
            PointF ptrSistemaGrafico;
            ptrSistemaGrafico = new PointF();
            if (kit.strTipo.Equals("Linear") || kit.strTipo.Equals("MultiLinear") ||
                kit.strTipo.Equals("PotencialBezier") || kit.strTipo.Equals("Pontos"))
                ptrSistemaGrafico = new PointF(kit.retPlot.Left +
                    (ptr2d.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                                    kit.retPlot.Bottom - (ptr2d.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
            else {
                // MonologY: the Y scale is pixels per decade, retPlot.Height divided by
                // log10(Bottom) − log10(Top). Example: Top 1, Bottom 1000 and height 300 give 100
                // px per decade, so y = 10 sits 100 px above retPlot.Bottom. X keeps the linear
                // scale.
                if (kit.strTipo.Equals("MonologY"))
                {
                    PointF ptr2dCirc = new PointF(ptr2d.X, (float)Math.Log10(ptr2d.Y));
                    PointF ptrMund = new PointF(kit.retrMundo.Left, (float)Math.Log10(kit.retrMundo.Top));
                    PointF ptrMundF = new PointF(kit.retrMundo.Right, (float)Math.Log10(kit.retrMundo.Bottom));
                    SizeF sizerPixeldxy = new SizeF(kit.sizerConverteMundoParaPixel.Width,
                                                    kit.retPlot.Height/(ptrMundF.Y - ptrMund.Y));
                    ptrSistemaGrafico = new PointF(kit.retPlot.Left + (ptr2dCirc.X - ptrMund.X) * sizerPixeldxy.Width,
                        kit.retPlot.Bottom - (ptr2dCirc.Y - ptrMund.Y) * sizerPixeldxy.Height);
                }
                else if (kit.strTipo.Equals("MonologBezierX"))
                {
                    PointF[] vtptrGraf = new PointF[kit.vtptr.VTPTR2D.Length];
                    // MonologBezierX mirrors MonologY: X is mapped in decades at retPlot.Width /
                    // (log10 Right − log10 Left) pixels each, and Y stays linear. retrMundo.Left
                    // and the point's X must be positive for the logs to be finite.
                    PointF ptrMund = new PointF((float)Math.Log10(kit.retrMundo.Left), kit.retrMundo.Top);
                    PointF ptrMundF = new PointF((float)Math.Log10(kit.retrMundo.Right), kit.retrMundo.Bottom);
                    SizeF sizerPixeldxy = new SizeF(kit.retPlot.Width/(ptrMundF.X - ptrMund.X),
                                                    kit.sizerConverteMundoParaPixel.Height);
                    PointF ptr2dCirc = new PointF((float)Math.Log10(ptr2d.X), ptr2d.Y);
                    ptrSistemaGrafico = new PointF(kit.retPlot.Left + (ptr2dCirc.X - ptrMund.X) * sizerPixeldxy.Width,
                            kit.retPlot.Bottom - (ptr2dCirc.Y - ptrMund.Y) * sizerPixeldxy.Height);
                }
                else if (kit.strTipo.Equals("Dilog"))
                {
                    // Dilog: both coordinates go through log10, and each axis gets its own
                    // per-decade scale. Both lower edges of retrMundo and both coordinates of the
                    // point must be positive.
                    PointF ptr2dCirc = new PointF((float)Math.Log10(ptr2d.X), (float)Math.Log10(ptr2d.Y));
                    PointF ptrMund = new PointF((float)Math.Log10(kit.retrMundo.Left), (float)Math.Log10(kit.retrMundo.Top));
                    PointF ptrMundF = new PointF((float)Math.Log10(kit.retrMundo.Right),
                                                 (float)Math.Log10(kit.retrMundo.Bottom));
                    SizeF sizerPixeldxy = new SizeF(kit.retPlot.Width/(ptrMundF.X - ptrMund.X),
                                                    kit.retPlot.Height/(ptrMundF.Y - ptrMund.Y));
                    ptrSistemaGrafico = new PointF(kit.retPlot.Left + (ptr2dCirc.X - ptrMund.X) * sizerPixeldxy.Width,
                        kit.retPlot.Bottom - (ptr2dCirc.Y - ptrMund.Y) * sizerPixeldxy.Height);
                }
            }
            // FillEllipse and DrawEllipse take the upper-left corner, hence the shift by half the
            // diameter. The fill is drawn first so the outline stays visible on top.
            kit.gr.FillEllipse(pincel,
                ptrSistemaGrafico.X - diametro / 2, ptrSistemaGrafico.Y - diametro / 2, diametro, diametro);
            kit.gr.DrawEllipse(caneta,
               ptrSistemaGrafico.X - diametro / 2, ptrSistemaGrafico.Y - diametro / 2, diametro, diametro);
        }
        /// <summary>
        /// Draws one dot per point of the vector, in order, all with the same pen, brush and
        /// diameter.
        /// </summary>
        public static void DesenhaCirculos(kitGraficos kit, vtptreal2D vtptr2dStructMundo, float diametro, Pen caneta,
                                                                                        SolidBrush pincel)
        {
            for (int i = 0; i < vtptr2dStructMundo.VTPTR2D.Length; i++)
                DesenhaCirculo(kit, vtptr2dStructMundo.VTPTR2D[i], diametro, caneta, pincel);
        }

        /// <summary>
        /// Draws an outline-only circle at a world centre, always with the linear mapping whatever
        /// strTipo is. diametro is already in pixels, so callers convert a world radius themselves,
        /// as DesenhaGraficoCircunferencias does with 2·r·sx.
        /// </summary>
        public static void DesenhaCircunferencia(kitGraficos kit, PointF ptr2d, float diametro, Pen caneta)
        {
            PointF ptrSistemaGrafico = new PointF(kit.retPlot.Left +
                (ptr2d.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                kit.retPlot.Bottom - (ptr2d.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
            kit.gr.DrawEllipse(caneta,
                ptrSistemaGrafico.X - diametro / 2, ptrSistemaGrafico.Y - diametro / 2, diametro, diametro);
        }
        /// <summary>
        /// Draws kit.vtptr as a chain of Bézier segments, and only when strTipo is PotencialBezier;
        /// any other type draws nothing. The points are mapped linearly and padded by
        /// VetorPontosBezier to the 3k+1 count that DrawBeziers needs. They act as alternating end
        /// and control points, so the curve passes only through every third point.
        /// </summary>
        public static void DesenhaCurva(kitGraficos kit, Pen caneta)
        {
            if (kit.strTipo.Equals("PotencialBezier"))
            {
                PointF ptrGraf;
                PointF[] vtptrGraf = new PointF[kit.vtptr.VTPTR2D.Length];
                for (int i = 0; i < vtptrGraf.Length; i++)
                {
                    ptrGraf = new PointF(kit.retPlot.Left +
                        (kit.vtptr.VTPTR2D[i].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                        kit.retPlot.Bottom - (kit.vtptr.VTPTR2D[i].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
                    vtptrGraf[i] = ptrGraf;
                }
                kit.gr.DrawBeziers(caneta, VetorPontosBezier(vtptrGraf));
            }
        }
        /// <summary>
        /// Draws an ellipse with axes parallel to the screen, read from [0], the centre, and [3],
        /// the semi-axes (X horizontal, Y vertical), in world units. Entries [1] and [2] are not
        /// read here. The semi-axes are scaled separately per axis, so a circle stays round on
        /// screen only when sx equals sy.
        /// </summary>
        public static void DesenhaElipse(kitGraficos kit, PointF[] vtptr2dCF1F2SE, Pen caneta)
        {
            float a = vtptr2dCF1F2SE[3].X * kit.sizerConverteMundoParaPixel.Width;
            float b = vtptr2dCF1F2SE[3].Y * kit.sizerConverteMundoParaPixel.Height;
            PointF ptr = new PointF(kit.retPlot.Left + (vtptr2dCF1F2SE[0].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                        kit.retPlot.Bottom - (vtptr2dCF1F2SE[0].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
            // Método DrawEllipse: Ponto x,y é o local que determina o canto superior esquerdo do retângulo delimitador:
            kit.gr.DrawEllipse(caneta, ptr.X - a, ptr.Y - b, 2 * a, 2 * b);
        }
        /// <summary>
        /// Renders one area scene chosen by the code in kit.strTipo, with the shape data packed in
        /// kit.vtptr.VTPTR2D (plus kit.vtptrSuplementar for two general polygons). Each shape is
        /// filled with its own brush from vtPinceis[0..3]. Then PreencheIntersecao or Intersecao
        /// overpaints the common part with vtPinceis[7], so the overlap fill must come after the
        /// shapes.
        /// </summary>
        public static void DesenhaGraficoAreas(kitGraficos kit)
        {
            // The code is saved before strTipo is overwritten with Linear below; reading
            // kit.strTipo after that point would return Linear.
            string strTiposInterseccao = kit.strTipo;
            // incr, the font height in pixels, sizes every margin. Example: height 12 and
            // retGraphics (0,0,600,400) give retPlot (48,24,540,340). That leaves 4·incr on the
            // left, 2·incr on top, incr on the right and 3·incr below for labels and the X title.
            float incr = Convert.ToSingle(kit.fonteBase.Height);
            kit.gr.FillRectangle(kit.vtPinceis[5], kit.retGraphics);
            kit.retPlot = new Rectangle(
            new Point((int)(kit.retGraphics.Left + 4 * incr), (int)(kit.retGraphics.Top + 2 * incr)),
            new Size((int)(kit.retGraphics.Width - 5 * incr), (int)(kit.retGraphics.Height - 5 * incr)));
            // Pixels per world unit on each axis. retPlot's int Width is promoted to float, so no
            // integer division occurs. Every mapping below depends on this scale and on retPlot,
            // so both are set before anything is drawn.
            kit.sizerConverteMundoParaPixel = new SizeF(kit.retPlot.Width / kit.retrMundo.Width,
                                                        kit.retPlot.Height / kit.retrMundo.Height);
            kit.gr.FillRectangle(kit.vtPinceis[4], kit.retPlot);
            // Forces the grid, labels and marker dots onto the linear path. kit.strTipo is still
            // Linear when this method returns.
            kit.strTipo = "Linear";
            DesenhaLinhasDeGrade(kit, incr);
            DesenhaRotulos(kit, incr);
            DesenhaTituloGraficoNomesEixos(kit, incr);
            RectangleF retr, retr1, retr2, retr3;
            PointF[] vtptrMundoE1, vtptrMundoE2, vtptrMundoE3, vtptrMundoE4;
            // Marker dot diameter in pixels, used for centres and reference points.
            float incrPontos = 5;
            #region strTiposInterseccao
            // RET: [0] is the upper-left corner and [1] the size, read as a RectangleF.
            if (strTiposInterseccao.Equals("RET"))
            {
                retr = new RectangleF(kit.vtptr.VTPTR2D[0], new SizeF(kit.vtptr.VTPTR2D[1]));
                PreencheRetangulo(kit, retr, kit.vtPinceis[0]);
            }
            else if (strTiposInterseccao.Equals("PARA"))
            {
                // PARA: [0] location, [1] side lengths, and [2].X the angle in radians passed to
                // PreencheParalelogramo.
                PreencheParalelogramo(kit, kit.vtptr.VTPTR2D[0],
                            new SizeF(kit.vtptr.VTPTR2D[1]), kit.vtptr.VTPTR2D[2].X,
                                                      kit.vtPinceis[0]);
            }
            else if (strTiposInterseccao.Equals("TRI"))
            {
                // TRI: the first three points; PreencheTriangulo ignores any further ones.
                PreencheTriangulo(kit, kit.vtptr.VTPTR2D, kit.vtPinceis[0]);
            }
            else if (strTiposInterseccao.Equals("LO"))
            {
                // LO: [0] is the centre and [1] holds the horizontal and vertical diagonals.
                PreencheLosango(kit, kit.vtptr.VTPTR2D[0],
                            new SizeF(kit.vtptr.VTPTR2D[1]), kit.vtPinceis[0]);
            }
            else if (strTiposInterseccao.Equals("TRA"))
            {
                // TRA: [0] upper-left vertex, [1] lower-left vertex, and [2] the upper and lower
                // base lengths.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], new SizeF(kit.vtptr.VTPTR2D[2]));
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
            }
            else if (strTiposInterseccao.Equals("POLIREG"))
            {
                // POLIREG: [0] centre, [1] edge count and edge length, [2].X start angle. The
                // extra dot marks the centre.
                vtptrMundoE1 = VerticesPoligonoRegular(kit.vtptr.VTPTR2D);
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[0],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
            else if (strTiposInterseccao.Equals("POLIGERAL"))
            {
                // POLIGERAL: the whole point vector is the polygon, taken in order.
                PreenchePoligono(kit, kit.vtptr.VTPTR2D, kit.vtPinceis[0]);
            }
            else if (strTiposInterseccao.Equals("CIR"))
            {
                // CIR: [0] is the centre and [1].X the radius in world units.
                PreencheCirculo(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1].X,
                                                            kit.vtPinceis[0]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[0],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
            else if (strTiposInterseccao.Equals("LOPARA"))
            {
                // LOPARA: rhombus from [0] and [1]; parallelogram from [2] and [3] with angle
                // [4].X. Their overlap is refilled with vtPinceis[7].
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D[0], new SizeF(kit.vtptr.VTPTR2D[1]));
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D[2], new SizeF(kit.vtptr.VTPTR2D[3]), kit.vtptr.VTPTR2D[4].X);
                PreenchePoligono(kit, vtptrMundoE2, kit.vtPinceis[1]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("LOTRI"))
            {
                // LOTRI: rhombus from [0] and [1], and a triangle from points 2, 3 and 4.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D[0], new SizeF(kit.vtptr.VTPTR2D[1]));
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D, 2, 3, 4);
                PreencheTriangulo(kit, vtptrMundoE2, kit.vtPinceis[1]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("TRATRI"))
            {
                // TRATRI: trapezoid from [0], [1] and [2], and a triangle from points 3, 4 and 5.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], new SizeF(kit.vtptr.VTPTR2D[2]));
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D, 3, 4, 5);
                PreencheTriangulo(kit, vtptrMundoE2, kit.vtPinceis[1]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("TRATRA"))
            {
                // TRATRA: each trapezoid stores its bases first, so the layout is [0] bases with
                // [1] and [2] as corners, then [3] bases with [4] and [5] as corners.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D[1], kit.vtptr.VTPTR2D[2], new SizeF(kit.vtptr.VTPTR2D[0]));
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D[4], kit.vtptr.VTPTR2D[5], new SizeF(kit.vtptr.VTPTR2D[3]));
                PreenchePoligono(kit, vtptrMundoE2, kit.vtPinceis[1]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("CIRRETA"))
            {
                // CIRRETA: circle from [0] and [1].X, the line through [2] and [3], and a segment
                // from the centre to point [4]; both ends of that segment are dotted.
                PreencheCirculo(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1].X,
                                                            kit.vtPinceis[0]);
                DesenhaReta(kit, kit.vtptr.VTPTR2D[2], kit.vtptr.VTPTR2D[3],
                                                            kit.vtCanetas[1]);
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[4],
                    kit.vtCanetas[3]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[0],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[4],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
            else if (strTiposInterseccao.Equals("2RETS"))
            {
                // 2RETS: two rectangles, [0]/[1] and [2]/[3]. Intersecao returns the overlap
                // already in pixels, so it is filled directly on kit.gr.
                retr1 = new RectangleF(kit.vtptr.VTPTR2D[0], new SizeF(kit.vtptr.VTPTR2D[1]));
                PreencheRetangulo(kit, retr1, kit.vtPinceis[0]);
                retr2 = new RectangleF(kit.vtptr.VTPTR2D[2], new SizeF(kit.vtptr.VTPTR2D[3]));
                PreencheRetangulo(kit, retr2, kit.vtPinceis[1]);
                kit.gr.FillRectangle(kit.vtPinceis[7],
                             Intersecao(kit, retr1, retr2));
            }
            else if (strTiposInterseccao.Equals("2PARAS"))
            {
                // 2PARAS: [0]/[1] and [2]/[3] are the two parallelograms, with their angles packed
                // in [4].X and [4].Y.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D[0], new SizeF(kit.vtptr.VTPTR2D[1]), kit.vtptr.VTPTR2D[4].X);
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D[2], new SizeF(kit.vtptr.VTPTR2D[3]), kit.vtptr.VTPTR2D[4].Y);
                PreenchePoligono(kit, vtptrMundoE2, kit.vtPinceis[1]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("2LOS"))
            {
                // 2LOS: two rhombi, each given as a centre and a diagonals pair.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D[0], new SizeF(kit.vtptr.VTPTR2D[1]));
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D[2], new SizeF(kit.vtptr.VTPTR2D[3]));
                PreenchePoligono(kit, vtptrMundoE2, kit.vtPinceis[1]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("2TRIS"))
            {
                // 2TRIS: triangles from points 0–2 and 3–5.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D, 0, 1, 2);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D, 3, 4, 5);
                PreencheTriangulo(kit, vtptrMundoE1, kit.vtPinceis[0]);
                PreencheTriangulo(kit, vtptrMundoE2, kit.vtPinceis[1]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("2POLIREG"))
            {
                // 2POLIREG: [0]/[1] and [2]/[3] are pairs of centre and (edge count, edge length);
                // [4].X and [4].Y hold the two start angles.
                vtptrMundoE1 = VerticesPoligonoRegular(kit.vtptr.VTPTR2D[0],
                    kit.vtptr.VTPTR2D[1], kit.vtptr.VTPTR2D[4].X);
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
                vtptrMundoE2 = VerticesPoligonoRegular(kit.vtptr.VTPTR2D[2],
                    kit.vtptr.VTPTR2D[3], kit.vtptr.VTPTR2D[4].Y);
                PreenchePoligono(kit, vtptrMundoE2, kit.vtPinceis[1]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[0],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[2],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("2POLIGERAIS"))
            {
                // 2POLIGERAIS: the second polygon comes from kit.vtptrSuplementar, not from
                // kit.vtptr.
                PreenchePoligono(kit, kit.vtptr.VTPTR2D, kit.vtPinceis[0]);
                PreenchePoligono(kit, kit.vtptrSuplementar.VTPTR2D, kit.vtPinceis[1]);
                PreencheIntersecao(kit, kit.vtptr.VTPTR2D, kit.vtptrSuplementar.VTPTR2D, 
                                                          kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("CIRPOLIREG"))
            {
                // CIRPOLIREG: [0] circle centre, [1] polygon centre, [2] edge count and length,
                // [3].X circle radius and [3].Y polygon start angle.
                PreencheCirculo(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[3].X,
                                                          kit.vtPinceis[0]);
                vtptrMundoE2 = VerticesPoligonoRegular(kit.vtptr.VTPTR2D[1],
                    kit.vtptr.VTPTR2D[2], kit.vtptr.VTPTR2D[3].Y);
                PreenchePoligono(kit, vtptrMundoE2, kit.vtPinceis[1]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[0],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[1],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
                PreencheIntersecao(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[3].X, vtptrMundoE2,
                                                            kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("CIRSCIR"))
            {
                // CIRSCIR: circle centre [0], sector centre [1], sector angles [2], radii [3]. The
                // whole vector is handed to the circle–sector PreencheIntersecao.
                PreencheCirculo(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[3].X,
                                                          kit.vtPinceis[0]);
                PreencheSetorCircular(kit, kit.vtptr.VTPTR2D[1], kit.vtptr.VTPTR2D[3].Y,
                    kit.vtptr.VTPTR2D[2], kit.vtPinceis[1]);
                PreencheIntersecao(kit, kit.vtptr.VTPTR2D, kit.vtPinceis[7]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[0],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
                DesenhaCirculo(kit, kit.vtptr.VTPTR2D[1],
                    incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
            else if (strTiposInterseccao.Equals("LOPARATRI"))
            {
                // LOPARATRI: rhombus from [0]/[1], parallelogram from [2]/[3] with angle [4].X,
                // and a triangle from points 5–7. The overlap of all three is refilled.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D[0], new SizeF(kit.vtptr.VTPTR2D[1]));
                PreenchePoligono(kit, vtptrMundoE1, kit.vtPinceis[0]);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D[2], new SizeF(kit.vtptr.VTPTR2D[3]), kit.vtptr.VTPTR2D[4].X);
                PreenchePoligono(kit, vtptrMundoE2, kit.vtPinceis[1]);
                vtptrMundoE3 = Vertices(kit.vtptr.VTPTR2D, 5, 6, 7);
                PreencheTriangulo(kit, vtptrMundoE3, kit.vtPinceis[2]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, vtptrMundoE3, kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("2TRIS1PARA"))
            {
                // 2TRIS1PARA: triangles from points 0–2 and 3–5, plus a parallelogram from [6]/[7]
                // with angle [8].X.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D, 0, 1, 2);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D, 3, 4, 5);
                PreencheTriangulo(kit, vtptrMundoE1, kit.vtPinceis[0]);
                PreencheTriangulo(kit, vtptrMundoE2, kit.vtPinceis[1]);
                vtptrMundoE3 = Vertices(kit.vtptr.VTPTR2D[6],
                    new SizeF(kit.vtptr.VTPTR2D[7]), kit.vtptr.VTPTR2D[8].X);
                PreenchePoligono(kit, vtptrMundoE3, kit.vtPinceis[2]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, vtptrMundoE3,
                                                              kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("2TRIS2PARAS"))
            {
                // 2TRIS2PARAS: two parallelograms, [6]/[7] and [8]/[9], share entry [10], whose X
                // and Y are their angles.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D, 0, 1, 2);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D, 3, 4, 5);
                PreencheTriangulo(kit, vtptrMundoE1, kit.vtPinceis[0]);
                PreencheTriangulo(kit, vtptrMundoE2, kit.vtPinceis[1]);
                vtptrMundoE3 = Vertices(kit.vtptr.VTPTR2D[6],
                    new SizeF(kit.vtptr.VTPTR2D[7]), kit.vtptr.VTPTR2D[10].X);
                PreenchePoligono(kit, vtptrMundoE3, kit.vtPinceis[2]);
                vtptrMundoE4 = Vertices(kit.vtptr.VTPTR2D[8],
                    new SizeF(kit.vtptr.VTPTR2D[9]), kit.vtptr.VTPTR2D[10].Y);
                PreenchePoligono(kit, vtptrMundoE4, kit.vtPinceis[3]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, vtptrMundoE3, vtptrMundoE4,
                                                              kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("3RETS"))
            {
                // 3RETS: three rectangles as location/size pairs. The pixel overlap of all three
                // is filled.
                retr1 = new RectangleF(kit.vtptr.VTPTR2D[0], new SizeF(kit.vtptr.VTPTR2D[1]));
                PreencheRetangulo(kit, retr1, kit.vtPinceis[0]);
                retr2 = new RectangleF(kit.vtptr.VTPTR2D[2], new SizeF(kit.vtptr.VTPTR2D[3]));
                PreencheRetangulo(kit, retr2, kit.vtPinceis[1]);
                retr3 = new RectangleF(kit.vtptr.VTPTR2D[4], new SizeF(kit.vtptr.VTPTR2D[5]));
                PreencheRetangulo(kit, retr3, kit.vtPinceis[2]);
                kit.gr.FillRectangle(kit.vtPinceis[7],
                             Intersecao(kit, retr1, retr2, retr3));
            }
            else if (strTiposInterseccao.Equals("3TRIS"))
            {
                // 3TRIS: three triangles from consecutive triples of points.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D, 0, 1, 2);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D, 3, 4, 5);
                vtptrMundoE3 = Vertices(kit.vtptr.VTPTR2D, 6, 7, 8);
                PreencheTriangulo(kit, vtptrMundoE1, kit.vtPinceis[0]);
                PreencheTriangulo(kit, vtptrMundoE2, kit.vtPinceis[1]);
                PreencheTriangulo(kit, vtptrMundoE3, kit.vtPinceis[2]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, vtptrMundoE3, 
                                                         kit.vtPinceis[7]);
            }
            else if (strTiposInterseccao.Equals("4RETS"))
            {
                // 4RETS: four location/size pairs in [0] through [7].
                retr1 = new RectangleF(kit.vtptr.VTPTR2D[0], new SizeF(kit.vtptr.VTPTR2D[1]));
                PreencheRetangulo(kit, retr1, kit.vtPinceis[0]);
                retr2 = new RectangleF(kit.vtptr.VTPTR2D[2], new SizeF(kit.vtptr.VTPTR2D[3]));
                PreencheRetangulo(kit, retr2, kit.vtPinceis[1]);
                retr3 = new RectangleF(kit.vtptr.VTPTR2D[4], new SizeF(kit.vtptr.VTPTR2D[5]));
                PreencheRetangulo(kit, retr3, kit.vtPinceis[2]);
                RectangleF retr4 = new RectangleF(kit.vtptr.VTPTR2D[6], new SizeF(kit.vtptr.VTPTR2D[7]));
                PreencheRetangulo(kit, retr4, kit.vtPinceis[3]);
                kit.gr.FillRectangle(kit.vtPinceis[7],
                             Intersecao(kit, retr1, retr2, retr3, retr4));
            }
            else if (strTiposInterseccao.Equals("4TRIS"))
            {
                // 4TRIS: four consecutive triples, from 0–2 up to 9–11.
                vtptrMundoE1 = Vertices(kit.vtptr.VTPTR2D, 0, 1, 2);
                vtptrMundoE2 = Vertices(kit.vtptr.VTPTR2D, 3, 4, 5);
                vtptrMundoE3 = Vertices(kit.vtptr.VTPTR2D, 6, 7, 8);
                vtptrMundoE4 = Vertices(kit.vtptr.VTPTR2D, 9, 10, 11);
                PreencheTriangulo(kit, vtptrMundoE1, kit.vtPinceis[0]);
                PreencheTriangulo(kit, vtptrMundoE2, kit.vtPinceis[1]);
                PreencheTriangulo(kit, vtptrMundoE3, kit.vtPinceis[2]);
                PreencheTriangulo(kit, vtptrMundoE4, kit.vtPinceis[3]);
                PreencheIntersecao(kit, vtptrMundoE1, vtptrMundoE2, vtptrMundoE3, vtptrMundoE4,
                                                         kit.vtPinceis[7]);
            }
            #endregion  aqui se encerra strTiposInterseccao
        }
        /// <summary>
        /// Renders a circle scene chosen by kit.strTipo (1P1C, 1R1C, 2R1C or 2C), after the same
        /// layout, scale and linear grid set-up as DesenhaGraficoAreas. Radii are read in world
        /// units, then doubled and multiplied by sx into pixel diameters, so circles use the
        /// horizontal scale only.
        /// </summary>
        public static void DesenhaGraficoCircunferencias(kitGraficos kit)
        {
            string strTiposCircs = kit.strTipo;
            float incr = Convert.ToSingle(kit.fonteBase.Height);
            kit.gr.FillRectangle(kit.vtPinceis[5], kit.retGraphics);
            kit.retPlot = new Rectangle(
            new Point((int)(kit.retGraphics.Left + 4 * incr), (int)(kit.retGraphics.Top + 2 * incr)),
            new Size((int)(kit.retGraphics.Width - 5 * incr), (int)(kit.retGraphics.Height - 5 * incr)));
            kit.sizerConverteMundoParaPixel = new SizeF(kit.retPlot.Width / kit.retrMundo.Width,
                                                        kit.retPlot.Height / kit.retrMundo.Height);
            kit.gr.FillRectangle(kit.vtPinceis[4], kit.retPlot);
            kit.strTipo = "Linear";
            DesenhaLinhasDeGrade(kit, incr);
            DesenhaRotulos(kit, incr);
            DesenhaTituloGraficoNomesEixos(kit, incr);
            float diametroMundo;
            // 1P1C: [0] a point, [1] the circle centre, [2].X the radius. A segment joins [0] to
            // the centre.
            if (strTiposCircs.Equals("1P1C"))
            {
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], kit.vtCanetas[1]);
                diametroMundo = 2 * kit.vtptr.VTPTR2D[2].X * kit.sizerConverteMundoParaPixel.Width;
                DesenhaCircunferencia(kit, kit.vtptr.VTPTR2D[1], diametroMundo, kit.vtCanetas[0]);
                // incr is reused as the marker diameter, since the layout that needed the font
                // height is already done.
                incr = 5;
                // Dots every entry except the last, which holds the radius rather than a position.
                for (int i = 0; i < kit.vtptr.VTPTR2D.Length - 1; i++)
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[i],
                        incr, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
            else if (strTiposCircs.Equals("1R1C"))
            {
                // 1R1C: the line comes from kit.ptrCoefs, which must already hold its
                // coefficients. [1]–[2] is a segment to the centre [2], and [3].X is the radius.
                // Dots start at index 1.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[1], kit.vtptr.VTPTR2D[2], kit.vtCanetas[1]);
                DesenhaReta(kit, kit.vtCanetas[2]);
                diametroMundo = 2 * kit.vtptr.VTPTR2D[3].X * kit.sizerConverteMundoParaPixel.Width;
                DesenhaCircunferencia(kit, kit.vtptr.VTPTR2D[2], diametroMundo, kit.vtCanetas[0]);
                incr = 5;
                for (int i = 1; i < kit.vtptr.VTPTR2D.Length - 1; i++)
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[i],
                        incr, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
            else if (strTiposCircs.Equals("2R1C"))
            {
                // 2R1C: [0] and [1] are coefficient pairs of two lines, drawn by the coefficient
                // overload of DesenhaReta, which also overwrites kit.ptrCoefs. [2] and [3] are
                // joined to the centre [4], and [5].X is the radius.
                for (int i = 0; i < 2; i++)
                    DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[i + 2], kit.vtptr.VTPTR2D[4], kit.vtCanetas[6]);
                for (int i = 0; i < 2; i++)
                    DesenhaReta(kit, kit.vtptr.VTPTR2D[i], kit.vtCanetas[i + 1]);
                diametroMundo = 2 * kit.vtptr.VTPTR2D[5].X * kit.sizerConverteMundoParaPixel.Width;
                DesenhaCircunferencia(kit, kit.vtptr.VTPTR2D[4], diametroMundo, kit.vtCanetas[0]);
                incr = 5;
                for (int i = 2; i < kit.vtptr.VTPTR2D.Length - 1; i++)
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[i],
                        incr, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
            else if (strTiposCircs.Equals("2C"))
            {
                // 2C: centres [0] and [1], with radii [2].X and [2].Y; the segment joins the two
                // centres.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], kit.vtCanetas[6]);
                diametroMundo = 2 * kit.vtptr.VTPTR2D[2].X * kit.sizerConverteMundoParaPixel.Width;
                DesenhaCircunferencia(kit, kit.vtptr.VTPTR2D[0], diametroMundo, kit.vtCanetas[0]);
                diametroMundo = 2 * kit.vtptr.VTPTR2D[2].Y * kit.sizerConverteMundoParaPixel.Width;
                DesenhaCircunferencia(kit, kit.vtptr.VTPTR2D[1], diametroMundo, kit.vtCanetas[1]);
                incr = 5;
                for (int i = 0; i < kit.vtptr.VTPTR2D.Length - 1; i++)
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[i],
                        incr, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
        }
        /// <summary>
        /// Draws a hyperbola with axes parallel to the screen from a four-point record. [0] is the
        /// centre (X, Y); [3].X is divided by cosθ and [3].Y multiplies tanθ; [1] and [2] are only
        /// compared to pick the orientation. Samples over a full turn are kept if inside retrMundo,
        /// split into two branches by the centre, padded to a Bézier-ready length and drawn branch
        /// by branch. When [1] and [2] share neither X nor Y, nothing is drawn.
        /// </summary>
        public static void DesenhaHiperbole(kitGraficos kit, PointF[] vtptr2dCF1F2SE, Pen caneta)
        {
            // Para o ruído das assintotas utilizar 360 pontos, e utilizará a função Math.tan
            // Para não haver ruído utilizar 180 pontos e a função Math.sin
            PointF[] vtptr2d = new PointF[360];
            PointF[] vtptr2d2, vtptrGraf, vtptrGraf2;
            float dp, dex, dey, theta, fncCoef;
            int k, i;
            dp = vtptr2dCF1F2SE[3].X;
            dex = vtptr2dCF1F2SE[3].Y;
            dey = vtptr2dCF1F2SE[0].X;
            float y0y = vtptr2dCF1F2SE[0].Y;
            // O foco F1 sempre está à direita de C, porém caso a assintota da hipérbole
            // seja horizontal (é um ramo de '('), o parâmetro a é igual a dey, 
            // caso contrário a é igual a dex
            if (vtptr2dCF1F2SE[1].Y == vtptr2dCF1F2SE[2].Y)
            {
                // Horizontal case: x = dp/cosθ + centre X and y = dex·tanθ + centre Y, the
                // secant–tangent form of (x−h)²/dp² − (y−k)²/dex² = 1. The step is 2π/359, so the
                // samples run from 0 to 2π inclusive.
                k = 0;int num = 0;
                fncCoef = (float)(2*Math.PI / (vtptr2d.Length-1));
                while (k < vtptr2d.Length)
                {
                    theta = k * fncCoef;
                    if (theta != Math.PI / 2.0)
                    {
                        vtptr2d[k].X = (float)(dp / Math.Cos(theta) +dey);
                        vtptr2d[k].Y = (float)(dex * Math.Tan(theta) + y0y);
                        // Samples outside the open world rectangle, including the huge values near
                        // cosθ = 0, are simply not counted here and are left out in the next pass.
                        if (vtptr2d[k].X > kit.retrMundo.Left && vtptr2d[k].X < kit.retrMundo.Right &&
                            vtptr2d[k].Y > kit.retrMundo.Top && vtptr2d[k].Y < kit.retrMundo.Bottom)
                            num++;
                        k++;
                    }
                }
                // The second pass copies the in-window samples in angle order. It counts those at
                // or left of the centre into dir and those to its right into esq.
                vtptr2d2 = new PointF[num];
                int dir = 0, esq = 0, indice = 0;
                for (i = 0; i < vtptr2d.Length; i++)
                {
                    if (vtptr2d[i].X > kit.retrMundo.Left && vtptr2d[i].X < kit.retrMundo.Right &&
                        vtptr2d[i].Y > kit.retrMundo.Top && vtptr2d[i].Y < kit.retrMundo.Bottom && indice < vtptr2d2.Length)
                    {
                        vtptr2d2[indice] = vtptr2d[i];
                        indice++;
                        if (vtptr2d[i].X <= dey)
                            dir++;
                        else
                            esq++;
                    }
                }
                // Splits the kept samples by side of the centre. The guards keep indices within
                // the sizes counted above.
                PointF[] vtptr2dDir = new PointF[dir];
                PointF[] vtptr2dEsq = new PointF[esq];
                indice = 0; int indiceEsq = 0;
                for (i = 0; i < vtptr2d2.Length; i++)
                {
                    if (vtptr2d2[i].X <= dey)
                    {
                        if (indice < vtptr2dDir.Length)
                        {
                            vtptr2dDir[indice] = vtptr2d2[i];
                            indice++;
                        }
                    }
                    else
                    {
                        if (indiceEsq < vtptr2dEsq.Length)
                        {
                            vtptr2dEsq[indiceEsq] = vtptr2d2[i];
                            indiceEsq++;
                        }
                    }
                }
                // Rounds the branch size up to 3k+1 points, the count DrawBeziers accepts.
                // Example: dir 11 gives 10 → 12 → 13, padded with 2 copies of the last point. dir
                // 10 gives 10 unchanged. dir 0 gives 1, and the branch is skipped.
                int ii = dir - 1;
                while (ii % 3 != 0)
                    ii++;
                ii++;
                // Curva com concavidade a direita:
                vtptrGraf = new PointF[ii];
                for (i = 0; i < vtptrGraf.Length && dir > 0; i++)
                {
                    if (i < vtptr2dDir.Length)
                    {
                        vtptrGraf[i].X = kit.retPlot.Left +
                            (vtptr2dDir[i].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width;
                        vtptrGraf[i].Y = kit.retPlot.Bottom -
                            (vtptr2dDir[i].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height;
                    }
                    else
                    {
                        // Padding repeats the last mapped point, which only adds zero-length curve
                        // pieces.
                        vtptrGraf[i].X = vtptrGraf[vtptr2dDir.Length - 1].X;
                        vtptrGraf[i].Y = vtptrGraf[vtptr2dDir.Length - 1].Y;
                    }
                }
                CGerais.Ordena(vtptrGraf, 2);
                if (dir > 0) kit.gr.DrawBeziers(caneta, vtptrGraf);
                // Curva com concavidade a esquerda:
                int ll = esq - 1;
                while (ll % 3 != 0)
                    ll++;
                ll++;
                vtptrGraf2 = new PointF[ll];
                for (i = 0; i < vtptrGraf2.Length && esq > 0; i++)
                {
                    if (i < vtptr2dEsq.Length)
                    {
                        vtptrGraf2[i].X = kit.retPlot.Left +
                            (vtptr2dEsq[i].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width;
                        vtptrGraf2[i].Y = kit.retPlot.Bottom -
                            (vtptr2dEsq[i].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height;
                    }
                    else
                    {
                        vtptrGraf2[i].X = vtptrGraf2[vtptr2dEsq.Length - 1].X;
                        vtptrGraf2[i].Y = vtptrGraf2[vtptr2dEsq.Length - 1].Y;
                    }
                }
                CGerais.Ordena(vtptrGraf2, 2);
                if (esq > 0) kit.gr.DrawBeziers(caneta, vtptrGraf2);
            }
            else if (vtptr2dCF1F2SE[1].X == vtptr2dCF1F2SE[2].X)
            {
                // Vertical case: the roles swap, with x = dex·tanθ + centre X and y = dp/cosθ +
                // centre Y. The branches are split by the centre's Y instead of its X.
                k = 0; int num = 0;
                fncCoef = (float)(2 * Math.PI / (vtptr2d.Length - 1));
                while (k < vtptr2d.Length)
                {
                    theta = k * fncCoef;
                    if (theta != Math.PI / 2.0)
                    {
                        vtptr2d[k].X = (float)(dex * Math.Tan(theta) + dey);
                        vtptr2d[k].Y = (float)(dp / Math.Cos(theta) + y0y);
                        if (vtptr2d[k].X > kit.retrMundo.Left && vtptr2d[k].X < kit.retrMundo.Right &&
                            vtptr2d[k].Y > kit.retrMundo.Top && vtptr2d[k].Y < kit.retrMundo.Bottom)
                            num++;
                        k++;
                    }
                }
                vtptr2d2 = new PointF[num];
                int dir = 0, esq = 0, indice = 0;
                for (i = 0; i < vtptr2d.Length; i++)
                {
                    if (vtptr2d[i].X > kit.retrMundo.Left && vtptr2d[i].X < kit.retrMundo.Right &&
                        vtptr2d[i].Y > kit.retrMundo.Top && vtptr2d[i].Y < kit.retrMundo.Bottom && indice < vtptr2d2.Length)
                    {
                        vtptr2d2[indice] = vtptr2d[i];
                        indice++;
                        if (vtptr2d[i].Y <= y0y)
                            dir++;
                        else
                            esq++;
                    }
                }
                PointF[] vtptr2dDir = new PointF[dir];
                PointF[] vtptr2dEsq = new PointF[esq];
                indice = 0; int indiceEsq = 0;
                for (i = 0; i < vtptr2d2.Length; i++)
                {
                    if (vtptr2d2[i].Y <= y0y)
                    {
                        if (indice < vtptr2dDir.Length)
                        {
                            vtptr2dDir[indice] = vtptr2d2[i];
                            indice++;
                        }
                    }
                    else
                    {
                        if (indiceEsq < vtptr2dEsq.Length)
                        {
                            vtptr2dEsq[indiceEsq] = vtptr2d2[i];
                            indiceEsq++;
                        }
                    }
                }
                int ii = dir - 1;
                while (ii % 3 != 0)
                    ii++;
                ii++;
                vtptrGraf = new PointF[ii];
                for (i = 0; i < vtptrGraf.Length && dir > 0; i++)
                {
                    if (i < vtptr2dDir.Length)
                    {
                        vtptrGraf[i].X = kit.retPlot.Left +
                            (vtptr2dDir[i].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width;
                        vtptrGraf[i].Y = kit.retPlot.Bottom -
                            (vtptr2dDir[i].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height;
                    }
                    else
                    {
                        vtptrGraf[i].X = vtptrGraf[vtptr2dDir.Length - 1].X;
                        vtptrGraf[i].Y = vtptrGraf[vtptr2dDir.Length - 1].Y;
                    }
                }
                CGerais.Ordena(vtptrGraf, 1);
                if (dir > 0) kit.gr.DrawBeziers(caneta, vtptrGraf);
                int ll = esq - 1;
                while (ll % 3 != 0)
                    ll++;
                ll++;
                vtptrGraf2 = new PointF[ll];
                for (i = 0; i < vtptrGraf2.Length && esq > 0; i++)
                {
                    if (i < vtptr2dEsq.Length)
                    {
                        vtptrGraf2[i].X = kit.retPlot.Left +
                            (vtptr2dEsq[i].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width;
                        vtptrGraf2[i].Y = kit.retPlot.Bottom -
                            (vtptr2dEsq[i].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height;
                    }
                    else
                    {
                        vtptrGraf2[i].X = vtptrGraf2[vtptr2dEsq.Length - 1].X;
                        vtptrGraf2[i].Y = vtptrGraf2[vtptr2dEsq.Length - 1].Y;
                    }
                }
                CGerais.Ordena(vtptrGraf2, 1);
                if (esq > 0) kit.gr.DrawBeziers(caneta, vtptrGraf2);
            }
        }
        /// <summary>
        /// Draws two hyperbolas in order with separate pens; each record follows DesenhaHiperbole's
        /// layout.
        /// </summary>
        public static void DesenhaHiperboles(kitGraficos kit, PointF[] vtptr2dCF1F2SE1, PointF[] vtptr2dCF1F2SE2, Pen canetaHiperbole1,
                                                                                              Pen canetaHiperbole2)
        {
            DesenhaHiperbole(kit, vtptr2dCF1F2SE1, canetaHiperbole1);
            DesenhaHiperbole(kit, vtptr2dCF1F2SE2, canetaHiperbole2);
        }
        /// <summary>
        /// Renders a conic scene chosen by kit.strTipo after the shared layout and linear grid.
        /// Ellipses and hyperbolas read a four-point record, copied out of kit.vtptr.VTPTR2D at a
        /// per-case offset into vtptr2dCF1F2SE. Parabolas take a vertex and a focus. Reference dots
        /// are then drawn with per-index pens, skipping entries that hold parameters rather than
        /// positions.
        /// </summary>
        public static void DesenhaGraficoConicas(kitGraficos kit)
        {
            string strTiposCircs = kit.strTipo;
            float incr = Convert.ToSingle(kit.fonteBase.Height);
            kit.gr.FillRectangle(kit.vtPinceis[5], kit.retGraphics);
            kit.retPlot = new Rectangle(
            new Point((int)(kit.retGraphics.Left + 4 * incr), (int)(kit.retGraphics.Top + 2 * incr)),
            new Size((int)(kit.retGraphics.Width - 5 * incr), (int)(kit.retGraphics.Height - 5 * incr)));
            kit.sizerConverteMundoParaPixel = new SizeF(kit.retPlot.Width / kit.retrMundo.Width,
                                                        kit.retPlot.Height / kit.retrMundo.Height);
            kit.gr.FillRectangle(kit.vtPinceis[4], kit.retPlot);
            kit.strTipo = "Linear";
            DesenhaLinhasDeGrade(kit, incr);
            DesenhaRotulos(kit, incr);
            DesenhaTituloGraficoNomesEixos(kit, incr);
            float incrPontos = 5;
            int k;
            // Scratch record reused for each ellipse or hyperbola. It is overwritten before each
            // use, so one array can feed two conics in the same case.
            PointF[] vtptr2dCF1F2SE = new PointF[4];
            SolidBrush pincel;
            Pen caneta;
            // 1P1E: segment [0]–[1] and ellipse record [1]..[4]. Dots cover indices 0 to Length−2,
            // the first in colour 2 and the rest in colour 3.
            if (strTiposCircs.Equals("1P1E"))
            {
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], 
                    kit.vtCanetas[1]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 1];
                DesenhaElipse(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length - 1; k++)
                {
                    if (k != 0)
                    {
                        pincel = kit.vtPinceis[3];
                        caneta = kit.vtCanetas[3];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[2];
                        caneta = kit.vtCanetas[2];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            else if (strTiposCircs.Equals("1P1H"))
            {
                // 1P1H: same layout as 1P1E, with a hyperbola instead of the ellipse.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], kit.vtCanetas[1]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 1];
                DesenhaHiperbole(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length - 1; k++)
                {
                    if (k != 0)
                    {
                        pincel = kit.vtPinceis[3];
                        caneta = kit.vtCanetas[3];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[2];
                        caneta = kit.vtCanetas[2];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            // 1P1P:
            else if (strTiposCircs.Equals("1P1P"))
            {
                // 1P1P: segment [0]–[1] and a parabola with vertex [1] and focus [2]. Every entry
                // is dotted, the first in colour 1.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], kit.vtCanetas[1]);
                DesenhaParabola(kit, kit.vtptr.VTPTR2D[1], kit.vtptr.VTPTR2D[2], kit.vtCanetas[0]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    if (k != 0)
                    {
                        pincel = kit.vtPinceis[3];
                        caneta = kit.vtCanetas[3];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[1];
                        caneta = kit.vtCanetas[1];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            // 1R1E:
            else if (strTiposCircs.Equals("1R1E"))
            {
                // 1R1E: the line comes from kit.ptrCoefs; segment [1]–[2]; ellipse record
                // [2]..[5]. Dots start at index 1, which gets colour 2.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[1], kit.vtptr.VTPTR2D[2], kit.vtCanetas[1]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 2];
                DesenhaElipse(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                DesenhaReta(kit, kit.vtCanetas[2]);
                for (k = 1; k < kit.vtptr.VTPTR2D.Length - 1; k++)
                {
                    if (k != 1)
                    {
                        pincel = kit.vtPinceis[3];
                        caneta = kit.vtCanetas[3];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[2];
                        caneta = kit.vtCanetas[2];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            // 1R1H:
            else if (strTiposCircs.Equals("1R1H"))
            {
                // 1R1H: like 1P1H, plus the line from kit.ptrCoefs.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], kit.vtCanetas[1]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 1];
                DesenhaHiperbole(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                DesenhaReta(kit, kit.vtCanetas[2]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length - 1; k++)
                {
                    if (k != 0)
                    {
                        pincel = kit.vtPinceis[3];
                        caneta = kit.vtCanetas[3];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[2];
                        caneta = kit.vtCanetas[2];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            // 1R1P:
            else if (strTiposCircs.Equals("1R1P"))
            {
                // 1R1P: [0] and [1] are two points of the line, [2]–[3] is a segment, and the
                // parabola has vertex [3] and focus [4]. Dots start at index 2.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[2], kit.vtptr.VTPTR2D[3], kit.vtCanetas[1]);
                DesenhaParabola(kit, kit.vtptr.VTPTR2D[3], kit.vtptr.VTPTR2D[4], kit.vtCanetas[0]);
                DesenhaReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], kit.vtCanetas[2]);
                for (k = 2; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    if (k != 2)
                    {
                        pincel = kit.vtPinceis[3];
                        caneta = kit.vtCanetas[3];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[2];
                        caneta = kit.vtCanetas[2];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            // 2R1E:
            else if (strTiposCircs.Equals("2R1E"))
            {
                // 2R1E: [0] and [1] are coefficient pairs, [2] and [3] are joined to the ellipse
                // centre [4], and the ellipse record is [4]..[7]. Dots cover indices 2 to
                // Length−2: [2] in colour 1, [3] in colour 2, the rest in colour 3.
                for (k = 0; k < 2; k++)
                    DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[k + 2], kit.vtptr.VTPTR2D[4], kit.vtCanetas[6]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 4];
                DesenhaElipse(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                for (k = 0; k < 2; k++)
                    DesenhaReta(kit, kit.vtptr.VTPTR2D[k], kit.vtCanetas[k + 1]);
                for (k = 2; k < kit.vtptr.VTPTR2D.Length - 1; k++)
                {
                    if (k != 2 && k != 3)
                    {
                        pincel = kit.vtPinceis[3];
                        caneta = kit.vtCanetas[3];
                    }
                    else if (k == 2)
                    {
                        pincel = kit.vtPinceis[1];
                        caneta = kit.vtCanetas[1];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[2];
                        caneta = kit.vtCanetas[2];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            // 2R_1H:
            else if (strTiposCircs.Equals("2R1H"))
            {
                // 2R1H: same layout as 2R1E, with a hyperbola record at [4]..[7].
                for (k = 0; k < 2; k++)
                    DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[k + 2], kit.vtptr.VTPTR2D[4], kit.vtCanetas[6]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 4];
                DesenhaHiperbole(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                for (k = 0; k < 2; k++)
                    DesenhaReta(kit, kit.vtptr.VTPTR2D[k], kit.vtCanetas[k + 1]);
                for (k = 2; k < kit.vtptr.VTPTR2D.Length - 1; k++)
                {
                    if (k != 2 && k != 3)
                    {
                        pincel = kit.vtPinceis[3];
                        caneta = kit.vtCanetas[3];
                    }
                    else if (k == 2)
                    {
                        pincel = kit.vtPinceis[1];
                        caneta = kit.vtCanetas[1];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[2];
                        caneta = kit.vtCanetas[2];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            // 2R1P:
            else if (strTiposCircs.Equals("2R1P"))
            {
                // kit.vtptr.VTPTR2D[0], e [1] shape reta inferior
                // kit.vtptr.VTPTR2D[2], [3] reta esuperior
                // kit.vtptr.VTPTR2D[4], [5] shape parábola
                for (k = 0; k < 2; k++)
                    DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[k + 4], kit.vtptr.VTPTR2D[6], kit.vtCanetas[6]);
                // The parabola has its vertex at [6] and its focus at [7]; the lines pass through
                // the point pairs [0]–[1] and [2]–[3]. Dots start at index 4: [4] in colour 1, [5]
                // in colour 2, the rest in colour 3.
                DesenhaParabola(kit,kit.vtptr.VTPTR2D[6], kit.vtptr.VTPTR2D[7], kit.vtCanetas[0]);
                for (k = 0; k < 2; k++)
                    DesenhaReta(kit, kit.vtptr.VTPTR2D[2 * k], kit.vtptr.VTPTR2D[2 * k + 1], kit.vtCanetas[k + 1]);
                for (k = 4; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    if (k != 4 && k != 5)
                    {
                        pincel = kit.vtPinceis[3];
                        caneta = kit.vtCanetas[3];
                    }
                    else if (k == 4)
                    {
                        pincel = kit.vtPinceis[1];
                        caneta = kit.vtCanetas[1];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[2];
                        caneta = kit.vtCanetas[2];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            // 2E:
            else if (strTiposCircs.Equals("2E"))
            {
                // 2E: ellipse records [0]..[3] and [4]..[7], with a segment joining their centres.
                // Dots skip index 3, which holds the first record's semi-axes. The loop stops at
                // Length−2, so with exactly eight entries index 7 is excluded too.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[4], kit.vtCanetas[6]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k];
                DesenhaElipse(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 4];
                DesenhaElipse(kit, vtptr2dCF1F2SE, kit.vtCanetas[1]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length - 1; k++)
                {
                    if (k != 3)
                    {
                        if (k < 3)
                        {
                            pincel = kit.vtPinceis[0];
                            caneta = kit.vtCanetas[0];
                        }
                        else
                        {
                            pincel = kit.vtPinceis[1];
                            caneta = kit.vtCanetas[1];
                        }
                        DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                            incrPontos, caneta, pincel);
                    }
                }
            }
            // 2H:
            else if (strTiposCircs.Equals("2H"))
            {
                // 2H: two hyperbola records laid out as in 2E.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[4], kit.vtCanetas[6]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k];
                DesenhaHiperbole(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 4];
                DesenhaHiperbole(kit, vtptr2dCF1F2SE, kit.vtCanetas[1]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length - 1; k++)
                {
                    if (k != 3)
                    {
                        if (k < 3)
                        {
                            pincel = kit.vtPinceis[0];
                            caneta = kit.vtCanetas[0];
                        }
                        else
                        {
                            pincel = kit.vtPinceis[1];
                            caneta = kit.vtCanetas[1];
                        }
                        DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                            incrPontos, caneta, pincel);
                    }
                }
            }
            // 2P:
            else if (strTiposCircs.Equals("2P"))
            {
                // 2P: parabolas with vertex [0]/focus [1] and vertex [2]/focus [3], plus a segment
                // between the vertices. The first two dots use colour 0, the others colour 1.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[2], kit.vtCanetas[6]);
                DesenhaParabola(kit,kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], kit.vtCanetas[0]);
                DesenhaParabola(kit,kit.vtptr.VTPTR2D[2], kit.vtptr.VTPTR2D[3], kit.vtCanetas[1]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    if (k < 2)
                    {
                        pincel = kit.vtPinceis[0];
                        caneta = kit.vtCanetas[0];
                    }
                    else
                    {
                        pincel = kit.vtPinceis[1];
                        caneta = kit.vtCanetas[1];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            // 1E1H:
            else if (strTiposCircs.Equals("1E1H"))
            {
                // 1E1H: ellipse record [0]..[3] and hyperbola record [4]..[7].
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[4], kit.vtCanetas[6]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k];
                DesenhaElipse(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 4];
                DesenhaHiperbole(kit, vtptr2dCF1F2SE, kit.vtCanetas[1]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length - 1; k++)
                {
                    if (k != 3)
                    {
                        if (k < 3)
                        {
                            pincel = kit.vtPinceis[0];
                            caneta = kit.vtCanetas[0];
                        }
                        else
                        {
                            pincel = kit.vtPinceis[1];
                            caneta = kit.vtCanetas[1];
                        }
                        DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                            incrPontos, caneta, pincel);
                    }
                }
            }
            // 1E1P:
            else if (strTiposCircs.Equals("1E1P"))
            {
                // 1E1P: ellipse record [0]..[3] and a parabola with vertex [4] and focus [5].
                // Every index except 3 is dotted.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[4], kit.vtCanetas[6]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k];
                DesenhaElipse(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                DesenhaParabola(kit,kit.vtptr.VTPTR2D[4], kit.vtptr.VTPTR2D[5], kit.vtCanetas[1]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    if (k != 3)
                    {
                        if (k < 3)
                        {
                            pincel = kit.vtPinceis[0];
                            caneta = kit.vtCanetas[0];
                        }
                        else
                        {
                            pincel = kit.vtPinceis[1];
                            caneta = kit.vtCanetas[1];
                        }
                        DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                            incrPontos, caneta, pincel);
                    }
                }
            }
            // 1H1P:
            else if (strTiposCircs.Equals("1H1P"))
            {
                // 1H1P: hyperbola record [0]..[3] and a parabola with vertex [4] and focus [5].
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0],
                                  kit.vtptr.VTPTR2D[4], kit.vtCanetas[6]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k];
                DesenhaHiperbole(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                DesenhaParabola(kit, kit.vtptr.VTPTR2D[4],
                                         kit.vtptr.VTPTR2D[5], kit.vtCanetas[1]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    if (k != 3)
                    {
                        if (k < 3)
                        {
                            pincel = kit.vtPinceis[0];
                            caneta = kit.vtCanetas[0];
                        }
                        else
                        {
                            pincel = kit.vtPinceis[1];
                            caneta = kit.vtCanetas[1];
                        }
                        DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                            incrPontos, caneta, pincel);
                    }
                }
            }
            // 1E1H1P:
            else if (strTiposCircs.Equals("1E1H1P"))
            {
                // 1E1H1P: segments join the three conic anchors [0], [4] and [8] into a triangle.
                // Ellipse record [0]..[3], hyperbola record [4]..[7], parabola vertex [8] and
                // focus [9]. Indices 3 and 7 hold parameters and get no dot.
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0],
                                 kit.vtptr.VTPTR2D[4], kit.vtCanetas[6]);
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0],
                                 kit.vtptr.VTPTR2D[8], kit.vtCanetas[6]);
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[4],
                                 kit.vtptr.VTPTR2D[8], kit.vtCanetas[6]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k];
                DesenhaElipse(kit, vtptr2dCF1F2SE, kit.vtCanetas[0]);
                for (k = 0; k < vtptr2dCF1F2SE.Length; k++)
                    vtptr2dCF1F2SE[k] = kit.vtptr.VTPTR2D[k + 4];
                DesenhaHiperbole(kit, vtptr2dCF1F2SE, kit.vtCanetas[1]);
                DesenhaParabola(kit, kit.vtptr.VTPTR2D[8],
                                     kit.vtptr.VTPTR2D[9], kit.vtCanetas[2]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    if (k != 3 && k != 7)
                    {
                        if (k < 3)
                        {
                            pincel = kit.vtPinceis[0];
                            caneta = kit.vtCanetas[0];
                        }
                        else if (k < 7)
                        {
                            pincel = kit.vtPinceis[1];
                            caneta = kit.vtCanetas[1];
                        }
                        else
                        {
                            pincel = kit.vtPinceis[2];
                            caneta = kit.vtCanetas[2];
                        }
                        DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                            incrPontos, caneta, pincel);
                    }
                }
            }
        }
        /// <summary>
        /// Renders a straight-line scene chosen by kit.strTipo, with the shared layout and linear
        /// grid. Lines given by two points go through the two-point DesenhaReta, which switches to
        /// a vertical stroke when both X values match. The AB cases pass coefficient pairs instead,
        /// and each such call overwrites kit.ptrCoefs.
        /// </summary>
        public static void DesenhaGraficoRetas(kitGraficos kit)
        {
            string strTiposRetas = kit.strTipo;
            float incr = Convert.ToSingle(kit.fonteBase.Height);
            kit.gr.FillRectangle(kit.vtPinceis[5], kit.retGraphics);
            kit.retPlot = new Rectangle(
            new Point((int)(kit.retGraphics.Left + 4 * incr), (int)(kit.retGraphics.Top + 2 * incr)),
            new Size((int)(kit.retGraphics.Width - 5 * incr), (int)(kit.retGraphics.Height - 5 * incr)));
            kit.sizerConverteMundoParaPixel = new SizeF(kit.retPlot.Width / kit.retrMundo.Width,
                                                        kit.retPlot.Height / kit.retrMundo.Height);
            kit.gr.FillRectangle(kit.vtPinceis[4], kit.retPlot);
            kit.strTipo = "Linear";
            DesenhaLinhasDeGrade(kit, incr);
            DesenhaRotulos(kit, incr);
            DesenhaTituloGraficoNomesEixos(kit, incr);
            float incrPontos = 5;
            int k;
            Pen caneta;
            SolidBrush pincel;
            // 1P1P: the line through [0] and [1], with segments from both to point [2]. The two
            // line points are dotted in colour 3 and the rest in colour 1.
            if (strTiposRetas.Equals("1P1P"))
            {
                DesenhaReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], kit.vtCanetas[0]);
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[2], kit.vtCanetas[1]);
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[1], kit.vtptr.VTPTR2D[2], kit.vtCanetas[1]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    caneta = kit.vtCanetas[1];
                    pincel = kit.vtPinceis[1];
                    if (k < 2)
                    {
                        caneta = kit.vtCanetas[3];
                        pincel = kit.vtPinceis[3];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            else if (strTiposRetas.Equals("1P1R"))
            {
                // 1P1R: the line through [0] and [1], and the segment [2]–[3].
                DesenhaReta(kit, kit.vtptr.VTPTR2D[0], kit.vtptr.VTPTR2D[1], kit.vtCanetas[0]);
                DesenhaSegmentoReta(kit, kit.vtptr.VTPTR2D[2], kit.vtptr.VTPTR2D[3], kit.vtCanetas[1]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    caneta = kit.vtCanetas[1];
                    pincel = kit.vtPinceis[1];
                    if (k < 2)
                    {
                        caneta = kit.vtCanetas[3];
                        pincel = kit.vtPinceis[3];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            else if (strTiposRetas.Equals("1R1R"))
            {
                // 1R1R: lines through [0]–[1] and [2]–[3]. Dots take the colour of their line, and
                // any entry from index 4 on uses colour 3.
                for (k = 0; k < 2; k++)
                    DesenhaReta(kit, kit.vtptr.VTPTR2D[2 * k], kit.vtptr.VTPTR2D[2 * k + 1], kit.vtCanetas[k]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    if (k < 2)
                    {
                        caneta = kit.vtCanetas[0];
                        pincel = kit.vtPinceis[0];
                    }
                    else if (k < 4)
                    {
                        caneta = kit.vtCanetas[1];
                        pincel = kit.vtPinceis[1];
                    }
                    else
                    {   
                        caneta = kit.vtCanetas[3];
                        pincel = kit.vtPinceis[3];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            else if (strTiposRetas.Equals("1R1R1R"))
            {
                // 1R1R1R: three lines from consecutive point pairs, dotted in colours 0, 1 and 2,
                // then colour 3 for the remainder.
                for (k = 0; k < 3; k++)
                    DesenhaReta(kit, kit.vtptr.VTPTR2D[2 * k], kit.vtptr.VTPTR2D[2 * k + 1], kit.vtCanetas[k]);
                for (k = 0; k < kit.vtptr.VTPTR2D.Length; k++)
                {
                    if (k < 2)
                    {
                        caneta = kit.vtCanetas[0];
                        pincel = kit.vtPinceis[0];
                    }
                    else if (k < 4)
                    {
                        caneta = kit.vtCanetas[1];
                        pincel = kit.vtPinceis[1];
                    }
                    else if (k < 6)
                    {
                        caneta = kit.vtCanetas[2];
                        pincel = kit.vtPinceis[2];
                    }
                    else
                    {
                        caneta = kit.vtCanetas[3];
                        pincel = kit.vtPinceis[3];
                    }
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, caneta, pincel);
                }
            }
            else if (strTiposRetas.Equals("1R1RAB"))
            {
                // 1R1RAB: [0] and [1] are coefficient pairs, so only entries from index 2 on are
                // positions to dot.
                for (k = 0; k < 2; k++)
                    DesenhaReta(kit, kit.vtptr.VTPTR2D[k], kit.vtCanetas[k]);
                for (k = 2; k < kit.vtptr.VTPTR2D.Length; k++)
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
            else if (strTiposRetas.Equals("1R1R1RAB"))
            {
                // 1R1R1RAB: three coefficient pairs in [0]..[2], with positions from index 3 on.
                for (k = 0; k < 3; k++)
                    DesenhaReta(kit, kit.vtptr.VTPTR2D[k], kit.vtCanetas[k]);
                for (k = 3; k < kit.vtptr.VTPTR2D.Length; k++)
                    DesenhaCirculo(kit, kit.vtptr.VTPTR2D[k],
                        incrPontos, kit.vtCanetas[3], kit.vtPinceis[3]);
            }
        }
        /// <summary>
        /// Draws each point as a vertical stick from its mapped height down to retPlot.Bottom,
        /// which is world Y = retrMundo.Top. Unlike the scene methods, it leaves kit.strTipo
        /// unchanged, so the grid and labels follow the caller's type.
        /// </summary>
        public static void DesenhaGraficoHist(kitGraficos kit)
        {
            float incr = Convert.ToSingle(kit.fonteBase.Height);
            kit.gr.FillRectangle(kit.vtPinceis[5], kit.retGraphics);
            kit.retPlot = new Rectangle(
  new Point((int)(kit.retGraphics.Left + 4 * incr),(int)(kit.retGraphics.Top + 2 * incr)),
  new Size((int)(kit.retGraphics.Width - 5 * incr),(int)(kit.retGraphics.Height - 5 * incr)));
            kit.sizerConverteMundoParaPixel = new SizeF(kit.retPlot.Width / kit.retrMundo.Width,
                                                        kit.retPlot.Height / kit.retrMundo.Height);
            kit.gr.FillRectangle(kit.vtPinceis[4], kit.retPlot);
            DesenhaLinhasDeGrade(kit, incr);
            DesenhaRotulos(kit, incr);
            DesenhaTituloGraficoNomesEixos(kit, incr);
            PointF ptrGraf1, ptrGraf2;
            for (int i = 0; i < kit.vtptr.VTPTR2D.Length; i++)
            {
                ptrGraf1 = new PointF(kit.retPlot.Left +
                    (kit.vtptr.VTPTR2D[i].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                                        kit.retPlot.Bottom -
                    (kit.vtptr.VTPTR2D[i].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
                ptrGraf2 = new PointF(ptrGraf1.X, kit.retPlot.Bottom);
                kit.gr.DrawLine(kit.vtCanetas[0], ptrGraf1, ptrGraf2);
            }
        }
        /// <summary>
        /// Fills a Chart with the data series and a fitted line, then sets titles, fonts and axes.
        /// Series are recreated from kitc.strsNomesSeries. Series 0 gets kitc.vtptrSerie1, and when
        /// more than one series type is given, series 1 gets the two end points of the fitted line.
        /// For Linear, MonologY and Dilog the fit comes from CRegressaoLinear, and the axes are
        /// made logarithmic where the type needs it.
        /// </summary>
        public static void DesenhaGraficos(kitCharts kitc, Chart chart)
        {
            int i;
            // Clearing the series first means repeated calls do not stack old series.
            chart.Series.Clear();
            for (i = 0; i < kitc.strsNomesSeries.Length; i++)
                chart.Series.Add(kitc.strsNomesSeries[i]);
            // The style arrays are indexed by series, so vtTiposSerie must not be longer than the
            // name list, vtCoresSeries or vtiLarguraSeries.
            for (i = 0; i < kitc.vtTiposSerie.Length; i++)
            {
                chart.Series[i].ChartType = kitc.vtTiposSerie[i];
                chart.Series[i].Color = kitc.vtCoresSeries[i];
                chart.Series[i].BorderWidth = kitc.vtiLarguraSeries[i];
            }
            // Only series 0 receives the data points.
            for (i = 0; i < kitc.vtptrSerie1.Length; i++)
                chart.Series[0].Points.AddXY(kitc.vtptrSerie1[i].X, kitc.vtptrSerie1[i].Y);

            // Data extremes feed the axis-top searches and the fitted line's end points. dx,
            // declared with them, is a thousandth of the data's X range.
            PointF ptrMin = new PointF(CGerais.Minimo(kitc.vtptrSerie1, true), CGerais.Minimo(kitc.vtptrSerie1, false));
            PointF ptrMax = new PointF(CGerais.Maximo(kitc.vtptrSerie1, true), CGerais.Maximo(kitc.vtptrSerie1, false));
            // Axis minimums are the chosen start point, rounded to each axis's decimals, not the
            // data minimum.
            chart.ChartAreas[0].AxisX.Minimum = Math.Round(kitc.ptrInicial.X, kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisY.Minimum = Math.Round(kitc.ptrInicial.Y, kitc.ptNCasasDecimais.Y);

            // Desenha a reta ajustada aos pontos:
            float x0 = 0, y0 = 0, dx = (ptrMax.X - ptrMin.X) / 1000.0f,
                  x1 = 0, y1 = 0, ptrXmin = 0, ptrXmax = 0, ptrYmin = 0,
                  ptrYmax=0, inclinacao = 0, intercepcao=0;
            // Axis tops are found by stepping from kitc.ptrInicial by the increment until the data
            // maximum is covered. Example: start 0, increment 2.5 and data max X 9 give 2.5, 5,
            // 7.5, 10, so ptrXmax is 10. The increment must be positive for these loops to end.
            if (kitc.strTipo.Equals("Linear"))
            {
                ptrXmin = kitc.ptrInicial.X;
                ptrXmax = kitc.ptrInicial.X;
                while (ptrXmax < ptrMax.X)
                    ptrXmax += kitc.sizerIncrementos.Width;
                ptrYmin = kitc.ptrInicial.Y;
                ptrYmax = kitc.ptrInicial.Y;
                while (ptrYmax < ptrMax.Y)
                    ptrYmax += kitc.sizerIncrementos.Height;

                // Slope and intercept come from CRegressaoLinear, and fRL evaluates the line at a
                // given x.
                inclinacao = CRegressaoLinear.InclinacaoLinear(kitc.vtptrSerie1);
                intercepcao = CRegressaoLinear.IntercepcaoLinear(kitc.vtptrSerie1);
                // Rising line: it starts at ptrXmin, and its far end walks right from the data's
                // largest X in steps of dx until the line reaches ptrYmax. The far end therefore
                // sits at the top of the Y axis, and the search ends only once that height is
                // reached.
                if (inclinacao >= 0)
                {
                    x0 = ptrXmin;
                    y0 = CRegressaoLinear.fRL(inclinacao, intercepcao, x0);
                    x1 = ptrMax.X;
                    do
                    {
                        y1 = CRegressaoLinear.fRL(inclinacao, intercepcao, x1);
                        x1 = x1 + dx;
                    } while (y1 < ptrYmax);
                }
                else
                {
                    // Falling line: the right end is fixed at ptrXmax, and the left end walks left
                    // from the data's smallest X until the value reaches ptrYmax, so it also
                    // touches the axis top.
                    x1 = ptrXmax;
                    y1 = CRegressaoLinear.fRL(inclinacao, intercepcao, x1);
                    x0 = ptrMin.X;
                    do
                    {
                        y0 = CRegressaoLinear.fRL(inclinacao, intercepcao, x0);
                        x0 = x0 - dx;
                    } while (y0 < ptrYmax);
                }
            }
            else if (kitc.strTipo.Equals("MonologY"))
            {
                // MonologY: the Y axis uses base 10, and its top is found by multiplying the start
                // by 10, so ptrInicial.Y must be positive for the loop to grow. Example: start 1
                // and data max 450 give 10, 100, 1000.
                chart.ChartAreas[0].AxisY.IsLogarithmic = true;
                chart.ChartAreas[0].AxisY.LogarithmBase = 10;
                ptrXmin = kitc.ptrInicial.X;
                ptrXmax = kitc.ptrInicial.X;
                while (ptrXmax < ptrMax.X)
                    ptrXmax += kitc.sizerIncrementos.Width;
                ptrYmin = kitc.ptrInicial.Y;
                ptrYmax = kitc.ptrInicial.Y;
                while (ptrYmax < ptrMax.Y)
                    ptrYmax *= 10;

                // Exponential fit, evaluated by fRE. The end-point search repeats the Linear one.
                inclinacao = CRegressaoLinear.InclinacaoExponencial(kitc.vtptrSerie1);
                intercepcao = CRegressaoLinear.IntercepcaoExponencial(kitc.vtptrSerie1);
                if (inclinacao >= 0)
                {
                    x0 = ptrXmin;
                    y0 = CRegressaoLinear.fRE(inclinacao, intercepcao, x0);
                    x1 = ptrMax.X;
                    do
                    {
                        y1 = CRegressaoLinear.fRE(inclinacao, intercepcao, x1);
                        x1 = x1 + dx;
                    } while (y1 < ptrYmax);
                }
                else
                {
                    x1 = ptrXmax;
                    y1 = CRegressaoLinear.fRE(inclinacao, intercepcao, x1);
                    x0 = ptrMin.X;
                    do
                    {
                        y0 = CRegressaoLinear.fRE(inclinacao, intercepcao, x0);
                        x0 = x0 - dx;
                    } while (y0 < ptrYmax);
                }
            }
            else if (kitc.strTipo.Equals("Dilog"))
            {
                // Dilog: both axes are logarithmic and both tops are stepped by factors of 10. The
                // fit uses the power routines of CRegressaoLinear and fRP.
                chart.ChartAreas[0].AxisX.IsLogarithmic = true;
                chart.ChartAreas[0].AxisX.LogarithmBase = 10;
                chart.ChartAreas[0].AxisY.IsLogarithmic = true;
                chart.ChartAreas[0].AxisY.LogarithmBase = 10;
                ptrXmin = kitc.ptrInicial.X;
                ptrXmax = kitc.ptrInicial.X;
                while (ptrXmax < ptrMax.X)
                    ptrXmax *= 10;
                ptrYmin = kitc.ptrInicial.Y;
                ptrYmax = kitc.ptrInicial.Y;
                while (ptrYmax < ptrMax.Y)
                    ptrYmax *= 10;

                inclinacao = CRegressaoLinear.InclinacaoPotencial(kitc.vtptrSerie1);
                intercepcao = CRegressaoLinear.IntercepcaoPotencial(kitc.vtptrSerie1);
                if (inclinacao >= 0)
                {
                    x0 = ptrXmin;
                    y0 = CRegressaoLinear.fRP(inclinacao, intercepcao, x0);
                    x1 = ptrMax.X;
                    do
                    {
                        y1 = CRegressaoLinear.fRP(inclinacao, intercepcao, x1);
                        x1 = x1 + dx;
                    } while (y1 < ptrYmax);
                }
                else
                {
                    x1 = ptrXmax;
                    y1 = CRegressaoLinear.fRP(inclinacao, intercepcao, x1);
                    x0 = ptrMin.X;
                    do
                    {
                        y0 = CRegressaoLinear.fRP(inclinacao, intercepcao, x0);
                        x0 = x0 - dx;
                    } while (y0 < ptrYmax);
                }
            }
            // Series 1 shows the fitted line as just its two end points.
            if (kitc.vtTiposSerie.Length > 1)
            {
                PointF[] vtptrSerie2 = new PointF[] { new PointF(x0, y0), new PointF(x1, y1) };
                for (i = 0; i < vtptrSerie2.Length; i++)
                    chart.Series[1].Points.AddXY(vtptrSerie2[i].X, vtptrSerie2[i].Y);
            }
            // A new Arial 10 font is created on each call and shared by the title, axis titles and
            // labels.
            Font fonte = new Font("Arial", 10, FontStyle.Regular);
            chart.Titles.Clear();
            chart.Titles.Add(kitc.strTitulo);
            chart.Titles[0].Font = fonte;
            chart.ChartAreas[0].AxisX.Title = kitc.strTituloX;
            chart.ChartAreas[0].AxisX.TitleFont = fonte;
            chart.ChartAreas[0].AxisX.LabelStyle.Font = fonte;
            // Interval, Maximum and the minor grid spacing are rounded to the decimals set per
            // axis in kitc.ptNCasasDecimais.
            chart.ChartAreas[0].AxisX.Interval = Math.Round(kitc.sizerIncrementos.Width, kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisX.Maximum = Math.Round(ptrXmax,kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisY.Title = kitc.strTituloY;
            chart.ChartAreas[0].AxisY.TitleFont = fonte;
            chart.ChartAreas[0].AxisY.LabelStyle.Font = fonte;
            chart.ChartAreas[0].AxisY.Interval = Math.Round(kitc.sizerIncrementos.Height, kitc.ptNCasasDecimais.Y);
            chart.ChartAreas[0].AxisY.Maximum = Math.Round(ptrYmax, kitc.ptNCasasDecimais.Y);
            chart.ChartAreas[0].BorderDashStyle = ChartDashStyle.Solid;
            chart.ChartAreas[0].AxisX.MinorGrid.Interval =
                Math.Round(kitc.sizerIncrementosSecundarios.Width, kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisX.MinorGrid.LineColor = kitc.corLinhasSecundarias;
            chart.ChartAreas[0].AxisX.MinorGrid.Enabled = kitc.bLinhasSecundarias;
            chart.ChartAreas[0].AxisY.MinorGrid.Interval =
                Math.Round(kitc.sizerIncrementosSecundarios.Height, kitc.ptNCasasDecimais.Y);
            chart.ChartAreas[0].AxisY.MinorGrid.LineColor = kitc.corLinhasSecundarias;
            chart.ChartAreas[0].AxisY.MinorGrid.Enabled = kitc.bLinhasSecundarias;
            chart.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
            chart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
            chart.Update();

        }
        /// <summary>
        /// Draws a data plot on kit.gr: background, framed area, grid, labels and titles, then
        /// points and fit according to kit.strTipo. It keeps strTipo as given, so the grid, labels
        /// and DesenhaCirculo all follow the log mappings for MonologY, MonologBezierX and Dilog.
        /// </summary>
        public static void DesenhaGraficos(kitGraficos kit)
        {
            // Clears the whole surface first, then paints retGraphics and its border. Here the
            // plot area leaves 6·incr of width for margins, one incr more on the right than the
            // scene methods.
            kit.gr.Clear(kit.corFundo);
            float incr = Convert.ToSingle(kit.fonteBase.Height);
            kit.gr.FillRectangle(kit.vtPinceis[5], kit.retGraphics);
            kit.gr.DrawRectangle(kit.vtCanetas[4], kit.retGraphics);
            kit.retPlot = new Rectangle(
            new Point((int)(kit.retGraphics.Left + 4 * incr), (int)(kit.retGraphics.Top + 2 * incr)),
            new Size((int)(kit.retGraphics.Width - 6 * incr), (int)(kit.retGraphics.Height - 5 * incr)));
            kit.gr.FillRectangle(kit.vtPinceis[4], kit.retPlot);
            // The scale must be computed before the grid and every mapping below.
            kit.sizerConverteMundoParaPixel = new SizeF(kit.retPlot.Width / kit.retrMundo.Width,
                                                        kit.retPlot.Height / kit.retrMundo.Height);
            DesenhaLinhasDeGrade(kit, incr);
            DesenhaRotulos(kit, incr);
            DesenhaTituloGraficoNomesEixos(kit, incr);
            float diametro = 3;
            // Linear: dots at kit.vtptr and the line for kit.ptrCoefs. Passing kit.ptrCoefs to the
            // coefficient overload writes it back onto itself.
            if (kit.strTipo.Equals("Linear"))
            {
                DesenhaCirculos(kit, kit.vtptr, diametro,
                kit.vtCanetas[3], kit.vtPinceis[3]);
                DesenhaReta(kit, kit.ptrCoefs, kit.vtCanetas[5]);
            }
            else
            {
                if (kit.strTipo.Equals("MultiLinear"))
                {
                    // One pass per series in the matrix's second dimension. Each series is built
                    // by vtptreal2D with index i+1, dotted with pen and brush i, and drawn with
                    // its own fit from CGerais.CoefAngularLinear. vtCanetas and vtPinceis need at
                    // least as many entries as there are series, and kit.ptrCoefs ends up holding
                    // the last series' coefficients.
                    for (int i = 0; i < kit.mtptr2d.MTPTR2D.GetLength(1); i++)
                    {
                        DesenhaCirculos(kit, new vtptreal2D(kit.mtptr2d, i + 1), diametro,
                                        kit.vtCanetas[i], kit.vtPinceis[i]);
                        DesenhaReta(kit, CGerais.CoefAngularLinear(new vtptreal2D(kit.mtptr2d, i + 1)),
                            kit.vtCanetas[5]);
                    }

                }
                else if (kit.strTipo.Equals("MonologY"))
                {
                    // MonologY: DesenhaReta maps the exponential fit onto a log Y axis.
                    DesenhaCirculos(kit, kit.vtptr, diametro,
                    kit.vtCanetas[3], kit.vtPinceis[3]);
                    DesenhaReta(kit, kit.ptrCoefs, kit.vtCanetas[5]);
                }
                else if (kit.strTipo.Equals("MonologBezierX"))
                {
                    // MonologBezierX: the coefficient overload sets kit.ptrCoefs, but its log-X
                    // branch draws a Bézier through kit.vtptr rather than using them.
                    DesenhaCirculos(kit, kit.vtptr, diametro,
                    kit.vtCanetas[3], kit.vtPinceis[3]);
                    DesenhaReta(kit, kit.ptrCoefs, kit.vtCanetas[5]);
                }
                else if (kit.strTipo.Equals("Dilog"))
                {
                    // Dilog: the power fit is drawn on log–log axes.
                    DesenhaCirculos(kit, kit.vtptr, diametro,
                    kit.vtCanetas[3], kit.vtPinceis[3]);
                    DesenhaReta(kit, kit.ptrCoefs, kit.vtCanetas[5]);
                }
                else if (kit.strTipo.Equals("Pontos"))
                {
                    // Pontos: dots only, with no fitted line.
                    DesenhaCirculos(kit, kit.vtptr, diametro,
                        kit.vtCanetas[3], kit.vtPinceis[3]);
                }
                else if (kit.strTipo.Equals("SegmentosRetas"))
                    DesenhaSegmentosReta(kit, kit.vtCanetas[0]);
                else if (kit.strTipo.Equals("SegmentosRetasCoresDiferentes"))
                {
                    // SegmentosRetasCoresDiferentes: column 0 of kit.mtr holds X and each later
                    // column j holds a Y series, drawn as a polyline with pen j−1. The pixel array
                    // is fully rewritten for every column, so one buffer serves all of them.
                    PointF[] vtptrMundoE = new PointF[kit.mtr.GetLength(0)];
                    for (int j = 1; j < kit.mtr.GetLength(1); j++)
                    {
                        for (int k = 0; k < vtptrMundoE.Length; k++)
                        {
                            vtptrMundoE[k].X = kit.retPlot.Left +
                                (kit.mtr[k,0] - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width;
                            vtptrMundoE[k].Y = kit.retPlot.Bottom -
                                (kit.mtr[k, j] - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height;
                        }
                        kit.gr.DrawLines(kit.vtCanetas[j - 1], vtptrMundoE);
                    }
                }
                else if (kit.strTipo.Equals("PotencialBezier"))
                {
                    // PotencialBezier: dots plus the Bézier chain from DesenhaCurva.
                    DesenhaCirculos(kit, kit.vtptr, diametro,
                    kit.vtCanetas[3], kit.vtPinceis[3]);
                    DesenhaCurva(kit, kit.vtCanetas[5]);
                }
            }
        }
        /// <summary>
        /// Draws a bitmap unscaled, with its upper-left corner at pt.
        /// </summary>
        public static void DesenhaImagem(Graphics gr, Point pt, Bitmap bmp)
        {
            gr.DrawImage(bmp, pt);
        }
        /// <summary>
        /// Draws two bitmaps in order, so the second covers the first where they overlap.
        /// </summary>
        public static void DesenhaImagem(Graphics gr,
            Point ptE, Point ptS, Bitmap bmpE, Bitmap bmpS)
        {
            gr.DrawImage(bmpE, ptE);
            gr.DrawImage(bmpS, ptS);
        }
        /// <summary>
        /// Draws three bitmaps in order, each painted over the earlier ones.
        /// </summary>
        public static void DesenhaImagem(Graphics gr, Point ptE,
            Point ptM, Point ptS, Bitmap bmpE, Bitmap bmpM, Bitmap bmpS)
        {
            gr.DrawImage(bmpE, ptE);
            gr.DrawImage(bmpM, ptM);
            gr.DrawImage(bmpS, ptS);
        }
        /// <summary>
        /// Renders slice fatia of a CFantoma. CGerais.Converte writes the slice into a bitmap sized
        /// Colunas × Linhas, which is then resampled to bmpExibe's size and drawn at pt.
        /// </summary>
        public static void DesenhaImagem(Graphics gr,
            Point pt, uint fatia, CFantoma fan, Bitmap bmpExibe)
        {
            Bitmap bmp = new Bitmap((int)fan.Colunas, (int)fan.Linhas);
            CGerais.Converte((int)fatia, fan, bmp);
            // Only the parameter is reassigned. The caller's bmpExibe reference still points to
            // its old bitmap, of which only Size is read here.
            bmpExibe = new Bitmap(bmp, bmpExibe.Size);
            gr.DrawImage(bmpExibe, pt);
        }
        /// <summary>
        /// Draws minor grid lines first and major lines over them, for linear, semi-log, log–log
        /// and the Papel paper types. Major lines are spaced by kit.sizerdxy on linear axes and one
        /// per decade on log axes. Minor lines divide each cell evenly on linear axes and at log10
        /// positions on log axes.
        /// </summary>
        public static void DesenhaLinhasDeGrade(kitGraficos kit,float incr)
        {
            // b1 lists the linearly gridded types. The log flags below also require a positive
            // lower edge, as in AjustaRetrMundo.
            bool b1 = kit.strTipo.Equals("Linear") || kit.strTipo.Equals("MultiLinear") ||
                            kit.strTipo.Equals("SegmentosRetas") || kit.strTipo.Equals("SegmentosRetasCoresDiferentes") ||
                            kit.strTipo.Equals("PotencialBezier") || kit.strTipo.Equals("Histograma") ||
                                kit.strTipo.Equals("PapelLinear") || kit.strTipo.Equals("Pontos");
            bool bMonologY = kit.retrMundo.Top > 0 && (kit.strTipo.Equals("MonologY") ||
                                                          kit.strTipo.Equals("PapelMonologY"));
            bool bMonologX = kit.retrMundo.Left > 0 &&
                                (kit.strTipo.Equals("MonologX") || kit.strTipo.Equals("PapelMonologX") ||
                                                          kit.strTipo.Equals("MonologBezierX"));
            bool bDilog = kit.retrMundo.Left > 0 && kit.retrMundo.Top > 0 && 
                             (kit.strTipo.Equals("Dilog") || kit.strTipo.Equals("PapelDilog"));
            bool bPapeis = kit.strTipo.Equals("PapelLinear") || kit.strTipo.Equals("PapelMonologY") ||
                                                           kit.strTipo.Equals("PapelMonologX") ||
                                                                   kit.strTipo.Equals("PapelDilog");
            // Major line counts are one more than the number of cells. Example: width 10 and step
            // 2 give 6 lines. On a log axis the count is decades plus one, so Top 1 and Bottom
            // 1000 give 4.
            Point ntics = new Point(
                (int)(Math.Round(kit.retrMundo.Width /kit.sizerdxy.Width, 0)+1),
                (int)(Math.Round(kit.retrMundo.Height/kit.sizerdxy.Height)+1));
            if (bMonologY)
                ntics.Y = (int)(Math.Round(Math.Log10(kit.retrMundo.Bottom) - Math.Log10(kit.retrMundo.Top)) + 1);
            else if (bMonologX)
                ntics.X = (int)(Math.Round(Math.Log10(kit.retrMundo.Right) - Math.Log10(kit.retrMundo.Left)) + 1);
            else if (bDilog)
                ntics = new Point((int)(Math.Round(Math.Log10(kit.retrMundo.Right) - Math.Log10(kit.retrMundo.Left)) + 1),
                    (int)(Math.Round(Math.Log10(kit.retrMundo.Bottom) - Math.Log10(kit.retrMundo.Top)) + 1));
            float incrX = 0, incrY = 0, incrXMundo = 0, incrYMundo = 0;
            // dwidth, a third of the font height, is how far major lines run past the plot edge as
            // tick marks.
            float dwidth = incr / 3;
            // On a log axis each decade gets an equal share of the world height, so
            // i·incrYMundo·sy = i·retPlot.Height/(ntics.Y−1). That spreads the decades evenly
            // across the plot even though the linear scale does the mapping.
            if (bMonologY)
                incrYMundo = kit.retrMundo.Height/(ntics.Y - 1);
            else if (bMonologX)
                incrXMundo = kit.retrMundo.Width/(ntics.X - 1);
            else if (bDilog)
            {
                incrXMundo = kit.retrMundo.Width/(ntics.X - 1);
                incrYMundo = kit.retrMundo.Height/(ntics.Y - 1);
            }
            PointF[] vtptrLeftGE = new PointF[ntics.Y];
            PointF[] vtptrRightGD = new PointF[ntics.Y];
            PointF ptrE, ptrD;
            // Left ends start dwidth left of the plot and right ends stop at retPlot.Right. Y
            // positions count upward from retPlot.Bottom.
            for (int i = 0; i < ntics.Y; i++)
            {
                if (b1 || bMonologX)
                    incrY = i * kit.sizerdxy.Height;
                else if (bMonologY || bDilog)
                    incrY = i * incrYMundo;
                vtptrLeftGE[i] = new PointF(kit.retPlot.Left - dwidth,
                    kit.retPlot.Bottom - incrY * kit.sizerConverteMundoParaPixel.Height);
                vtptrRightGD[i] =
                    new PointF(kit.retPlot.Right, vtptrLeftGE[i].Y);
            }
            PointF[] vtptrTopV = new PointF[ntics.X];
            PointF[] vtptrBottomV = new PointF[ntics.X];
            // Vertical major lines run from dwidth below retPlot.Bottom up to retPlot.Top.
            for (int i = 0; i < ntics.X; i++)
            {
                if (b1 || bMonologY)
                    incrX = i * kit.sizerdxy.Width;
                else if (bMonologX || bDilog)
                    incrX = i * incrXMundo;
                vtptrTopV[i] = new PointF(kit.retPlot.Left + incrX * kit.sizerConverteMundoParaPixel.Width,
                                        kit.retPlot.Bottom + dwidth);
                vtptrBottomV[i] = new PointF(vtptrTopV[i].X, kit.retPlot.Top);
            }
            // Minor lines per decade step: (N+1)/9 with integer division, where N is the minor
            // count. With N = 8 the step is 1, and lines fall at 2..9. With N = 17 the step is 2,
            // lines fall at 1.5, 2, …, 9.5, and each whole value is drawn darker. The Y loop uses
            // ndxPorMundo, from the .Y count; the X loop uses ndyPorMundo, from the .X count.
            int ndxPorMundo = (kit.pti2dNRotulosSecudarios.Y + 1) / 9, ndyPorMundo = (kit.pti2dNRotulosSecudarios.X + 1) / 9;
            Pen canFundo = kit.vtCanetas[7];
            Pen canFrente = kit.vtCanetas[4];
            // A darker pen for whole-number log subdivisions, created on each call.
            Pen canFrentePotencia = new Pen(Color.FromArgb(100, 100, 100), 1);
            // Graph papers switch to pens 1 and 0 and never highlight the zero lines.
            if (bPapeis)
            {
                canFundo = kit.vtCanetas[1];
                canFrente = kit.vtCanetas[0];
            }
            // Minor lines are drawn for every cell between consecutive major lines, so nothing is
            // drawn beyond the last major line.
            for (int i = 0; i < ntics.Y - 1; i++)
            {
                // Colocando as frequências secundárias:
                if (b1 || bMonologX)
                {
                    incrY = i * kit.sizerdxy.Height;
                    // Linear minor lines split the cell into N+1 parts. Example: N = 4 gives lines
                    // at 1/5, 2/5, 3/5 and 4/5 of the step.
                    for (int k = 0; k < kit.pti2dNRotulosSecudarios.Y; k++)
                    {
                        ptrE = new PointF(kit.retPlot.Left,
                            kit.retPlot.Bottom - incrY * kit.sizerConverteMundoParaPixel.Height
                            -(k + 1)*kit.sizerdxy.Height * kit.sizerConverteMundoParaPixel.Height/
                            (kit.pti2dNRotulosSecudarios.Y+1));
                        ptrD = new PointF(kit.retPlot.Right, ptrE.Y);
                        kit.gr.DrawLine(canFundo, ptrE, ptrD);
                    }
                }
                else if (bMonologY || bDilog)
                {
                    for (int k = 1; k <= kit.pti2dNRotulosSecudarios.Y; k++)
                    {
                        // A log minor line sits at fraction log10(v) of the way from one major
                        // line to the next. Example: v = 2 lands about 30% of the way up the
                        // decade.
                        incrYMundo = (float)(k) / (float)(ndxPorMundo) + 1;
                        ptrE = new PointF(kit.retPlot.Left,
                            (float)(vtptrLeftGE[i].Y + (vtptrLeftGE[i + 1].Y - vtptrLeftGE[i].Y)*Math.Log10(incrYMundo)));
                        ptrD = new PointF(kit.retPlot.Right, ptrE.Y);
                        // Whole-number subdivisions in a finer log grid get the darker pen and
                        // start dwidth left of the plot.
                        if (ndxPorMundo > 1 && k >= ndxPorMundo && k % ndxPorMundo == 0)
                        {
                            ptrE.X -= dwidth;
                            kit.gr.DrawLine(canFrentePotencia, ptrE, ptrD);
                        }
                        else
                            kit.gr.DrawLine(canFundo, ptrE, ptrD);
                    }
                }
            }
            for (int i = 0; i < ntics.X - 1; i++)
            {
                // Colocando as frequências secundárias:
                if (b1 || bMonologY)
                {
                    incrX = i * kit.sizerdxy.Width;
                    for (int k = 0; k < kit.pti2dNRotulosSecudarios.X; k++)
                    {
                        ptrE = new PointF(kit.retPlot.Left + incrX * kit.sizerConverteMundoParaPixel.Width
                            +(k + 1)*kit.sizerdxy.Width * kit.sizerConverteMundoParaPixel.Width/
                         (kit.pti2dNRotulosSecudarios.X+1), kit.retPlot.Bottom);
                        ptrD = new PointF(ptrE.X, kit.retPlot.Top);
                        kit.gr.DrawLine(canFundo, ptrE, ptrD);
                    }
                }
                else if (bMonologX || bDilog)
                {
                    for (int k = 1; k <= kit.pti2dNRotulosSecudarios.X; k++)
                    {
                        // Vertical counterpart: fraction log10(v) of the horizontal span between
                        // two major lines.
                        incrXMundo = (float)(k) / (float)(ndyPorMundo) + 1;
                        ptrE = new PointF(
                        (float)(vtptrTopV[i].X + (vtptrTopV[i + 1].X - vtptrTopV[i].X) * Math.Log10(incrXMundo)),
                        kit.retPlot.Top);
                        ptrD = new PointF(ptrE.X, kit.retPlot.Bottom);
                        if (ndyPorMundo > 1 && k >= ndyPorMundo && k % ndyPorMundo == 0)
                        {
                            ptrD.Y += dwidth;
                            kit.gr.DrawLine(canFrentePotencia, ptrE, ptrD);
                        }
                        else
                            kit.gr.DrawLine(canFundo, ptrE, ptrD);
                    }
                }
            }
            for (int i = 0; i < ntics.Y; i++)
            {
                // World Y of the major line is recovered from its pixel position. The line whose
                // value equals zero is drawn with vtCanetas[5] as the X axis, unless a paper type
                // is drawn.
                incrY = kit.retrMundo.Top + (kit.retPlot.Bottom - vtptrLeftGE[i].Y) / kit.sizerConverteMundoParaPixel.Height;
                if (incrY != 0 || bPapeis)
                    kit.gr.DrawLine(canFrente, vtptrLeftGE[i], vtptrRightGD[i]);
                else
                    kit.gr.DrawLine(kit.vtCanetas[5], vtptrLeftGE[i], vtptrRightGD[i]);
            }
            for (int i = 0; i < ntics.X; i++)
            {
                // The same test on vertical lines marks the Y axis at world X = 0.
                incrX = kit.retrMundo.Left + (vtptrTopV[i].X - kit.retPlot.Left) / kit.sizerConverteMundoParaPixel.Width;
                if (incrX != 0 || bPapeis)
                    kit.gr.DrawLine(canFrente, vtptrTopV[i], vtptrBottomV[i]);
                else
                    kit.gr.DrawLine(kit.vtCanetas[5], vtptrTopV[i], vtptrBottomV[i]);
            }
        }
        /// <summary>
        /// Plots the same points in every series, so one data set can be shown at once in each
        /// series' chart type, for instance markers and a joined line. Axis maxima are the first
        /// grid steps from kitc.ptrInicial at or beyond the rounded data maximum, and no fit is
        /// drawn.
        /// </summary>
        public static void DesenhaPontosSegmentosLinhas(kitCharts kitc, Chart chart)
        {
            int i, j;
            chart.Series.Clear();
            for (i = 0; i < kitc.strsNomesSeries.Length; i++)
                chart.Series.Add(kitc.strsNomesSeries[i]);
            for (i = 0; i < kitc.vtTiposSerie.Length; i++)
            {
                chart.Series[i].ChartType = kitc.vtTiposSerie[i];
                chart.Series[i].Color = kitc.vtCoresSeries[i];
                chart.Series[i].BorderWidth = kitc.vtiLarguraSeries[i];
            }
            for (i = 0; i < kitc.vtptrSerie1.Length; i++)
            {
                for (j = 0; j < kitc.vtTiposSerie.Length; j++)
                    chart.Series[j].Points.AddXY(kitc.vtptrSerie1[i].X, kitc.vtptrSerie1[i].Y);
            }
            Font fonte = new Font("Arial", 10, FontStyle.Regular);
            chart.Titles.Clear();
            chart.Titles.Add(kitc.strTitulo);
            chart.Titles[0].Font = fonte;
            chart.ChartAreas[0].AxisX.Minimum = Math.Round(kitc.ptrInicial.X, kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisY.Minimum = Math.Round(kitc.ptrInicial.Y, kitc.ptNCasasDecimais.Y);
            // Data maxima are rounded to the axis decimals before the step search. Example: a
            // maximum of 9.96 with 1 decimal is searched as 10.0.
            PointF ptrMax = new PointF(CGerais.Maximo(kitc.vtptrSerie1,true),CGerais.Maximo(kitc.vtptrSerie1,false));
            ptrMax.X = (float)Math.Round(ptrMax.X, kitc.ptNCasasDecimais.X);
            ptrMax.Y = (float)Math.Round(ptrMax.Y, kitc.ptNCasasDecimais.Y);
            float leftRetrMundo = kitc.ptrInicial.X;
            // Steps until leftRetrMundo reaches the maximum: start 0, step 5 and max 12 give 15. A
            // positive step is needed for the loop to end.
            while (ptrMax.X > leftRetrMundo)
                leftRetrMundo += kitc.sizerIncrementos.Width;
            chart.ChartAreas[0].AxisX.Title = kitc.strTituloX;
            chart.ChartAreas[0].AxisX.TitleFont = fonte;
            chart.ChartAreas[0].AxisX.LabelStyle.Font = fonte;
            chart.ChartAreas[0].AxisX.Interval = Math.Round(kitc.sizerIncrementos.Width,kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisX.Maximum = Math.Round(leftRetrMundo,kitc.ptNCasasDecimais.X);
            float bottomRetrMundo = kitc.ptrInicial.Y;
            while (ptrMax.Y > bottomRetrMundo)
                bottomRetrMundo += kitc.sizerIncrementos.Height;
            chart.ChartAreas[0].AxisY.Title = kitc.strTituloY;
            chart.ChartAreas[0].AxisY.TitleFont = fonte;
            chart.ChartAreas[0].AxisY.LabelStyle.Font = fonte;
            chart.ChartAreas[0].AxisY.Interval = Math.Round(kitc.sizerIncrementos.Height,kitc.ptNCasasDecimais.Y);
            chart.ChartAreas[0].AxisY.Maximum = Math.Round(bottomRetrMundo,kitc.ptNCasasDecimais.Y);
            chart.ChartAreas[0].BorderDashStyle = ChartDashStyle.Solid;
            chart.ChartAreas[0].AxisX.MinorGrid.Interval =
                Math.Round(kitc.sizerIncrementosSecundarios.Width, kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisX.MinorGrid.LineColor = kitc.corLinhasSecundarias;
            chart.ChartAreas[0].AxisX.MinorGrid.Enabled = kitc.bLinhasSecundarias;
            chart.ChartAreas[0].AxisY.MinorGrid.Interval =
                Math.Round(kitc.sizerIncrementosSecundarios.Height, kitc.ptNCasasDecimais.Y);
            chart.ChartAreas[0].AxisY.MinorGrid.LineColor = kitc.corLinhasSecundarias;
            chart.ChartAreas[0].AxisY.MinorGrid.Enabled = kitc.bLinhasSecundarias;
            chart.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
            chart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
            chart.Update();
        }
        /// <summary>
        /// Plots two data sets from columns 1 and 2 of kitc.mtptrSeries1 in series 0 and 1. It also
        /// plots the polynomials vtrCoeficientes1 and vtrCoeficientes2, evaluated by
        /// CGerais.CalculaPolinomio, in series 2 and 3, so the chart needs at least four named
        /// series. Series 1 is filled using series 0's index, so the second column must have at
        /// least as many points as the first.
        /// </summary>
        private void DesenhaDoisPolinomios(kitCharts kitc, Chart chart, double[] vtrCoeficientes1, double[] vtrCoeficientes2)
        {
            chart.Series.Clear();
            PointF[] vtptrSerie1 = CGerais.Converte(kitc.mtptrSeries1, 1),
            vtptrSerie2 = CGerais.Converte(kitc.mtptrSeries1, 2);
            int i;
            for (i = 0; i < kitc.strsNomesSeries.Length; i++)
                chart.Series.Add(kitc.strsNomesSeries[i]);
            for (i = 0; i < kitc.vtTiposSerie.Length; i++)
            {
                chart.Series[i].ChartType = kitc.vtTiposSerie[i];
                chart.Series[i].Color = kitc.vtCoresSeries[i];
                chart.Series[i].BorderWidth = kitc.vtiLarguraSeries[i];
            }

            for (i = 0; i < vtptrSerie1.Length; i++)
            {
                chart.Series[0].Points.AddXY(vtptrSerie1[i].X, vtptrSerie1[i].Y);
                chart.Series[1].Points.AddXY(vtptrSerie2[i].X, vtptrSerie2[i].Y);
            }
            // The sample count is rounded up to 3k+1, as in VetorPontosBezier. Example: 20 points
            // give 19 → 21 → 22 samples.
            int Np = Math.Max(chart.Series[0].Points.Count, chart.Series[1].Points.Count) - 1;
            while (Np % 3 != 0)
                Np++;
            Np++;
            float x,y1,y2;
            float xMax = Math.Max(CGerais.Maximo(vtptrSerie1, true), CGerais.Maximo(vtptrSerie2, true));
            PointF ptrMax = new PointF(float.MinValue,float.MinValue);
            // Polynomials are sampled on the major X grid starting at kitc.ptrInicial. The loop
            // stops after the first sample beyond the largest data X, or after Np samples.
            for (i = 0; i < Np; i++)
            {
                x = kitc.ptrInicial.X + i * (kitc.sizerIncrementos.Width);
                y1 = (float)(CGerais.CalculaPolinomio(vtrCoeficientes1, x));
                chart.Series[2].Points.AddXY(x, y1);
                y2 = (float)(CGerais.CalculaPolinomio(vtrCoeficientes2, x));
                chart.Series[3].Points.AddXY(x, y2);
                ptrMax.X = Math.Max(ptrMax.X, x);
                // ptrMax tracks the largest sample X and the largest Y seen, which set the axis
                // tops below.
                ptrMax.Y = CGerais.Maximo(ptrMax.Y, y1, y2);
                if (x > xMax)
                {
                    break;
                }
            }
            Font fonte = new Font("Arial", 10, FontStyle.Regular);
            chart.Titles.Clear();
            chart.Titles.Add(kitc.strTitulo);
            chart.Titles[0].Font = fonte;
            chart.ChartAreas[0].AxisX.Title = kitc.strTituloX;
            chart.ChartAreas[0].AxisX.TitleFont = fonte;
            chart.ChartAreas[0].AxisX.LabelStyle.Font = fonte;
            chart.ChartAreas[0].AxisX.Interval = Math.Round(kitc.sizerIncrementos.Width, kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisX.Minimum = Math.Round(kitc.ptrInicial.X, kitc.ptNCasasDecimais.X);
            // xMax is reused: first as the X axis top, then as the Y axis top, each stepped from
            // the start by its own increment.
            xMax = kitc.ptrInicial.X;
            while (xMax < ptrMax.X)
                xMax += kitc.sizerIncrementos.Width;
            chart.ChartAreas[0].AxisX.Maximum = Math.Round(xMax, kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisY.Title = kitc.strTituloY;
            chart.ChartAreas[0].AxisY.TitleFont = fonte;
            chart.ChartAreas[0].AxisY.LabelStyle.Font = fonte;
            chart.ChartAreas[0].AxisY.Interval = Math.Round(kitc.sizerIncrementos.Height, kitc.ptNCasasDecimais.Y);
            chart.ChartAreas[0].AxisY.Minimum = Math.Round(kitc.ptrInicial.Y, kitc.ptNCasasDecimais.Y);
            xMax = kitc.ptrInicial.Y;
            while (xMax < ptrMax.Y)
                xMax += kitc.sizerIncrementos.Height;
            chart.ChartAreas[0].AxisY.Maximum = Math.Round(xMax, kitc.ptNCasasDecimais.Y);
            chart.ChartAreas[0].BorderDashStyle = ChartDashStyle.Solid;
            chart.ChartAreas[0].AxisX.MinorGrid.Interval =
                Math.Round(kitc.sizerIncrementosSecundarios.Width, kitc.ptNCasasDecimais.X);
            chart.ChartAreas[0].AxisX.MinorGrid.LineColor = kitc.corLinhasSecundarias;
            chart.ChartAreas[0].AxisX.MinorGrid.Enabled = kitc.bLinhasSecundarias;
            chart.ChartAreas[0].AxisY.MinorGrid.Interval =
                Math.Round(kitc.sizerIncrementosSecundarios.Height, kitc.ptNCasasDecimais.Y);
            chart.ChartAreas[0].AxisY.MinorGrid.LineColor = kitc.corLinhasSecundarias;
            chart.ChartAreas[0].AxisY.MinorGrid.Enabled = kitc.bLinhasSecundarias;
            chart.ChartAreas[0].AxisX.MajorGrid.Enabled = true;
            chart.ChartAreas[0].AxisY.MajorGrid.Enabled = true;
            chart.Update();
        }

        /// <summary>
        /// Writes numeric labels under the vertical major lines and left of the horizontal ones,
        /// using the same tick counts and spacing as DesenhaLinhasDeGrade. Linear labels are Left +
        /// i·step. Log labels are the edge times 10^i, so a log axis starting at 2 reads 2, 20,
        /// 200.
        /// </summary>
        public static void DesenhaRotulos(kitGraficos kit, float incr)
        {
            bool bTipos = kit.strTipo.Equals("Linear") || kit.strTipo.Equals("MultiLinear") ||
                            kit.strTipo.Equals("SegmentosRetas") || kit.strTipo.Equals("SegmentosRetasCoresDiferentes") ||
                            kit.strTipo.Equals("Histograma") || kit.strTipo.Equals("PotencialBezier");
            bool bDilog = kit.retrMundo.Left > 0 && kit.retrMundo.Top > 0 && kit.strTipo.Equals("Dilog");
            bool bMonologY = kit.retrMundo.Top > 0 && kit.strTipo.Equals("MonologY");
            bool bMonologX = kit.retrMundo.Left > 0 && kit.strTipo.Equals("MonologBezierX");
            Point ntics = new Point(
                (int)(Math.Round(kit.retrMundo.Width/kit.sizerdxy.Width, 0)+1),
                (int)(Math.Round(kit.retrMundo.Height/kit.sizerdxy.Height)+1));
            if (bMonologY)
                ntics.Y = (int)(Math.Round(Math.Log10(kit.retrMundo.Bottom) - Math.Log10(kit.retrMundo.Top)) + 1);
            else if (bMonologX)
                ntics.X = (int)(Math.Round(Math.Log10(kit.retrMundo.Right) - Math.Log10(kit.retrMundo.Left)) + 1);
            else if (bDilog)
                ntics = new Point((int)(Math.Round(Math.Log10(kit.retrMundo.Right) - Math.Log10(kit.retrMundo.Left)) + 1),
                    (int)(Math.Round(Math.Log10(kit.retrMundo.Bottom) - Math.Log10(kit.retrMundo.Top)) + 1));
            float incrX = 0, incrY = 0, incrXMundo = 0, incrYMundo = 0;
            if (bMonologY)
                incrYMundo = kit.retrMundo.Height / (ntics.Y - 1);
            else if (bMonologX)
                incrXMundo = kit.retrMundo.Width / (ntics.X - 1);
            else if (bDilog)
            {
                incrXMundo = kit.retrMundo.Width / (ntics.X - 1);
                incrYMundo = kit.retrMundo.Height / (ntics.Y - 1);
            }
            // Pixel position of each major line: vtfY counts up from retPlot.Bottom and vtfX
            // counts right from retPlot.Left.
            float[] vtfY = new float[ntics.Y];
            float[] vtfX = new float[ntics.X];
            for (int i = 0; i < ntics.Y; i++)
            {
                if (bTipos || bMonologX)
                    incrY = i * kit.sizerdxy.Height;
                else if (bMonologY || bDilog)
                    incrY = i * incrYMundo;
                vtfY[i] = kit.retPlot.Bottom -
                                    (incrY) * kit.sizerConverteMundoParaPixel.Height;
            }
            for (int i = 0; i < ntics.X; i++)
            {
                if (bTipos || bMonologY)
                    incrX = i * kit.sizerdxy.Width;
                else if (bMonologX || bDilog)
                    incrX = i * incrXMundo;
                vtfX[i] = kit.retPlot.Left + (incrX) * kit.sizerConverteMundoParaPixel.Width;
            }
            float[] vtfXMundo = new float[ntics.X];
            PointF[] vtptrMundoGraf = new PointF[ntics.X];
            for (int i = 0; i < ntics.X; i++)
            {
                if (bTipos || bMonologY)
                {
                    incrX = i * kit.sizerdxy.Width;
                    vtfXMundo[i] = kit.retrMundo.Left + incrX;
                }
                else if (bMonologX || bDilog)
                {
                    incrX = i * incrXMundo;
                    vtfXMundo[i] = (float)(kit.retrMundo.Left*Math.Pow(10, i));
                }
                // Each X label starts a third of incr left of its line and a quarter of incr below
                // the plot.
                vtptrMundoGraf[i] = new PointF(vtfX[i] - incr / 3, kit.retPlot.Bottom + incr / 4);
            }
            float[] vtfYMundo = new float[ntics.Y];
            PointF[] vtptrMundoGraf2 = new PointF[ntics.Y];
            // Tracks the largest absolute Y label, whose integer digit count sets how far left the
            // Y labels start. Convert.ToInt32 throws OverflowException for values beyond the Int32
            // range.
            int i64MaisLongoYAbs = Int32.MinValue;
            for (int i = 0; i < ntics.Y; i++)
            {
                if (bTipos || bMonologX)
                {
                    incrY = i * kit.sizerdxy.Height;
                    vtfYMundo[i] = kit.retrMundo.Top + incrY;
                }
                else if (bMonologY || bDilog)
                {
                    incrY = i * incrYMundo;
                    vtfYMundo[i] = (float)(kit.retrMundo.Top * Math.Pow(10, i));
                }
                if (i64MaisLongoYAbs < Convert.ToInt32(Math.Abs(vtfYMundo[i])))
                    i64MaisLongoYAbs = Convert.ToInt32(Math.Abs(vtfYMundo[i]));
            }
            // Character estimate: the integer digits, plus the decimals and a point when decimals
            // are shown, with a minimum of 2. Example: a largest label of 250 with 2 decimals
            // gives 3 + 3 = 6 characters.
            int sDecimais = Convert.ToString(i64MaisLongoYAbs).Length;
            if (kit.pti2dNCasasDecimais.Y != 0)
                sDecimais += kit.pti2dNCasasDecimais.Y+1;
            if (sDecimais < 2)
                sDecimais = 2;
            for (int i = 0; i < ntics.Y; i++)
            {
                if (bTipos || bMonologX)
                    incrY = i * kit.sizerdxy.Height;
                else if (bMonologY || bDilog)
                    incrY = i * incrYMundo;
                // Each character is allowed half an incr, so 6 characters at incr 12 start the
                // label 36 px left of the plot. Raising it by incr/2 centres the text on its line.
                vtptrMundoGraf2[i] = new PointF(kit.retPlot.Left - (5 * (sDecimais * incr) / 10), vtfY[i] - incr / 2);
            }
            // A new Times New Roman 8 font is used for all labels. The text is rounded to
            // pti2dNCasasDecimais by CGerais.ArredondaEConverteParaString.
            Font fonte = new Font("Times New Roman", 8);
            for (int i = 0; i < ntics.X; i++)
                kit.gr.DrawString(CGerais.ArredondaEConverteParaString(vtfXMundo[i], kit.pti2dNCasasDecimais.X), 
                    fonte, kit.vtPinceis[6], vtptrMundoGraf[i]);
            for (int i = 0; i < ntics.Y; i++)
                kit.gr.DrawString(CGerais.ArredondaEConverteParaString(vtfYMundo[i], kit.pti2dNCasasDecimais.Y), 
                    fonte, kit.vtPinceis[6], vtptrMundoGraf2[i]);
        }
        /// <summary>
        /// Draws blank graph paper: a margin of one incr on every side, the grid for the paper type
        /// in kit.strTipo, and a 1.5 px black frame over its edge. No labels or titles are drawn.
        /// </summary>
        public static void DesenhaPapeis(kitGraficos kit)
        {
            float incr = Convert.ToSingle(kit.fonteBase.Height);
            kit.gr.FillRectangle(kit.vtPinceis[5], kit.retGraphics);
            kit.retPlot = new Rectangle(
            new Point((int)(kit.retGraphics.Left + incr), (int)(kit.retGraphics.Top + incr)),
            new Size((int)(kit.retGraphics.Width - 2 * incr), (int)(kit.retGraphics.Height - 2 * incr)));
            kit.gr.FillRectangle(kit.vtPinceis[4], kit.retPlot);
            kit.sizerConverteMundoParaPixel = new SizeF(kit.retPlot.Width / kit.retrMundo.Width,
                                                      kit.retPlot.Height / kit.retrMundo.Height);
            DesenhaLinhasDeGrade(kit, incr);
            kit.gr.DrawRectangle(new Pen(Color.Black, 1.5f), kit.retPlot);
        }
        /// <summary>
        /// Draws an axis-aligned parabola from its vertex and focus. The axis is horizontal when
        /// both share Y and vertical when both share X; any other pair returns without drawing.
        /// With d the vertex–focus distance, p2 = 4d, and samples satisfy (y−yv)² = p2(x−xv) or
        /// (x−xv)² = p2(y−yv). Example: vertex (0,0) and focus (1,0) give y² = 4x, and at θ = π/4
        /// the sample is (4,4).
        /// </summary>
        public static void DesenhaParabola(kitGraficos kit, PointF ptr2dVertice,
            PointF ptr2dFoco, Pen canetaParabola)
        {
            // Para o ruído abaixo utilizar 180 pontos
            PointF[] vtptr2d = new PointF[180];
            PointF[] vtptr2d2, vtptrGraf;
            float dp, xv, yv, fncCoef;
            float xf = ptr2dFoco.X;
            float yf = ptr2dFoco.Y;
            xv = ptr2dVertice.X;
            yv = ptr2dVertice.Y;
            dp = 2 * CGeo.DistanciaPontoPonto(ptr2dFoco, ptr2dVertice);
            int i;
            float anguloRad, f, fptanguloRad;
            float p2 = 2 * dp;
            // Se o foco estiver abaixo e à esquerda de C(modelo parábola com o ramo decrescente)
            // p recebe seu sinal negativo
            if ((yf == yv && xf < xv) || (xf == xv && yf < yv))
                p2 = -p2;
            
            // Takes 180 samples over 0 to 2π in steps of 2π/179. Samples where the cotangent or
            // tangent blows up fall outside retrMundo and are dropped by the window test.
            i = 0; int num = 0;
            fncCoef = (float)(2 * Math.PI / (vtptr2d.Length - 1));
            while (i < vtptr2d.Length)
            {
                anguloRad = i * fncCoef;
                if (yf == yv)
                {
                    if (anguloRad != Math.PI && anguloRad != Math.PI * 2.0)
                    {
                        fptanguloRad = (float)(Math.Cos(anguloRad) / Math.Sin(anguloRad));
                        f = (float)(Math.Pow(fptanguloRad,2));
                        vtptr2d[i].X = p2 * f + xv;
                        vtptr2d[i].Y = p2 * fptanguloRad + yv;
                        if (vtptr2d[i].X > kit.retrMundo.Left && vtptr2d[i].X < kit.retrMundo.Right &&
                            vtptr2d[i].Y > kit.retrMundo.Top && vtptr2d[i].Y < kit.retrMundo.Bottom)
                            num++;
                        i++;
                    }
                }
                else if (xf == xv)
                {
                    if (anguloRad != Math.PI / 2.0)
                    {
                        fptanguloRad = (float)(Math.Tan(anguloRad));
                        f = (float)(Math.Pow(fptanguloRad, 2));
                        vtptr2d[i].X = p2 * fptanguloRad + xv;
                        vtptr2d[i].Y = p2 * f + yv;
                        if (vtptr2d[i].X > kit.retrMundo.Left && vtptr2d[i].X < kit.retrMundo.Right &&
                            vtptr2d[i].Y > kit.retrMundo.Top && vtptr2d[i].Y < kit.retrMundo.Bottom)
                            num++;
                        i++;
                    }
                }
                else return;
            }
            // Only samples strictly inside retrMundo are kept, in angle order.
            vtptr2d2 = new PointF[num];
            int indice = 0;
            for (i = 0; i < vtptr2d.Length; i++)
            {
                if (vtptr2d[i].X > kit.retrMundo.Left && vtptr2d[i].X < kit.retrMundo.Right &&
                            vtptr2d[i].Y > kit.retrMundo.Top && vtptr2d[i].Y < kit.retrMundo.Bottom && indice < vtptr2d2.Length)
                {
                    vtptr2d2[indice] = vtptr2d[i];
                    indice++;
                }
            }
            // Padded to 3k+1 points for DrawBeziers, as in DesenhaHiperbole. With no samples
            // inside the window num is 0, and nothing is drawn.
            int ii = vtptr2d2.Length - 1;
            while (ii % 3 != 0)
                ii++;
            ii++;
            vtptrGraf = new PointF[ii];
            for (i = 0; i < vtptrGraf.Length && num > 0; i++)
            {
                if (i < vtptr2d2.Length)
                {
                    vtptrGraf[i].X = kit.retPlot.Left +
                        (vtptr2d2[i].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width;
                    vtptrGraf[i].Y = kit.retPlot.Bottom -
                        (vtptr2d2[i].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height;
                }
                else
                {
                    vtptrGraf[i].X = vtptrGraf[vtptr2d2.Length - 1].X;
                    vtptrGraf[i].Y = vtptrGraf[vtptr2d2.Length - 1].Y;
                }
            }
            // The points are reordered by CGerais.Ordena (mode 2 for the horizontal axis, 1 for
            // the vertical) before the Bézier chain is drawn.
            if (yf == yv)
                CGerais.Ordena(vtptrGraf, 2);
            else if (xf == xv)
                CGerais.Ordena(vtptrGraf, 1);
            if (num > 0) kit.gr.DrawBeziers(canetaParabola, vtptrGraf);
        }
        /// <summary>
        /// Draws the fitted curve in kit.ptrCoefs, clipped to retrMundo; its X is the slope whose
        /// sign is tested below. Linear and MultiLinear go through fRLPT, MonologY through fREPT
        /// with log Y, and Dilog through fRPPT with log X and Y. MonologBezierX ignores the
        /// coefficients and draws a Bézier through kit.vtptr, and any other type draws nothing.
        /// </summary>
        public static void DesenhaReta(kitGraficos kit, Pen caneta)
        {
            fRPT fRPonto;
            float incrMundo;
            PointF ptr2dCalculoMundo = new PointF();
            PointF ptrGrafRetaAinicio = new PointF();
            PointF ptrGrafRetaAfim = new PointF();
            if (kit.strTipo.Equals("Linear") || kit.strTipo.Equals("MultiLinear"))
            {
                fRPonto = new fRPT(CRegressaoLinear.fRLPT);
                // The search step is a hundredth of the grid step along X.
                incrMundo = kit.sizerdxy.Width / 100;
                // Rising line: walk right from the left edge until the value reaches the window
                // bottom (retrMundo.Top), then walk left from the right edge until it falls to the
                // window top (retrMundo.Bottom). Example: y = 2x − 3 on X 0..10 and Y 0..10 starts
                // near (1.5, 0) and ends near (6.5, 10). The walks end only if the line crosses
                // the window.
                if (kit.ptrCoefs.X >= 0)     // m >= 0
                {
                    ptr2dCalculoMundo.X = kit.retrMundo.Left;
                    ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                    while (ptr2dCalculoMundo.Y < kit.retrMundo.Top)
                    {
                        ptr2dCalculoMundo.X += incrMundo;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                    }
                    ptrGrafRetaAinicio = new PointF(kit.retPlot.Left +
                        (ptr2dCalculoMundo.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                        kit.retPlot.Bottom -
                        (ptr2dCalculoMundo.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
                    ptr2dCalculoMundo.X = kit.retrMundo.Right;
                    ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                    while (ptr2dCalculoMundo.Y > kit.retrMundo.Bottom)
                    {
                        ptr2dCalculoMundo.X -= incrMundo;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                    }
                    ptrGrafRetaAfim = new PointF(kit.retPlot.Left +
                        (ptr2dCalculoMundo.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                        kit.retPlot.Bottom -
                        (ptr2dCalculoMundo.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
                }
                else if (kit.ptrCoefs.X < 0)   // m < 0
                {
                    // Falling line: the same two walks, with the edges swapped.
                    ptr2dCalculoMundo.X = kit.retrMundo.Left;
                    ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                    while (ptr2dCalculoMundo.Y > kit.retrMundo.Bottom)
                    {
                        ptr2dCalculoMundo.X += incrMundo;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                    }
                    ptrGrafRetaAinicio = new PointF(kit.retPlot.Left +
                        (ptr2dCalculoMundo.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                        kit.retPlot.Bottom -
                        (ptr2dCalculoMundo.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
                    ptr2dCalculoMundo.X = kit.retrMundo.Right;
                    ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                    while (ptr2dCalculoMundo.Y < kit.retrMundo.Top)
                    {
                        ptr2dCalculoMundo.X -= incrMundo;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                    }
                }
                ptrGrafRetaAfim = new PointF(kit.retPlot.Left +
                    (ptr2dCalculoMundo.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                    kit.retPlot.Bottom -
                    (ptr2dCalculoMundo.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
                kit.gr.DrawLine(caneta, ptrGrafRetaAinicio, ptrGrafRetaAfim);
            }
            else
            {
                PointF ptrAux1, ptrAux2;
                SizeF sizerAux;
                if (kit.strTipo.Equals("MonologY"))
                {
                    // A per-decade Y scale, as in DesenhaCirculo. ptrAux1 holds the window's
                    // lower-left corner as (x, log10 y).
                    ptrAux1 = new PointF(kit.retrMundo.Left, (float)Math.Log10(kit.retrMundo.Top));
                    ptrAux2 = new PointF(kit.retrMundo.Right, (float)Math.Log10(kit.retrMundo.Bottom));
                    sizerAux = new SizeF(kit.sizerConverteMundoParaPixel.Width,
                                         kit.retPlot.Height/(ptrAux2.Y - ptrAux1.Y));
                    fRPonto = new fRPT(CRegressaoLinear.fREPT);
                    // Each search step is a thousandth of the window width.
                    incrMundo = kit.retrMundo.Width / 1000;
                    if (kit.ptrCoefs.X >= 0)
                    {
                        ptr2dCalculoMundo.X = kit.retrMundo.Left;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        while (ptr2dCalculoMundo.Y < kit.retrMundo.Top)
                        {
                            ptr2dCalculoMundo.X += incrMundo;
                            ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        }
                        // The value is found in world units and only then turned into log10 for
                        // mapping, so the window test compares real Y values.
                        ptr2dCalculoMundo.Y = (float) Math.Log10(ptr2dCalculoMundo.Y);
                        ptrGrafRetaAinicio = new PointF(kit.retPlot.Left +
                            (ptr2dCalculoMundo.X - ptrAux1.X)*sizerAux.Width,
                            kit.retPlot.Bottom -
                            (ptr2dCalculoMundo.Y - ptrAux1.Y)*sizerAux.Height);

                        ptr2dCalculoMundo.X = kit.retrMundo.Right;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        while (ptr2dCalculoMundo.Y > kit.retrMundo.Bottom)
                        {
                            ptr2dCalculoMundo.X -= incrMundo;
                            ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        }
                        ptr2dCalculoMundo.Y = (float)Math.Log10(ptr2dCalculoMundo.Y);
                        ptrGrafRetaAfim = new PointF(kit.retPlot.Left +
                            (ptr2dCalculoMundo.X - ptrAux1.X)*sizerAux.Width,
                            kit.retPlot.Bottom -
                            (ptr2dCalculoMundo.Y - ptrAux1.Y)*sizerAux.Height);
                    }
                    else if (kit.ptrCoefs.X < 0)
                    {
                        ptr2dCalculoMundo.X = kit.retrMundo.Left;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        while (ptr2dCalculoMundo.Y > kit.retrMundo.Bottom)
                        {
                            ptr2dCalculoMundo.X += incrMundo;
                            ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        }
                        ptr2dCalculoMundo.Y = (float)Math.Log10(ptr2dCalculoMundo.Y);
                        ptrGrafRetaAinicio = new PointF(kit.retPlot.Left +
                            (ptr2dCalculoMundo.X - ptrAux1.X) * sizerAux.Width,
                            kit.retPlot.Bottom -
                            (ptr2dCalculoMundo.Y - ptrAux1.Y) * sizerAux.Height);

                        ptr2dCalculoMundo.X = kit.retrMundo.Right;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        while (ptr2dCalculoMundo.Y < kit.retrMundo.Top)
                        {
                            ptr2dCalculoMundo.X -= incrMundo;
                            ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        }
                        ptr2dCalculoMundo.Y = (float)Math.Log10(ptr2dCalculoMundo.Y);
                        ptrGrafRetaAfim = new PointF(kit.retPlot.Left +
                            (ptr2dCalculoMundo.X - ptrAux1.X) * sizerAux.Width,
                            kit.retPlot.Bottom -
                            (ptr2dCalculoMundo.Y - ptrAux1.Y) * sizerAux.Height);
                    }
                    kit.gr.DrawLine(caneta, ptrGrafRetaAinicio, ptrGrafRetaAfim);
                }
                else if (kit.strTipo.Equals("MonologBezierX"))
                {
                    // MonologBezierX: each data point is mapped with log10 X and linear Y, and the
                    // chain is padded by VetorPontosBezier.
                    PointF[] vtptrGraf = new PointF[kit.vtptr.VTPTR2D.Length];
                    ptrAux1 = new PointF((float)Math.Log10(kit.retrMundo.Left), kit.retrMundo.Top);
                    ptrAux2 = new PointF((float)Math.Log10(kit.retrMundo.Right), kit.retrMundo.Bottom);
                    sizerAux = new SizeF(kit.retPlot.Width / (ptrAux2.X - ptrAux1.X),
                                                    kit.sizerConverteMundoParaPixel.Height);
                    for (int i = 0; i < vtptrGraf.Length; i++)
                    {
                        ptr2dCalculoMundo = new PointF((float)Math.Log10(kit.vtptr.VTPTR2D[i].X), kit.vtptr.VTPTR2D[i].Y);
                        vtptrGraf[i].X = kit.retPlot.Left + (ptr2dCalculoMundo.X - ptrAux1.X) * sizerAux.Width;
                        vtptrGraf[i].Y = kit.retPlot.Bottom - (ptr2dCalculoMundo.Y - ptrAux1.Y) * sizerAux.Height;
                    }
                    kit.gr.DrawBeziers(caneta, VetorPontosBezier(vtptrGraf));
                }
                else if (kit.strTipo.Equals("Dilog"))
                {
                    ptrAux1 = new PointF((float)Math.Log10(kit.retrMundo.Left), (float)Math.Log10(kit.retrMundo.Top));
                    ptrAux2 = new PointF((float)Math.Log10(kit.retrMundo.Right), (float)Math.Log10(kit.retrMundo.Bottom));
                    sizerAux = new SizeF(kit.retPlot.Width / (ptrAux2.X - ptrAux1.X),
                                                      kit.retPlot.Height / (ptrAux2.Y - ptrAux1.Y));
                    // Dilog: the search runs in real units, then both coordinates go through log10
                    // before mapping, so the left edge must be positive.
                    fRPonto = new fRPT(CRegressaoLinear.fRPPT);
                    incrMundo = kit.retrMundo.Width / 1000;
                    if (kit.ptrCoefs.X >= 0)
                    {
                        #region code1
                        ptr2dCalculoMundo.X = kit.retrMundo.Left;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        while (ptr2dCalculoMundo.Y < kit.retrMundo.Top)
                        {
                            ptr2dCalculoMundo.X += incrMundo;
                            ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        }
                        ptr2dCalculoMundo = new PointF((float)Math.Log10(ptr2dCalculoMundo.X), (float)Math.Log10(ptr2dCalculoMundo.Y));
                        ptrGrafRetaAinicio = new PointF(kit.retPlot.Left +
                            (ptr2dCalculoMundo.X - ptrAux1.X) * sizerAux.Width,
                            kit.retPlot.Bottom -
                            (ptr2dCalculoMundo.Y - ptrAux1.Y) * sizerAux.Height);
                        #endregion
                        ptr2dCalculoMundo.X = kit.retrMundo.Right;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        while (ptr2dCalculoMundo.Y > kit.retrMundo.Bottom)
                        {
                            ptr2dCalculoMundo.X -= incrMundo;
                            ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        }
                        ptr2dCalculoMundo = new PointF((float)Math.Log10(ptr2dCalculoMundo.X), (float)Math.Log10(ptr2dCalculoMundo.Y));
                        ptrGrafRetaAfim = new PointF(kit.retPlot.Left +
                            (ptr2dCalculoMundo.X - ptrAux1.X) * sizerAux.Width,
                            kit.retPlot.Bottom -
                            (ptr2dCalculoMundo.Y - ptrAux1.Y) * sizerAux.Height);
                    }
                    else if (kit.ptrCoefs.X < 0)
                    {
                        ptr2dCalculoMundo.X = kit.retrMundo.Left;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        while (ptr2dCalculoMundo.Y > kit.retrMundo.Bottom)
                        {
                            ptr2dCalculoMundo.X += incrMundo;
                            ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        }
                        ptr2dCalculoMundo = new PointF((float)Math.Log10(ptr2dCalculoMundo.X), (float)Math.Log10(ptr2dCalculoMundo.Y));
                        ptrGrafRetaAinicio = new PointF(kit.retPlot.Left +
                            (ptr2dCalculoMundo.X - ptrAux1.X) * sizerAux.Width,
                            kit.retPlot.Bottom -
                            (ptr2dCalculoMundo.Y - ptrAux1.Y) * sizerAux.Height);
                        ptr2dCalculoMundo.X = kit.retrMundo.Right;
                        ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        while (ptr2dCalculoMundo.Y < kit.retrMundo.Top)
                        {
                            ptr2dCalculoMundo.X -= incrMundo;
                            ptr2dCalculoMundo.Y = fRPonto(kit.ptrCoefs, ptr2dCalculoMundo.X);
                        }
                        ptr2dCalculoMundo = new PointF((float)Math.Log10(ptr2dCalculoMundo.X), (float)Math.Log10(ptr2dCalculoMundo.Y));
                        ptrGrafRetaAfim = new PointF(kit.retPlot.Left +
                            (ptr2dCalculoMundo.X - ptrAux1.X) * sizerAux.Width,
                            kit.retPlot.Bottom -
                            (ptr2dCalculoMundo.Y - ptrAux1.Y) * sizerAux.Height);
                    }
                    kit.gr.DrawLine(caneta, ptrGrafRetaAinicio, ptrGrafRetaAfim);
                }
            }
        }
        /// <summary>
        /// Stores the coefficients in kit.ptrCoefs, then draws them. The kit keeps them afterwards,
        /// and later calls that take no coefficients, such as DesenhaReta(kit, pen), use them.
        /// </summary>
        public static void DesenhaReta(kitGraficos kit, PointF ptr2dCoefsAB, Pen caneta)
        {
            kit.ptrCoefs = ptr2dCoefsAB;
            DesenhaReta(kit, caneta);
        }
        /// <summary>
        /// Draws the line through two world points. A non-vertical pair gets its coefficients from
        /// CGerais.CoefAngularLinear and goes through the coefficient overload, which overwrites
        /// kit.ptrCoefs. Equal X values give a vertical stroke across the full plot height.
        /// </summary>
        public static void DesenhaReta(kitGraficos kit, PointF ptr2d1, PointF ptr2d2, Pen caneta)
        {
            if (ptr2d1.X != ptr2d2.X)
            {
                PointF ptrAB;
                ptrAB = CGerais.CoefAngularLinear(ptr2d1, ptr2d2);
                DesenhaReta(kit, ptrAB, caneta);
            }
            else
            {
                PointF p1 = new PointF(kit.retPlot.Left + (ptr2d1.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width, kit.retPlot.Top);
                PointF p2 = new PointF(p1.X, kit.retPlot.Bottom);
                kit.gr.DrawLine(caneta, p1, p2);
            }
        }
        /// <summary>
        /// Draws the segment between two world points with the linear mapping, whatever kit.strTipo
        /// is.
        /// </summary>
        public static void DesenhaSegmentoReta(kitGraficos kit, PointF ptr2di, PointF ptr2df, Pen caneta)
        {
            PointF ptrGrafI, ptrGrafF;
            ptrGrafF = new PointF(kit.retPlot.Left +
                (ptr2df.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                kit.retPlot.Bottom - (ptr2df.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
            ptrGrafI = new PointF(kit.retPlot.Left +
                (ptr2di.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width,
                kit.retPlot.Bottom - (ptr2di.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height);
            kit.gr.DrawLine(caneta, ptrGrafF, ptrGrafI);
        }     
        /// <summary>
        /// Joins kit.vtptr's points in their stored order with one polyline.
        /// </summary>
        public static void DesenhaSegmentosReta(kitGraficos kit, Pen caneta)
        {
            PointF[] vtptrGraf = new PointF[kit.vtptr.VTPTR2D.Length];
            for (int i = 0; i < vtptrGraf.Length; i++)
            {
                vtptrGraf[i].X =  kit.retPlot.Left +
                    (kit.vtptr.VTPTR2D[i].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width;
                vtptrGraf[i].Y = kit.retPlot.Bottom -
                    (kit.vtptr.VTPTR2D[i].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height;
            }
            kit.gr.DrawLines(caneta,vtptrGraf);
        }
        /// <summary>
        /// Draws the title centred over retGraphics, the X title at the bottom left, and the Y
        /// title rotated to read upward along the left edge.
        /// </summary>
        public static void DesenhaTituloGraficoNomesEixos(kitGraficos kit, float incr)
        {
            // The title's width is estimated at 0.35·incr per character. Example: 20 characters at
            // incr 12 take 84 px, centred in the graphics width.
            float divX = kit.retGraphics.Left + (kit.retGraphics.Width - 35 * kit.tituloGraf.Length * incr / 100) / 2;
            PointF ptr0, ptr2, ptr3;
            ptr0 = new PointF(divX, kit.retGraphics.Top + incr / 2);
            kit.gr.DrawString(kit.tituloGraf, kit.fonteBase, kit.vtPinceis[6], ptr0);
            ptr2 = new PointF(kit.retGraphics.Left,kit.retGraphics.Bottom - 3 * incr / 2);
            kit.gr.DrawString(kit.tituloX,kit.fonteBase,kit.vtPinceis[6],ptr2);
            // The Y title's anchor is moved down by a sixth of its estimated length, so that once
            // rotated −90° the text sits about the vertical middle.
            ptr3 = new PointF(kit.retGraphics.Left + 2 * incr / 3,
                (kit.retGraphics.Bottom + kit.retGraphics.Top + kit.tituloY.Length*incr/3) / 2);
            RectangleF ret = new RectangleF(ptr3, new SizeF((float)((kit.tituloY.Length * kit.fonteBase.Height)), (float)(kit.fonteBase.Height)));
            Matrix mrz = new Matrix();
            // Rotating −90° about ptr3 and then appending +90° about the same point composes back
            // to the identity, up to rounding. The Graphics is left with that matrix, not with any
            // transform set before the call.
            mrz.RotateAt(-90f, ptr3, MatrixOrder.Append);
            kit.gr.Transform = mrz;
            kit.gr.DrawString(kit.tituloY, kit.fonteBase, kit.vtPinceis[6], ret);
            mrz.RotateAt(90f, ptr3, MatrixOrder.Append);
            kit.gr.Transform = mrz;
        }
        /// <summary>
        /// Returns bmpE's size scaled to fit the form while keeping its aspect ratio. A
        /// taller-or-square bitmap takes the form's height; a wider one takes its width. Example:
        /// 800×600 in a 400-wide form gives 400×300. The branch is chosen from the bitmap's own
        /// proportions alone.
        /// </summary>
        public static Size DimensaoExibe(Form forma, Bitmap bmpE)
        {
            // Retorna as dimensões dos dados no bitmap exibido na forma
            float inclinacao;
            Size retorno = new Size();
            if (bmpE.Height >= bmpE.Width)
            {
                inclinacao = (float)(bmpE.Height) / (float)(forma.Height);
                retorno.Width = (int)(bmpE.Width / inclinacao);
                retorno.Height = forma.Height;
            }
            else
            {
                inclinacao = (float)(bmpE.Width) / (float)(forma.Width);
                retorno.Width = forma.Width;
                retorno.Height = (int)(bmpE.Height / inclinacao);
            }
            return retorno;
        }
        /// <summary>
        /// The same fit against a PictureBox. Example: a 600×900 bitmap in a box 300 high gives
        /// 200×300.
        /// </summary>
        public static Size DimensaoExibe(PictureBox pbox, Bitmap bmpE)
        {
            // Retorna as dimensões dos dados no bitmap exibido no interior de um pbox usando a propriedade PictureBoxSizeMode.Normal
            float inclinacao;
            Size retorno = new Size();
            if (bmpE.Height >= bmpE.Width)
            {
                inclinacao = (float)(bmpE.Height) / (float)(pbox.Height);
                retorno.Width = (int)(bmpE.Width / inclinacao);
                retorno.Height = pbox.Height;
            }
            else
            {
                inclinacao = (float)(bmpE.Width) / (float)(pbox.Width);
                retorno.Width = pbox.Width;
                retorno.Height = (int)(bmpE.Height / inclinacao);
            }
            return retorno;
        }
        /// <summary>
        /// Copies the image into a new Bitmap and applies the PictureBox fit.
        /// </summary>
        public static Size DimensaoExibe(PictureBox pbox,Image imagemE)
        {
            // Retorna as dimensões da área exibida dentro do pbox
            return DimensaoExibe(pbox, new Bitmap(imagemE));
        }
       #endregion  DesenhaA

        #region Intersecao
        /// <summary>
        /// Returns the pixel intersection of two world rectangles whose Location is the upper-left
        /// corner. Location maps to the pixel corner, and the sizes are scaled by sx and sy with
        /// truncation. Rectangle.Intersect returns an empty rectangle when they do not overlap.
        /// </summary>
        public static Rectangle Intersecao(kitGraficos kit, RectangleF retr1, RectangleF retr2)
        {
            // As referências apresentam a mesma escala
            Rectangle rect1 = new Rectangle(new Point((int)(kit.retPlot.Left +
                (retr1.Left - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width),
                (int)(kit.retPlot.Bottom -
                (retr1.Top - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height)),
                new Size((int)(retr1.Width * kit.sizerConverteMundoParaPixel.Width),
                         (int)(retr1.Height * kit.sizerConverteMundoParaPixel.Height)));
            Rectangle rect2 = new Rectangle(new Point((int)(kit.retPlot.Left +
                (retr2.Left - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width),
                (int)(kit.retPlot.Bottom -
                (retr2.Top - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height)),
                new Size((int)(retr2.Width * kit.sizerConverteMundoParaPixel.Width),
                     (int)(retr2.Height * kit.sizerConverteMundoParaPixel.Height)));
            return Rectangle.Intersect(rect1, rect2);
        }
        /// <summary>
        /// Intersects the first pair's pixel overlap with the third rectangle, mapped the same way.
        /// </summary>
        public static Rectangle Intersecao(kitGraficos kit,
            RectangleF retr1, RectangleF retr2, RectangleF retr3)
        {
            // As referências apresentam a mesma escala
            Rectangle rect = Intersecao(kit, retr1, retr2);
            Rectangle rect3 = new Rectangle(new Point((int)(kit.retPlot.Left +
                (retr3.Left - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width),
                (int)(kit.retPlot.Bottom -
                (retr3.Top - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height)),
                new Size((int)(retr3.Width * kit.sizerConverteMundoParaPixel.Width),
                     (int)(retr3.Height * kit.sizerConverteMundoParaPixel.Height)));
            return Rectangle.Intersect(rect, rect3);
        }
        /// <summary>
        /// The overlap of all four rectangles, computed as the overlap of the two pairwise
        /// overlaps.
        /// </summary>
        public static Rectangle Intersecao(kitGraficos kit,
            RectangleF retr1, RectangleF retr2, RectangleF retr3, RectangleF retr4)
        {
            return Rectangle.Intersect(Intersecao(kit, retr1, retr2), Intersecao(kit, retr3, retr4));
        }
        /// <summary>
        /// Fills the overlap of a circle and a world polygon by clipping a circle Region to the
        /// polygon, as AreaIntersecao does, but painting the result instead of measuring it.
        /// </summary>
        public static void PreencheIntersecao(kitGraficos kit,PointF ptr2dMundoCentro, float raioMundo, PointF[] vtptr2dMundo,
                                                                                                    SolidBrush pincel)
        {
            GraphicsPath gpcirc1 = new GraphicsPath();
            gpcirc1.AddEllipse(RetanguloParaElipse(kit,ptr2dMundoCentro,
                                                          new SizeF(2*raioMundo, 2*raioMundo)));
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE = Converte(kit, vtptr2dMundo);
            gppoly2.AddPolygon(vtpt2dE);
            Region reg = new Region(gpcirc1);
            reg.Intersect(gppoly2);
            kit.gr.FillRegion(pincel,reg);
        }
        /// <summary>
        /// Fills the circle–sector overlap using the CIRSCIR layout. The sector's box is rounded to
        /// whole pixels here, whereas AreaIntersecao and PreencheSetorCircular truncate, so edges
        /// can differ by one pixel.
        /// </summary>
        public static void PreencheIntersecao(kitGraficos kit,PointF[] vtptr2dMundoCirculoSetorCircular, SolidBrush pincel)
        {
            PointF ptr2dMundoCentro1 = vtptr2dMundoCirculoSetorCircular[0];
            float raio1 = vtptr2dMundoCirculoSetorCircular[3].X;
            float width = 2*raio1;
            RectangleF retrRegiao1 = RetanguloParaElipse(kit, ptr2dMundoCentro1, new SizeF(width, width));
            GraphicsPath gpcirc1 = new GraphicsPath();
            gpcirc1.AddEllipse(retrRegiao1);
            PointF ptr2dMundoCentro2 = vtptr2dMundoCirculoSetorCircular[1];
            float raio2 = vtptr2dMundoCirculoSetorCircular[3].Y;
            float height = 2*raio2;
            RectangleF retrRegiao2 = RetanguloParaElipse(kit, ptr2dMundoCentro2, new SizeF(height, height));
            Rectangle rectCirc2 = new Rectangle((int)Math.Round(retrRegiao2.Location.X), 
                                                (int)Math.Round( retrRegiao2.Location.Y),
                                                (int)Math.Round(retrRegiao2.Width), 
                                                (int)Math.Round(retrRegiao2.Height));
            float iniRAD = (float)(vtptr2dMundoCirculoSetorCircular[2].X / (Math.PI / 180.0));
            float fimRAD = (float)(vtptr2dMundoCirculoSetorCircular[2].Y / (Math.PI / 180.0));
            GraphicsPath gpsetor2 = new GraphicsPath();
            gpsetor2.AddPie(rectCirc2, iniRAD, fimRAD);
            Region reg = new Region(gpcirc1);
            reg.Intersect(gpsetor2);
            kit.gr.FillRegion(pincel, reg);
        }
        /// <summary>
        /// Fills the overlap of two world polygons.
        /// </summary>
        public static void PreencheIntersecao(kitGraficos kit, PointF[] vtptr2d1, PointF[] vtptr2d2, SolidBrush pincel)
        {
            GraphicsPath gppoly1 = new GraphicsPath();
            Point[] vtpt2dE1 = Converte(kit, vtptr2d1);
            gppoly1.AddPolygon(vtpt2dE1);
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE2 = Converte(kit, vtptr2d2);
            gppoly2.AddPolygon(vtpt2dE2);
            Region reg = new Region(gppoly1);
            reg.Intersect(gppoly2);
            kit.gr.FillRegion(pincel, reg);
        }
        /// <summary>
        /// Fills the area common to three polygons.
        /// </summary>
        public static void PreencheIntersecao(kitGraficos kit, 
            PointF[] vtptr2d1, PointF[] vtptr2d2, PointF[] vtptr2d3, SolidBrush pincel)
        {
            GraphicsPath gppoly1 = new GraphicsPath();
            Point[] vtpt2dE1 = Converte(kit, vtptr2d1);
            gppoly1.AddPolygon(vtpt2dE1);
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE2 = Converte(kit, vtptr2d2);
            gppoly2.AddPolygon(vtpt2dE2);
            GraphicsPath gppoly3 = new GraphicsPath();
            Point[] vtpt2dE3 = Converte(kit, vtptr2d3);
            gppoly3.AddPolygon(vtpt2dE3);
            Region reg = new Region(gppoly1);
            reg.Intersect(gppoly2);
            reg.Intersect(gppoly3);
            kit.gr.FillRegion(pincel, reg);
        }
        /// <summary>
        /// Fills the area common to four polygons.
        /// </summary>
        public static void PreencheIntersecao(kitGraficos kit,
            PointF[] vtptr2d1, PointF[] vtptr2d2, PointF[] vtptr2d3, PointF[] vtptr2d4,
                                                            SolidBrush pincel)
        {
            GraphicsPath gppoly1 = new GraphicsPath();
            Point[] vtpt2dE1 = Converte(kit, vtptr2d1);
            gppoly1.AddPolygon(vtpt2dE1);
            GraphicsPath gppoly2 = new GraphicsPath();
            Point[] vtpt2dE2 = Converte(kit, vtptr2d2);
            gppoly2.AddPolygon(vtpt2dE2);
            GraphicsPath gppoly3 = new GraphicsPath();
            Point[] vtpt2dE3 = Converte(kit, vtptr2d3);
            gppoly3.AddPolygon(vtpt2dE3);
            GraphicsPath gppoly4 = new GraphicsPath();
            Point[] vtpt2dE4 = Converte(kit, vtptr2d4);
            gppoly4.AddPolygon(vtpt2dE4);
            Region reg = new Region(gppoly1);
            reg.Intersect(gppoly2);
            reg.Intersect(gppoly3);
            reg.Intersect(gppoly4);
            kit.gr.FillRegion(pincel, reg);
        }
        #endregion Intersecao

        /// <summary>
        /// Fills a circle of world radius raioMundo; with unequal sx and sy it appears as an
        /// ellipse.
        /// </summary>
        public static void PreencheCirculo(kitGraficos kit, PointF ptr2dMundoCentro, float raioMundo, SolidBrush pincel)
        {
            kit.gr.FillEllipse(pincel, RetanguloParaElipse(kit, ptr2dMundoCentro, new SizeF(2 * raioMundo, 2 * raioMundo)));
        }
        /// <summary>
        /// Fills a sector. The .X value is the start angle and .Y the sweep, both in radians. They
        /// are converted to degrees for FillPie, which measures them clockwise from the positive x
        /// axis in pixel space.
        /// </summary>
        public static void PreencheSetorCircular(kitGraficos kit, PointF ptr2dMundoCentro, 
                    float raioMundo, PointF ptr2dMundoAnguloInicialEAberturaRAD, SolidBrush pincel)
        {
            RectangleF rect = RetanguloParaElipse(kit, ptr2dMundoCentro, new SizeF(2*raioMundo, 2*raioMundo));
            // FillPie takes an integer Rectangle here, so the box is truncated.
            Rectangle rectCirc = new Rectangle((int) rect.X, (int) rect.Y, (int) rect.Width, (int) rect.Height);
            float iniRAD = (float)(ptr2dMundoAnguloInicialEAberturaRAD.X / (Math.PI / 180.0));
            float fimRAD = (float)(ptr2dMundoAnguloInicialEAberturaRAD.Y / (Math.PI/180.0));
            kit.gr.FillPie(pincel, rectCirc, iniRAD, fimRAD);
        }
        /// <summary>
        /// Fills a rhombus from its centre and diagonals, working directly in pixels, with vertices
        /// bottom, left, top, right. Each coordinate is truncated to int separately.
        /// </summary>
        public static void PreencheLosango(kitGraficos kit,PointF ptr2dCentro, SizeF sizerDiagonaisHorizontalVertical, SolidBrush pincel)        {
            float rmHD = sizerDiagonaisHorizontalVertical.Width / 2;
            float rmVD = sizerDiagonaisHorizontalVertical.Height / 2;
            Point[] vtptrGraf = new Point[4];
            vtptrGraf[0] = new Point((int)(kit.retPlot.Left +
             (ptr2dCentro.X - kit.retrMundo.Left)*kit.sizerConverteMundoParaPixel.Width),
                                           (int)(kit.retPlot.Bottom -
             (ptr2dCentro.Y - rmVD - kit.retrMundo.Top)*kit.sizerConverteMundoParaPixel.Height));
            vtptrGraf[1] = new Point((int)(kit.retPlot.Left +
             (ptr2dCentro.X - rmHD - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width),
                                           (int)(kit.retPlot.Bottom -
             (ptr2dCentro.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height));
            vtptrGraf[2] = new Point(vtptrGraf[0].X,
                (int)(kit.retPlot.Bottom - (ptr2dCentro.Y + rmVD - kit.retrMundo.Top)*kit.sizerConverteMundoParaPixel.Height));
            vtptrGraf[3] = new Point((int)(kit.retPlot.Left + (ptr2dCentro.X + rmHD - kit.retrMundo.Left) * 
                kit.sizerConverteMundoParaPixel.Width), vtptrGraf[1].Y);
            kit.gr.FillPolygon(pincel, vtptrGraf);

        }
        /// <summary>
        /// Fills a parallelogram in pixels: side a runs along X from the location, then side b at
        /// angle θ is added to pixel Y, so it runs downward on screen. Example: θ = π/2 gives an a
        /// × b rectangle hanging below the location.
        /// </summary>
        public static void PreencheParalelogramo(kitGraficos kit, 
            PointF ptr2dLocalizacao, SizeF sizerDimensoes, float thetaRad, SolidBrush pincel)
        {
            float a = sizerDimensoes.Width, b = sizerDimensoes.Height, col = (float)(b * Math.Sin(thetaRad));
            Point[] vtptrGraf = new Point[4];
            vtptrGraf[0] = new Point((int)(kit.retPlot.Left +
             (ptr2dLocalizacao.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width),
                                           (int)(kit.retPlot.Bottom -
             (ptr2dLocalizacao.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height));
            vtptrGraf[1] = new Point((int)(vtptrGraf[0].X + a * kit.sizerConverteMundoParaPixel.Width),vtptrGraf[0].Y);
            vtptrGraf[2] = new Point((int)(vtptrGraf[1].X + b*Math.Cos(thetaRad)*kit.sizerConverteMundoParaPixel.Width),
                                                   (int)(vtptrGraf[1].Y + col *kit.sizerConverteMundoParaPixel.Height));
            vtptrGraf[3] = new Point((int)(vtptrGraf[2].X - a * kit.sizerConverteMundoParaPixel.Width), vtptrGraf[2].Y);
            kit.gr.FillPolygon(pincel, vtptrGraf);
        }
        /// <summary>
        /// Fills a world polygon after mapping its vertices with Converte; the vertex order defines
        /// the outline.
        /// </summary>
        public static void PreenchePoligono(kitGraficos kit, PointF[] vtptr2dMundoE, SolidBrush pincel)
        {
            Point[] vtptrGraf = new Point[vtptr2dMundoE.Length];
            for (int i = 0; i < vtptrGraf.Length; i++)
                vtptrGraf[i] = Converte(kit, vtptr2dMundoE[i]);
            kit.gr.FillPolygon(pincel, vtptrGraf);
        }
        /// <summary>
        /// Fills a world rectangle. Location is mapped as the upper-left corner and the size is
        /// scaled per axis, as in Intersecao.
        /// </summary>
        public static void PreencheRetangulo(kitGraficos kit, RectangleF retrDesenho, SolidBrush pincel)
        {
            Rectangle rect = new Rectangle(new Point((int)(kit.retPlot.Left +
                (retrDesenho.Left - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width),
                (int)(kit.retPlot.Bottom -
                (retrDesenho.Top - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height)),
                new Size((int)(retrDesenho.Width * kit.sizerConverteMundoParaPixel.Width), 
                         (int)(retrDesenho.Height * kit.sizerConverteMundoParaPixel.Height)));
            kit.gr.FillRectangle(pincel, rect);
        }
        /// <summary>
        /// Fills a triangle from the first three vertices only; fewer than three raises
        /// IndexOutOfRangeException.
        /// </summary>
        public static void PreencheTriangulo(kitGraficos kit, PointF[] vtptr2dE, SolidBrush pincel)
        {
            Point[] vtptrGraf = new Point[3];
            for (int i = 0; i < vtptrGraf.Length; i++)
                vtptrGraf[i] = new Point(
                    (int)(kit.retPlot.Left + (vtptr2dE[i].X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width),
                    (int)(kit.retPlot.Bottom - (vtptr2dE[i].Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height));
            kit.gr.FillPolygon(pincel, vtptrGraf);
        }
        /// <summary>
        /// Returns the pixel bounding box of an ellipse from its world centre and world size. The
        /// size is scaled per axis, and the box is moved up and left by half of it. Example: a
        /// centre mapped to (100,100) with a 20×10 px size gives (90,95,20,10).
        /// </summary>
        public static RectangleF RetanguloParaElipse(kitGraficos kit, PointF ptr2dMundoCentro, SizeF sizerMundo)
        {
            SizeF sizerGraf = new SizeF(sizerMundo.Width*kit.sizerConverteMundoParaPixel.Width, 
                sizerMundo.Height*kit.sizerConverteMundoParaPixel.Height);
            PointF ptrGraf = new PointF(kit.retPlot.Left +
                (ptr2dMundoCentro.X - kit.retrMundo.Left)*kit.sizerConverteMundoParaPixel.Width,
                                        kit.retPlot.Bottom -
                (ptr2dMundoCentro.Y - kit.retrMundo.Top)*kit.sizerConverteMundoParaPixel.Height);
            ptrGraf.X -= sizerGraf.Width/2;
            ptrGraf.Y -= sizerGraf.Height/2;
            return new RectangleF(ptrGraf, sizerGraf);
        }
        /// <summary>
        /// Pads a point list to 3k+1 entries, the count DrawBeziers requires, by repeating the last
        /// point. Example: 5 points give 7, with two copies of the fifth; 4 points stay 4. An empty
        /// list fails when its last element is read.
        /// </summary>
        public static PointF[] VetorPontosBezier(PointF[] vtptr2dE)
        {
            int n = vtptr2dE.Length - 1;
            while (n % 3 != 0)
                n++;
            n++;
            PointF[] retorno = new PointF[n];
            for (int i = 0; i < retorno.Length; i++)
            {
                if (i < vtptr2dE.Length)
                    retorno[i] = vtptr2dE[i];
                else
                    retorno[i] = vtptr2dE[vtptr2dE.Length - 1];
            }
            return retorno;
        }

        #region VerticesA
        /// <summary>
        /// Picks three points by index, in the given order, as a triangle.
        /// </summary>
        public static PointF[] Vertices(PointF[] vtptr2dMundoE, int vertice1_0, int vertice2_0, int vertice3_0)
        {
            PointF[] retorno = new PointF[] { vtptr2dMundoE[vertice1_0], vtptr2dMundoE[vertice2_0], vtptr2dMundoE[vertice3_0] };
            return retorno;
        }
        /// <summary>
        /// Returns rhombus corners in world units from the centre and diagonals: top, left, bottom,
        /// right, counter-clockwise from the top.
        /// </summary>
        public static PointF[] Vertices(PointF ptr2dCentro, SizeF sizerDHDV)
        {
            float rDH = sizerDHDV.Width / 2, rDV = sizerDHDV.Height / 2;
            PointF[] retorno = new PointF[] { new PointF(ptr2dCentro.X, ptr2dCentro.Y + rDV), 
                new PointF(ptr2dCentro.X - rDH, ptr2dCentro.Y),                                
                new PointF (ptr2dCentro.X,ptr2dCentro.Y - rDV),                                  
                new PointF(ptr2dCentro.X + rDH,ptr2dCentro.Y)};                               
            return retorno;
        }
        /// <summary>
        /// Returns parallelogram corners in world units: [0] is the upper-left, [1] is a along X,
        /// [2] moves down and across by side fh at angle θ, and [3] moves back by a. θ = π/2 makes
        /// an a × fh rectangle below the first corner.
        /// </summary>
        public static PointF[] Vertices(PointF ptr2dVerticeSuperiorEsquerdo, SizeF sizer, float theta)
        {
            float a = sizer.Width,fh = sizer.Height, col = (float)(fh * Math.Sin(theta));
            PointF[] retorno = new PointF[4];
            retorno[0] = ptr2dVerticeSuperiorEsquerdo;
            retorno[1] = new PointF(retorno[0].X + a,
                                        retorno[0].Y);
            retorno[2] = new PointF((float)(retorno[1].X + fh * Math.Cos(theta)),
                                                   (retorno[1].Y - col));
            retorno[3] = new PointF((retorno[2].X - a), retorno[2].Y);
            return retorno;
        }
        /// <summary>
        /// Pixel version of the parallelogram corners, with side b added to pixel Y as in
        /// PreencheParalelogramo. Each corner is truncated to int as it is built from the previous
        /// one, so rounding errors can add up around the shape.
        /// </summary>
        public static Point[] Vertices(kitGraficos kit, PointF ptr2d1,  SizeF sizer, float theta)
        {
            float a = sizer.Width, b = sizer.Height;
            float col = (float)(b * Math.Sin(theta));
            Point[] retorno = new Point[4];
            retorno[0] = new Point((int)(kit.retPlot.Left +
             (ptr2d1.X - kit.retrMundo.Left) * kit.sizerConverteMundoParaPixel.Width),
                                           (int)(kit.retPlot.Bottom -
             (ptr2d1.Y - kit.retrMundo.Top) * kit.sizerConverteMundoParaPixel.Height));
            retorno[1] = new Point((int)(retorno[0].X + a * kit.sizerConverteMundoParaPixel.Width), retorno[0].Y);
            retorno[2] = new Point((int)(retorno[1].X + b * Math.Cos(theta) * kit.sizerConverteMundoParaPixel.Width),
                                                   (int)(retorno[1].Y + col * kit.sizerConverteMundoParaPixel.Height));
            retorno[3] = new Point((int)(retorno[2].X - a * kit.sizerConverteMundoParaPixel.Width), retorno[2].Y);
            return retorno;
        }
        /// <summary>
        /// Returns a trapezoid with horizontal bases: [0] upper-left and [1] lower-left as given,
        /// with the lower base b to the right of [1] and the upper base a to the right of [0].
        /// </summary>
        public static PointF[] Vertices(PointF ptr2dVerticeSuperiorEsquerdo, PointF ptr2dVerticeInferiorEsquerdo, SizeF sizerBasesSuperiorInferior)
        {
            float a = sizerBasesSuperiorInferior.Width, b = sizerBasesSuperiorInferior.Height;
            PointF[] retorno = new PointF[4];
            retorno[0] = ptr2dVerticeSuperiorEsquerdo;
            retorno[1] = ptr2dVerticeInferiorEsquerdo;
            retorno[2] = new PointF(retorno[1].X + b, retorno[1].Y);
            retorno[3] = new PointF(retorno[0].X + a, retorno[0].Y);
            return retorno;
        }
        /// <summary>
        /// Builds a regular polygon from a packed vector: [0] centre, [1].X the edge count
        /// (rounded), [1].Y the edge length s, and [2].X the start angle in radians. Vertices lie
        /// on a circle of radius R = sqrt(r² + (s/2)²), with r from CGeo.Apotema, and are stepped
        /// by 2π/n.
        /// </summary>
        public static PointF[] VerticesPoligonoRegular(PointF[] vtptrMundoE)
        {
            int nArestas = (int)Math.Round(vtptrMundoE[1].X);
            float areasta = vtptrMundoE[1].Y, r = CGeo.Apotema(nArestas, areasta);
            // With r as the apothem, R is the circumradius. Example: a hexagon of edge 2 has r =
            // √3 and R = 2.
            float R = (float)(Math.Sqrt(Math.Pow(r, 2) + Math.Pow(areasta / 2, 2)));
            PointF ptrcentro = vtptrMundoE[0];
            PointF[] vtptr = new PointF[nArestas];
            float ang, ang0 = vtptrMundoE[2].X;
            float fmult = (float)(360.0 / (nArestas) * (Math.PI / 180.0));
            for (int i = 0; i < vtptr.Length; i++)
            {
                ang = ang0 + i * fmult;
                vtptr[i].X = (float)(ptrcentro.X + R * Math.Cos(ang));
                vtptr[i].Y = (float)(ptrcentro.Y + R * Math.Sin(ang));
            }
            return vtptr;
        }
        /// <summary>
        /// The same construction, with the centre, the (edge count, edge length) pair and the start
        /// angle passed separately.
        /// </summary>
        public static PointF[] VerticesPoligonoRegular(PointF ptr2dMundoCentral, PointF ptr2dMundoNArestasAresta, float anguloInicialEmRAD)
        {
            int nArestas = (int)Math.Round(ptr2dMundoNArestasAresta.X);
            float areasta = ptr2dMundoNArestasAresta.Y, r = CGeo.Apotema(nArestas, areasta);
            float R = (float)(Math.Sqrt(Math.Pow(r, 2) + Math.Pow(areasta / 2, 2)));
            PointF[] vtptr = new PointF[nArestas];
            float ang;
            // Para ângulo anguloInicialEmRAD em RAD:
            float fmult = (float)(360.0 / (nArestas) * (Math.PI / 180.0));
            for (int i = 0; i < vtptr.Length; i++)
            {
                ang = anguloInicialEmRAD + i * fmult;
                vtptr[i].X = (float)(ptr2dMundoCentral.X + R * Math.Cos(ang));
                vtptr[i].Y = (float)(ptr2dMundoCentral.Y + R * Math.Sin(ang));
            }
            return vtptr;
        }
        #endregion VerticesA
    }
}
