using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QualaLor;
using Xunit;

namespace Tests
{
    public class HistogramaTests
    {
        // Q22: the Histogramas window reads an image, keeps its normalised histogram and saves its plot (fSalvaImagem).
        [Fact]
        public void HistogramaDeImagemESalvaGrafico()
        {
            string png = Path.Combine(Path.GetTempPath(), "q22_" + Path.GetRandomFileName() + ".png");
            var bmp = new Bitmap(4, 2);
            for (int x = 0; x < 4; x++) for (int y = 0; y < 2; y++) bmp.SetPixel(x, y, x < 3 ? Color.FromArgb(10, 10, 10) : Color.FromArgb(200, 200, 200));
            bmp.Save(png);
            using (var h = new Histogramas(true, true, null, new OpenFileDialog(), new OpenFileDialog()))
            {
                h.Show();
                Ui.Dialogos(() => Ui.Clica(h, "menuItemAbrir_Click"), PdfTests.Arquivo(png));
                var hist = Ui.Campo<vtptreal2D>(h, "vtptrNovo");
                Assert.Equal(new[] { new PointF(10, 0.75f), new PointF(200, 0.25f) }, hist.VTPTR2D);
                string jpg = Path.Combine(Path.GetTempPath(), "q22_" + Path.GetRandomFileName() + ".jpg");
                Ui.Dialogos(() => Ui.Clica(h, "menuItemSalvarComo_Click"), PdfTests.Arquivo(jpg));
                using (var img = new Bitmap(jpg)) Assert.Equal(Ui.Campo<PictureBox>(h, "pictureBoxGrafico").Size, img.Size);
            }
        }

        // Q20: analytic geometry: areas, distances and the line through two points.
        [Fact]
        public void GeometriaAnalitica()
        {
            Assert.Equal(6f, CGeo.AreaTriangulo(3, 4, 5), 4);
            Assert.Equal(12f, CGeo.AreaPoligono(new[] { new PointF(0, 0), new PointF(4, 0), new PointF(4, 3), new PointF(0, 3) }), 4);
            Assert.Equal(5f, CGeo.DistanciaPontoPonto(new PointF(0, 0), new PointF(3, 4)), 4);
            Assert.Equal(2f, CGeo.CoeficienteAngular(new PointF(0, 1), new PointF(2, 5)), 4);
            Assert.Equal(1f, CGeo.CoeficienteLinear(new PointF(0, 1), new PointF(2, 5)), 4);
        }
    }
}
