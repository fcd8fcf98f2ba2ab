using System.Drawing;
using QualaLor;
using Xunit;

namespace Tests
{
    public class GeometriaTests
    {
        // Analytic geometry: areas, distances, the line through two points, the crossing of two lines and
        // the general equation written out.
        [Fact]
        public void GeometriaAnalitica()
        {
            Assert.Equal(6f, CGeo.AreaTriangulo(3, 4, 5), 4);
            Assert.Equal(12f, CGeo.AreaPoligono(new[] { new PointF(0, 0), new PointF(4, 0), new PointF(4, 3), new PointF(0, 3) }), 4);
            Assert.Equal(5f, CGeo.DistanciaPontoPonto(new PointF(0, 0), new PointF(3, 4)), 4);
            Assert.Equal(2f, CGeo.CoeficienteAngular(new PointF(0, 1), new PointF(2, 5)), 4);
            Assert.Equal(1f, CGeo.CoeficienteLinear(new PointF(0, 1), new PointF(2, 5)), 4);
            Assert.Equal(new PointF(2, 3), CGeo.PontoComumDuasRetas(new ptreal3D(1, 0, -2), new ptreal3D(1, 1, -5)));
            Assert.Equal("-x + 2y + 5 = 0", CGeo.StrEquacaoGeralReta(new ptreal3D(-1, 2, 5)));
        }
    }
}
