/*
 * xUnit checks of the shared helpers, using small inputs whose answers follow by hand: curve fits,
 * numeric utilities, a chart filled by CGraficos, a PDF built with iTextSharp, text formatting and
 * the Vetor dialog. Each Fact stands alone. The formatting test changes the thread's UI culture
 * and restores it in a finally block. The PDF test writes into the temporary folder.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using QualaLor;
using Xunit;

namespace Tests
{
    // The general library: fits, numeric helpers, charts, PDF tables and formatting.
    public class Biblioteca2Tests
    {
        // Linear (also over years, where x is large beside its spread), power and polynomial fits (the polynomial through GaussJordan).
        [Fact]
        public void AjustesDeCurvas()
        {
            // The points lie on y = 2x + 1, so the slope is 2 and the intercept is 1.
            var reta = new[] { new PointF(1, 3), new PointF(2, 5), new PointF(4, 9) };
            Assert.Equal(2f, CRegressaoLinear.InclinacaoLinear(reta), 4);
            Assert.Equal(1f, CRegressaoLinear.IntercepcaoLinear(reta), 4);
            // The x values sit near 2000 while y rises 2 per year, so the expected slope is still
            // 2, to three decimals.
            Assert.Equal(2f, CRegressaoLinear.InclinacaoLinear(new[] { new PointF(2000, 1), new PointF(2001, 3), new PointF(2002, 5) }), 3);
            // The points follow y = 3x², for example 3·2² = 12 and 3·3² = 27, so the power fit
            // gives an exponent of 2 and a coefficient of 3.
            var potencia = new[] { new PointF(1, 3), new PointF(2, 12), new PointF(3, 27) };
            Assert.Equal(2f, CRegressaoLinear.InclinacaoPotencial(potencia), 3);
            Assert.Equal(3f, CRegressaoLinear.IntercepcaoPotencial(potencia), 3);
            double sigma;
            // The data are y = 1 + x², so the degree-2 coefficients, in ascending powers and
            // rounded to six places, are 1, 0 and 1.
            VectorR a = CRegressaoLinear.AjustePolinomial(new double[] { 0, 1, 2, 3 }, new double[] { 1, 2, 5, 10 }, 2, out sigma);
            Assert.Equal(new[] { 1.0, 0.0, 1.0 }, new[] { Math.Round(a[0], 6), Math.Round(a[1], 6), Math.Round(a[2], 6) });
            // With every x equal the fit has no unique solution, and the test expects
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => CRegressaoLinear.AjustePolinomial(new double[] { 2, 2, 2 }, new double[] { 1, 2, 3 }, 1, out sigma));
        }

        // Interpolation, polynomial value, slope and greatest common divisor.
        [Fact]
        public void AuxiliaresNumericos()
        {
            // 1.5 lies halfway from 1 to 2, so the result lies halfway from 10 to 20.
            Assert.Equal(15f, CGerais.InterpolacaoLinear(1.5f, new PointF(1, 10), new PointF(2, 20)));
            // Coefficient i multiplies x to the power i: 1 + 2·2 + 3·2² = 17.
            Assert.Equal(17.0, CGerais.CalculaPolinomio(new double[] { 1, 2, 3 }, 2));
            // (5 − 1) / (2 − 0) = 2.
            Assert.Equal(2f, CGerais.CoefAngular(new PointF(0, 1), new PointF(2, 5)));
            Assert.Equal(6, CGerais.MDC(12, 18));
        }

        // The regression chart puts the points the code computed into the chart's series.
        [Fact]
        public void GraficoDeRegressao()
        {
            var chart = new Chart { Size = new Size(400, 300) };
            chart.ChartAreas.Add(new ChartArea("AreaGrafico"));
            // The points lie on y = 2x, so the third point of the first series must carry 6.
            var kit = new kitCharts(new[] { new PointF(1, 2), new PointF(2, 4), new PointF(3, 6) });
            CGraficos.DesenhaGraficos(kit, chart);
            Assert.Equal(3, chart.Series[0].Points.Count);
            Assert.Equal(6.0, chart.Series[0].Points[2].YValues[0]);
        }

        // A PDF with a table built by CriaTabela and an image of a chart from CriaImagem.
        [Fact]
        public void PdfComTabelaEImagem()
        {
            string pdf = Path.Combine(Path.GetTempPath(), "q24_" + Path.GetRandomFileName() + ".pdf");
            var lista = new ArrayList { new CLinha("LIVER", "0.40"), new CLinha("LUNGS", "0.60") };
            lista.Capacity = lista.Count;
            var chart = new Chart { Size = new Size(200, 150) };
            chart.ChartAreas.Add(new ChartArea("A"));
            CGraficos.DesenhaGraficos(new kitCharts(new[] { new PointF(1, 1), new PointF(2, 3) }), chart);
            var doc = new iTextSharp.text.Document();
            using (var fs = new FileStream(pdf, FileMode.Create))
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                var tabela = CGerais.CriaTabela(lista, 2, 80f);
                // Two CLinha entries laid out in 2 columns give 4 cells across the table's rows.
                Assert.Equal(4, tabela.Rows.Sum(r => r.GetCells().Length));
                doc.Add(tabela);
                doc.Add(CGerais.CriaImagem(chart, new PointF(50, 400)));
                // The overload that keeps a temporary BMP in the PDF's folder.
                doc.Add(CGerais.CriaImagem(chart, pdf, "grafico.bmp", new PointF(50, 200)));
                Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(pdf), "grafico.bmp")));
                doc.Close();
            }
            // A written PDF starts with "%PDF"; the size check shows the table and images reached
            // the file.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf).Substring(0, 4));
            Assert.True(new FileInfo(pdf).Length > 1000);
        }

        // Text and number formatting.
        [Fact]
        public void FormatacaoDeTexto()
        {
            Assert.Equal("a b c", CGerais.StrComApenasUmEspaco("a   b  c"));
            Assert.Equal("abc", CGerais.StrSemEspacosVazios(" a b c "));
            var cultura = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // The dot argument decides the separator even under pt-BR, whose own decimal mark is a
            // comma, and 3.14159 rounds to 3.14 at two places.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pt-BR");
            try
            {
                Assert.Equal("3.14", CGerais.ArredondaEConverteParaString(3.14159, '.', 2));
                Assert.Contains(DateTime.Now.Year.ToString(), CGerais.DataAtualPortugues());
            }
            finally { System.Threading.Thread.CurrentThread.CurrentUICulture = cultura; }
        }

        // The Vetor dialog parses the typed list; a bad entry shows its message and the dialog stays open.
        [Fact]
        public void DialogoVetor()
        {
            using (var v = new Vetor(null, "Ids"))
            {
                v.textBoxVetor.Text = "5,9,4";
                Ui.Clica(v, "buttonCalcular_Click");
                Assert.True(v.bCalcular);
                Assert.Equal(new[] { 5, 9, 4 }, v.vt);
            }
            using (var v = new Vetor(null, "Ids"))
            {
                // The empty entry between the commas must raise exactly one dialog and leave
                // bCalcular false.
                v.textBoxVetor.Text = "1,,2";
                Assert.Single(Ui.Dialogos(() => Ui.Clica(v, "buttonCalcular_Click")));
                Assert.False(v.bCalcular);
            }
        }
    }
}
