/*
 * Round-trips a small volume through CFantoma's SGI writer and its reading constructor, checking
 * dimensions, bytes and one voxel lookup.
 */
using System.IO;
using QualaLor;
using Xunit;

namespace Tests
{
    public class VolumesTests
    {
        // A volume written as .sgi by CFantoma and read back.
        [Fact]
        public void SgiWrittenIsReadBack()
        {
            string nome = Path.Combine(Path.GetTempPath(), "q1_" + Path.GetRandomFileName() + ".sgi");
            CFantoma fan = new CFantoma(2, 3, 4); // fatias, linhas, colunas
            for (int i = 0; i < fan.Buf1D.Length; i++) fan.Buf1D[i] = (byte)i;
            fan.Nome = nome;
            CFantoma.WriteSGI(fan);
            CFantoma lido = new CFantoma(nome);
            File.Delete(nome);
            Assert.Equal(new uint[] { 4, 3, 2 }, new[] { lido.Colunas, lido.Linhas, lido.Fatias });
            Assert.Equal(fan.Buf1D, lido.Buf1D);
            // Each byte equals its index, so 23 is the last of the 2×3×4 = 24 voxels.
            Assert.Equal(23, lido.Buf1D[lido.VoxelAtual(1, 2, 3)]);
        }
    }
}
