using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QualaLor;
using Xunit;

namespace Tests
{
    public class GraficosTests
    {
        // The Histogramas window reads an SGI volume or an image, keeps its normalised histogram and saves its plot
        // (fSalvaImagem); its files stay in a folder of their own, deleted after. Its dialogs open in the test output
        // folder, which lasts and holds no JPG or PNG: Mono's file dialog hangs on the thumbnails of such files.
        [Fact]
        public void HistogramaDeImagemESalvaGrafico()
        {
            string pasta = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "q22_" + Path.GetRandomFileName())).FullName;
            string bmp = Path.Combine(pasta, "entrada.bmp"), jpg = Path.Combine(pasta, "grafico.jpg");
            var img = new Bitmap(4, 2);
            for (int x = 0; x < 4; x++) for (int y = 0; y < 2; y++) img.SetPixel(x, y, x < 3 ? Color.FromArgb(10, 10, 10) : Color.FromArgb(200, 200, 200));
            img.Save(bmp);
            try
            {
                string sgi = Path.Combine(pasta, "entrada.sgi");
                CFantoma.WriteSGI(new CFantoma(1, 2, 4) { Nome = sgi });
                using (var h = new Histogramas(false, true, null, null, new OpenFileDialog { InitialDirectory = Directory.GetCurrentDirectory() }))
                {
                    h.Show();
                    Ui.Dialogos(() => Ui.Clica(h, "menuItemAbrir_Click"), PdfTests.Arquivo(sgi));
                    Assert.Equal(new[] { new PointF(0, 1) }, Ui.Campo<vtptreal2D>(h, "vtptrNovo").VTPTR2D);
                }
                using (var h = new Histogramas(true, true, null, new OpenFileDialog { InitialDirectory = Directory.GetCurrentDirectory() }, null))
                {
                    h.Show();
                    Ui.Dialogos(() => Ui.Clica(h, "menuItemAbrir_Click"), PdfTests.Arquivo(bmp));
                    Assert.Equal(new[] { new PointF(10, 0.75f), new PointF(200, 0.25f) }, Ui.Campo<vtptreal2D>(h, "vtptrNovo").VTPTR2D);
                    Ui.Dialogos(() => Ui.Clica(h, "menuItemSalvarComo_Click"), PdfTests.Arquivo(jpg));
                    using (var salvo = new Bitmap(jpg)) Assert.Equal(Ui.Campo<PictureBox>(h, "pictureBoxGrafico").Size, salvo.Size);
                }
            }
            finally { Directory.Delete(pasta, true); }
        }

        // GDI+ plots of kitGraficos points: in the linear plot (with its fitted line) and in the point plot a data
        // point is drawn at the pixel of the plot's world-to-pixel map; a parallelogram of the area plot is drawn to the y scale;
        // a log plot whose bottom is 0 reaches the data's largest point.
        [Fact]
        public void GraficoLinearGdi()
        {
            var pontos = new[] { new PointF(0, 1), new PointF(1, 4), new PointF(2, 5), new PointF(3, 7) };
            var kit = new kitGraficos(pontos);
            var bmp = new Bitmap(400, 300);
            kit.gr = Graphics.FromImage(bmp);
            kit.retGraphics = new Rectangle(0, 0, 400, 300);
            kit.sizerdxy = new SizeF(1, 2);
            kit.pti2dNRotulosSecudarios = new Point(1, 1);
            kit.pti2dNCasasDecimais = new Point(0, 0);
            kit.corFundo = Color.White;
            kit.ptrCoefs = new PointF(CRegressaoLinear.InclinacaoLinear(pontos), CRegressaoLinear.IntercepcaoLinear(pontos));
            int incr = kit.fonteBase.Height;
            foreach (string tipo in new[] { "Linear", "Pontos" })
            {
                kit.strTipo = tipo;
                kit.retrMundo = new RectangleF(0, 0, 0, 0);
                Assert.True(Ui.Termina(() => kit.retrMundo = CGraficos.AjustaRetrMundo(kit)));
                CGraficos.DesenhaGraficos(kit);
                kit.retPlot = new Rectangle(4 * incr, 2 * incr, 400 - 6 * incr, 300 - 5 * incr);
                kit.sizerConverteMundoParaPixel = new SizeF(kit.retPlot.Width / kit.retrMundo.Width, kit.retPlot.Height / kit.retrMundo.Height);
                Point p = CGraficos.Converte(kit, pontos[1]);
                Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(p.X, p.Y).ToArgb());
            }
            kit.strTipo = "MonologY";
            kit.retrMundo = new RectangleF(0, 0, 0, 0);
            Assert.True(Ui.Termina(() => kit.retrMundo = CGraficos.AjustaRetrMundo(kit)));
            Assert.Equal(new SizeF(3, 7), kit.retrMundo.Size);
            var area = new kitGraficos(new[] { new PointF(1, 3.5f), new PointF(4, 3), new PointF((float)(Math.PI / 3), 0) });
            var folha = new Bitmap(480, 480);
            area.gr = Graphics.FromImage(folha);
            area.retGraphics = new Rectangle(0, 0, 480, 480);
            area.retrMundo = new RectangleF(0, 0, 8, 4);
            area.sizerdxy = new SizeF(1, 1);
            area.pti2dNRotulosSecudarios = new Point(1, 1);
            area.strTipo = "PARA";
            CGraficos.DesenhaGraficoAreas(area);
            double altura = 3 * Math.Sin(Math.PI / 3) * (480 - 5 * incr) / 4;
            Assert.InRange(Enumerable.Range(0, 480).Count(y => Enumerable.Range(0, 480).Any(x => folha.GetPixel(x, y).ToArgb() == Color.Green.ToArgb())), altura - 2, altura + 2);
        }

        // Conics: a parabola with an oblique axis ends, one out of the world draws nothing, and a hyperbola with
        // one branch out of the world draws the other.
        [Fact]
        public void ConicasForaDoMundo()
        {
            var kit = new kitGraficos(new[] { new PointF(0, 0) });
            var bmp = new Bitmap(200, 200);
            kit.gr = Graphics.FromImage(bmp);
            kit.retrMundo = new RectangleF(0, 0, 10, 10);
            kit.retPlot = new Rectangle(0, 0, 200, 200);
            kit.sizerConverteMundoParaPixel = new SizeF(20, 20);
            Assert.True(Ui.Termina(() => CGraficos.DesenhaParabola(kit, new PointF(0, 0), new PointF(1, 1), Pens.Red)));
            CGraficos.DesenhaParabola(kit, new PointF(-20, -20), new PointF(-19, -20), Pens.Red);
            CGraficos.DesenhaHiperbole(kit, new[] { new PointF(-2, 5), new PointF(1.2f, 5), new PointF(-5.2f, 5), new PointF(3, 1) }, Pens.Red);
            Assert.Contains(Enumerable.Range(0, 200 * 200), p => bmp.GetPixel(p % 200, p / 200).ToArgb() == Color.Red.ToArgb());
        }

        // The enabled states of a form's controls are kept and its text boxes cleared but one; a group's radio buttons are
        // disabled and cleared beside a numeric box.
        [Fact]
        public void EstadosDosControles()
        {
            using (var f = new Form())
            {
                var a = new TextBox { Name = "a", Text = "1" };
                var b = new TextBox { Name = "b", Text = "2", Enabled = false };
                f.Controls.AddRange(new Control[] { a, b });
                var estados = CGerais.ObtemEstadosControlesEnabled(f.Controls);
                Assert.False(estados["b"]);
                Assert.True(estados["a"]);
                CGerais.LimpaColecaoTextBox(f.Controls, b);
                Assert.Equal(new[] { "", "2" }, new[] { a.Text, b.Text });
                CGerais.DesabilitaColecaoControl(f.Controls);
                Assert.False(a.Enabled);
                var opcao = new RadioButton { Name = "r", Checked = true };
                var grupo = new GroupBox();
                grupo.Controls.AddRange(new Control[] { opcao, new NumericUpDown { Name = "n" } });
                CGerais.DesabilitaEDesmarcaColecaoRadioButton(grupo.Controls);
                Assert.False(opcao.Checked || opcao.Enabled);
            }
        }

        // A random bone-percentage cube: the edge, the marrow id and the share of bone voxels; the organ nearest
        // the bone percentage becomes bone.
        [Fact]
        public void FantomaAleatorioDeOsso()
        {
            var fan = new CFantoma(5, "osso.sgi", new ptint3D(10, 1, 2), 30.0);
            Assert.Equal(1000u, fan.NVoxels);
            Assert.Equal(300, fan.Buf1D.Count(v => v == 2));
            Assert.Equal(700, fan.Buf1D.Count(v => v == 1));
            var orgaos = new CFantoma(1, 1, 10);
            new byte[] { 3, 3, 3, 4, 4, 4, 4, 4, 5, 5 }.CopyTo(orgaos.Buf1D, 0);
            Assert.Equal(new byte[] { 9, 9, 9, 7, 7, 7, 7, 7, 7, 7 }, new CFantoma(orgaos, "osso2.sgi", new Point(7, 9), 30f).Buf1D);
        }
    
        // An image and a table drawn onto a print page (the PrintPage helpers; no printer here).
        [Fact]
        public void ImprimeImagemETabela()
        {
            var pagina = new Bitmap(300, 200);
            using (var g = Graphics.FromImage(pagina))
            {
                var e = new System.Drawing.Printing.PrintPageEventArgs(g, new Rectangle(20, 30, 260, 150), new Rectangle(0, 0, 300, 200), new System.Drawing.Printing.PageSettings());
                var bmp = new Bitmap(10, 10);
                using (var gb = Graphics.FromImage(bmp)) gb.Clear(Color.Red);
                CGerais.ImprimeImagem(bmp, e);
                Assert.Equal(Color.Red.ToArgb(), pagina.GetPixel(25, 35).ToArgb());
                var kit = new kitGraficos(pagina) { gr = g, retGraphics = new Rectangle(0, 100, 300, 100) };
                int linhas = 0;
                CGerais.ImprimeTabela(ref linhas, 12, new PointF(0, 100), "{0} {1}", "X Y", kit, new System.Collections.ArrayList { new CLinha("1", "2"), new CLinha("3", "4") });
                Assert.Equal(2, linhas);
            }
        }
    }
}
