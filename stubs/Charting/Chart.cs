// Stand-in for MS Chart (System.Windows.Forms.DataVisualization.Charting), whose Mono assembly throws
// NotImplementedException and which no served package replaces. It holds only the members that QualaLor
// calls, keeps what the code sets, and draws the series plainly on their axes (OnPaint and SaveImage).
// Built only where the build is not on Windows; there the framework assembly is referenced instead.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType { Point, Line }
    public enum ChartDashStyle { Solid }
    public enum ChartImageFormat { Bmp }

    public class DataPoint
    {
        public double XValue;
        public double[] YValues;
    }

    public class DataPointCollection : List<DataPoint>
    {
        public int AddXY(double xValue, double yValue)
        {
            Add(new DataPoint { XValue = xValue, YValues = new[] { yValue } });
            return Count - 1;
        }
    }

    public class Series
    {
        public string Name;
        public SeriesChartType ChartType { get; set; }
        public Color Color { get; set; }
        public int BorderWidth { get; set; } = 1;
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class SeriesCollection : List<Series>
    {
        public Series Add(string name)
        {
            Series s = new Series { Name = name };
            Add(s);
            return s;
        }
    }

    public class Title
    {
        public string Text;
        public Font Font { get; set; }
    }

    public class TitleCollection : List<Title>
    {
        public Title Add(string text)
        {
            Title t = new Title { Text = text };
            Add(t);
            return t;
        }
    }

    public class Grid
    {
        public double Interval { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public bool Enabled { get; set; }
    }

    public class LabelStyle
    {
        public Font Font { get; set; }
    }

    public class Axis
    {
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; }
        public bool IsLogarithmic { get; set; }
        public double LogarithmBase { get; set; } = 10;
        public string Title { get; set; } = "";
        public Font TitleFont { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Grid MajorGrid { get; } = new Grid { Enabled = true };
        public Grid MinorGrid { get; } = new Grid();

        // Value on the axis scale (its logarithm on a logarithmic axis).
        internal double Escala(double v)
        {
            return IsLogarithmic ? Math.Log(v, LogarithmBase) : v;
        }
    }

    public class ChartArea
    {
        public ChartArea() { }
        public ChartArea(string name) { Name = name; }
        public string Name;
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public ChartDashStyle BorderDashStyle { get; set; }
    }

    public class ChartAreaCollection : List<ChartArea> { }

    public class Chart : Control
    {
        public SeriesCollection Series { get; } = new SeriesCollection();
        public ChartAreaCollection ChartAreas { get; } = new ChartAreaCollection();
        public TitleCollection Titles { get; } = new TitleCollection();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Desenha(e.Graphics, ClientSize);
        }

        public void SaveImage(Stream stream, ChartImageFormat format)
        {
            using (Bitmap bmp = Imagem())
                bmp.Save(stream, ImageFormat.Bmp);
        }

        public void SaveImage(string imageFileName, ImageFormat format)
        {
            using (Bitmap bmp = Imagem())
                bmp.Save(imageFileName, format);
        }

        private Bitmap Imagem()
        {
            Bitmap bmp = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            using (Graphics g = Graphics.FromImage(bmp))
                Desenha(g, bmp.Size);
            return bmp;
        }

        // Title on top, the first chart area's axes, grid and titles, and each series as markers or a polyline.
        private void Desenha(Graphics g, Size size)
        {
            g.Clear(BackColor);
            float topo = 0;
            foreach (Title t in Titles)
            {
                Font f = t.Font ?? Font;
                g.DrawString(t.Text, f, Brushes.Black, (size.Width - g.MeasureString(t.Text, f).Width) / 2, topo);
                topo += f.Height;
            }
            if (ChartAreas.Count == 0) return;
            // Only the first chart area is drawn in this stub, whereas MS Chart lays out and draws
            // every area in ChartAreas.
            ChartArea area = ChartAreas[0];
            RectangleF r = new RectangleF(60, topo + 10, size.Width - 80, size.Height - topo - 60);
            if (r.Width <= 0 || r.Height <= 0) return;
            IEnumerable<DataPoint> pontos = Series.SelectMany(s => s.Points);
            // When Minimum or Maximum is NaN, the limit is the exact extreme of all series'
            // values, or 0 with no points. MS Chart instead widens automatic limits to rounded
            // values.
            double x0 = Limite(area.AxisX.Minimum, pontos.Select(p => p.XValue), Enumerable.Min);
            double x1 = Limite(area.AxisX.Maximum, pontos.Select(p => p.XValue), Enumerable.Max);
            double y0 = Limite(area.AxisY.Minimum, pontos.Select(p => p.YValues[0]), Enumerable.Min);
            double y1 = Limite(area.AxisY.Maximum, pontos.Select(p => p.YValues[0]), Enumerable.Max);
            double ex0 = area.AxisX.Escala(x0), ex1 = area.AxisX.Escala(x1), ey0 = area.AxisY.Escala(y0), ey1 = area.AxisY.Escala(y1);
            Func<DataPoint, PointF> tela = p => new PointF(
                (float)(r.Left + r.Width * (area.AxisX.Escala(p.XValue) - ex0) / (ex1 == ex0 ? 1 : ex1 - ex0)),
                (float)(r.Bottom - r.Height * (area.AxisY.Escala(p.YValues[0]) - ey0) / (ey1 == ey0 ? 1 : ey1 - ey0)));
            DesenhaGrade(g, area.AxisX, x0, x1, v => tela(new DataPoint { XValue = v, YValues = new[] { y0 } }).X, true, r);
            DesenhaGrade(g, area.AxisY, y0, y1, v => tela(new DataPoint { XValue = x0, YValues = new[] { v } }).Y, false, r);
            g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
            Font fx = area.AxisX.TitleFont ?? Font, fy = area.AxisY.TitleFont ?? Font;
            g.DrawString(area.AxisX.Title, fx, Brushes.Black, r.Left + r.Width / 2 - g.MeasureString(area.AxisX.Title, fx).Width / 2, r.Bottom + 20);
            g.DrawString(area.AxisY.Title, fy, Brushes.Black, 0, r.Top - fy.Height);
            foreach (Series s in Series)
            {
                PointF[] pts = s.Points.Where(p => !area.AxisX.IsLogarithmic || p.XValue > 0).Where(p => !area.AxisY.IsLogarithmic || p.YValues[0] > 0).Select(tela).ToArray();
                using (Pen pen = new Pen(s.Color, s.BorderWidth))
                using (Brush b = new SolidBrush(s.Color))
                {
                    if (s.ChartType == SeriesChartType.Line && pts.Length > 1) g.DrawLines(pen, pts);
                    if (s.ChartType == SeriesChartType.Point)
                        foreach (PointF p in pts) g.FillRectangle(b, p.X - s.BorderWidth, p.Y - s.BorderWidth, 2 * s.BorderWidth, 2 * s.BorderWidth);
                }
            }
        }

        private static double Limite(double fixo, IEnumerable<double> valores, Func<IEnumerable<double>, double> escolha)
        {
            return !double.IsNaN(fixo) ? fixo : valores.Any() ? escolha(valores) : 0;
        }

        // Grid lines and labels every Interval from the minimum (every power of the base on a log axis).
        private void DesenhaGrade(Graphics g, Axis eixo, double v0, double v1, Func<double, float> tela, bool bX, RectangleF r)
        {
            // Lines follow Axis.Interval, or a fifth of the range when it is unset. The stub never
            // uses MajorGrid.Interval, MinorGrid or the area's BorderDashStyle, unlike MS Chart,
            // which honours them.
            if (v1 <= v0 || (eixo.IsLogarithmic && v0 <= 0)) return;
            Font f = eixo.LabelStyle.Font ?? Font;
            int n = 0;
            for (double v = v0; v <= v1 * (1 + 1e-9) && n++ < 200; v = eixo.IsLogarithmic ? v * eixo.LogarithmBase : v + (eixo.Interval > 0 ? eixo.Interval : (v1 - v0) / 5))
            {
                float t = tela(v);
                if (eixo.MajorGrid.Enabled)
                    using (Pen pen = new Pen(eixo.MajorGrid.LineColor))
                        if (bX) g.DrawLine(pen, t, r.Top, t, r.Bottom); else g.DrawLine(pen, r.Left, t, r.Right, t);
                string s = Math.Round(v, 6).ToString();
                if (bX) g.DrawString(s, f, Brushes.Black, t - g.MeasureString(s, f).Width / 2, r.Bottom + 2);
                else g.DrawString(s, f, Brushes.Black, r.Left - g.MeasureString(s, f).Width - 2, t - f.Height / 2);
            }
        }
    }
}
