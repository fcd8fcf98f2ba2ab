using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QualaLor;
using Xunit;

namespace Tests
{
    public class EstudosTests
    {
        // The synthetic-phantom study turns a list of "id x y z" points into energy phantoms saved as SGI stacks
        // (none when the save dialog is cancelled);
        // the radioiodine study lists each source's activity and coordinates.
        [Fact]
        public void FantomasSinteticos()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "q8." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            string lista = Path.Combine(pasta, "pontos");
            File.WriteAllLines(lista, new[] { "    1   0   0   0", "    2   1   0   0", "    4   1   1   1" });
            var fanE = new CFantoma(2, 2, 2);
            for (int i = 0; i < fanE.Buf1D.Length; i++) fanE.Buf1D[i] = 9;
            // The study, its note closed and its save dialog given the answer.
            Action<Action<Form>> estudo = salvar =>
            {
                using (var f = new Form())
                    Ui.Dialogos(() => CEstudos.FantomasSinteticos(f, 0, fanE, lista, new ptreal3D(0, 0, 0), new ptreal3D(1, 1, 1)), d => d.Close(), salvar);
            };
            estudo(PdfTests.Arquivo(Path.Combine(pasta, "base.sgi")));
            var xy = new CFantoma(Path.Combine(pasta, "base_energia_xy.sgi"));
            // id 1, 2 and 4 of 4 give 50 + 150 * id / 4; voxels without a point are background 0, moved to 1.
            Assert.Equal(new byte[] { 87, 125, 1, 1, 1, 1, 1, 200 }, xy.Buf1D);
            Assert.True(File.Exists(Path.Combine(pasta, "base_energia_yz.sgi")));
            int arquivos = Directory.GetFiles(pasta).Length;
            estudo(d => d.Close());
            Assert.Equal(arquivos, Directory.GetFiles(pasta).Length);
            // Radioiodoterapia: sources 72 and 90 in one slice; each source line gives its own organ's first row (yi).
            var orgaos = new CFantoma(2, 2, 2) { Nome = Path.Combine(pasta, "e.sgi") };
            new byte[] { 72, 60, 90, 90 }.CopyTo(orgaos.Buf1D, 0);
            var fontes = new CFantoma(2, 2, 2) { Nome = Path.Combine(pasta, "fon.sgi") };
            new byte[] { 72, 0, 0, 90 }.CopyTo(fontes.Buf1D, 0);
            var ap = new CFantoma(2, 2, 2) { Nome = Path.Combine(pasta, "ap.sgi") };
            for (int i = 0; i < ap.Buf1D.Length; i++) ap.Buf1D[i] = 10;
            using (var f = new Form()) Ui.Dialogos(() => CEstudos.Radioiodoterapia(f, orgaos, ap, ap, fontes), d => d.Close());
            string fonte90 = File.ReadAllLines(Path.Combine(pasta, "eList.dat")).First(l => l.StartsWith("   9 "));
            Assert.Equal("2", fonte90.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)[3]);
            Directory.Delete(pasta, true);
        }
    }
}
