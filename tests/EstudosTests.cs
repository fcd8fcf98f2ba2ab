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
        // Q8: the synthetic-phantom study turns a list of "id x y z" points into energy phantoms saved as SGI stacks.
        [Fact]
        public void FantomasSinteticos()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "q8" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            string lista = Path.Combine(pasta, "pontos");
            File.WriteAllLines(lista, new[] { "    1   0   0   0", "    2   1   0   0", "    4   1   1   1" });
            var fanE = new CFantoma(2, 2, 2);
            for (int i = 0; i < fanE.Buf1D.Length; i++) fanE.Buf1D[i] = 9;
            using (var f = new Form())
                Ui.Dialogos(() => CEstudos.FantomasSinteticos(f, 0, fanE, lista, new ptreal3D(0, 0, 0), new ptreal3D(1, 1, 1)),
                    d => d.Close(), PdfTests.Arquivo(Path.Combine(pasta, "base.sgi")));
            var xy = new CFantoma(Path.Combine(pasta, "base_energia_xy.sgi"));
            // id 1, 2 and 4 of 4 give 50 + 150 * id / 4; voxels without a point are background 0, moved to 1.
            Assert.Equal(new byte[] { 87, 125, 1, 1, 1, 1, 1, 200 }, xy.Buf1D);
            Assert.True(File.Exists(Path.Combine(pasta, "base_energia_yz.sgi")));
            Directory.Delete(pasta, true);
        }
    }
}
