using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QualaLor;
using Xunit;

namespace Tests
{
    // Saving and reading data, the image viewers, the slice player and the size dialog.
    public class JanelasTests
    {
        static string Temporario(string ext) { return Path.Combine(Path.GetTempPath(), "q_" + Path.GetRandomFileName() + ext); }

        // A table of CLinha is saved with a format and read back from the text file into lines.
        [Fact]
        public void SalvaTabelaELeDeVolta()
        {
            string nome = Temporario(".txt");
            var lista = new ArrayList { new CLinha("1", "2.5"), new CLinha("2", "3.5") };
            using (var sw = new StreamWriter(nome)) CGerais.SalvaTabela("{0} {1}", "X Y", lista, sw);
            var linhas = new List<string>();
            CGerais.Converte(nome, linhas);
            Assert.Equal(new[] { "X Y", "1 2.5", "2 3.5" }, linhas);
            PointF[] pontos = null;
            var tabela = new ArrayList();
            CGerais.Converte(linhas.Skip(1).ToList(), tabela);
            CGerais.Converte(tabela, ref pontos);
            Assert.Equal(new PointF(2, 3.5f), pontos[1]);
        }

        // A volume saved as RAW and SGI stacks, with its voxel count per organ in Ids.dat beside them.
        [Fact]
        public void SalvaPilhasComContagem()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "q27" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            var fan = new CFantoma(1, 2, 2);
            fan.Buf1D[0] = 3;
            Ui.Dialogos(() => CGerais.SalvaImagemRAWSGI(true, fan), PdfTests.Arquivo(Path.Combine(pasta, "vol.sgi")));
            Assert.Equal(new byte[] { 3, 0, 0, 0 }, new CFantoma(Path.Combine(pasta, "vol.sgi")).Buf1D);
            Assert.Contains("3\t1", File.ReadAllText(Path.Combine(pasta, "Ids.dat")));
            Directory.Delete(pasta, true);
        }

        // VisualizarBMP keeps the crop rectangle dragged with the mouse, in any direction; no viewer opens when its save is cancelled.
        [Fact]
        public void VisualizarBmpRetanguloDeCorte()
        {
            using (var v = new VisualizarBMP(null, new Bitmap(40, 30), Point.Empty))
            {
                Ui.Chama(v, "VisualizarBMP_MouseDown", v, new MouseEventArgs(MouseButtons.Left, 1, 20, 15, 0));
                Ui.Chama(v, "VisualizarBMP_MouseUp", v, new MouseEventArgs(MouseButtons.Left, 1, 10, 25, 0));
                Assert.Equal(new Rectangle(10, 15, 11, 11), v.retCorte);
            }
            Ui.Dialogos(() => CGerais.SalvaVisualizaImagem(null, new Bitmap(4, 4)));
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is VisualizarBMP);
        }

        // VisualizarGRAFICO shows an image file in a window of its size.
        [Fact]
        public void VisualizarGraficoAbreArquivo()
        {
            string nome = Temporario(".bmp");
            new Bitmap(120, 80).Save(nome);
            using (var v = new QualaLor.VisualizarGRAFICO(null, nome))
            {
                Assert.Equal(new Size(120, 80), v.ClientSize);
                Assert.Equal(nome, v.Text);
            }
        }

        // The slice player steps through the slices of an .sgi, stops on a click, and deletes the current slice into a new .sgi.
        [Fact]
        public void VisualizarSgiTocaEDeleta()
        {
            string nome = Temporario(".sgi");
            var fan = new CFantoma(3, 2, 2) { Nome = nome };
            for (int i = 0; i < fan.Buf1D.Length; i++) fan.Buf1D[i] = (byte)(i / 4 + 1);
            CFantoma.WriteSGI(fan);
            using (var v = new VisualizarSGI(false, null, nome, new OpenFileDialog()))
            {
                Ui.Chama(v, "timerImagem_Tick", v, EventArgs.Empty);
                Ui.Chama(v, "timerImagem_Tick", v, EventArgs.Empty);
                Assert.Equal("2 / 3", v.Text);
                Ui.Chama(v, "VisualizarSGI_MouseDown", v, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Assert.Equal(1u, Ui.Campo<uint>(v, "fatiaAtual"));
                Ui.Chama(v, "VisualizarSGI_KeyDown", v, new KeyEventArgs(Keys.Down));
                Assert.Equal(0u, Ui.Campo<uint>(v, "fatiaAtual"));
                string novo = Temporario(".sgi");
                Ui.Dialogos(() => Ui.Chama(v, "menuItemDeletar_Click", v, EventArgs.Empty), PdfTests.Arquivo(novo));
                var lido = new CFantoma(novo);
                Assert.Equal(2u, lido.Fatias);
                Assert.Equal(new byte[] { 2, 2, 2, 2, 3, 3, 3, 3 }, lido.Buf1D);
            }
        }

        // SizeColunaLinhaFatia turns the three boxes into points and sizes; an empty box counts as 0.
        [Fact]
        public void DialogoColunaLinhaFatia()
        {
            using (var d = new SizeColunaLinhaFatia(null))
            {
                Ui.Campo<TextBox>(d, "textBoxColunas").Text = "4";
                Ui.Campo<TextBox>(d, "textBoxLinhas").Text = "3";
                Ui.Clica(d, "buttonCalcular_Click");
                Assert.True(d.bCalcular);
                Assert.Equal(new uint[] { 4, 3, 0 }, new[] { SizeColunaLinhaFatia.sizei3d.Colunas, SizeColunaLinhaFatia.sizei3d.Linhas, SizeColunaLinhaFatia.sizei3d.Fatias });
                Assert.Equal(new Point(4, 3), SizeColunaLinhaFatia.pti2d);
            }
        }
    }
}
