using System;
using System.Drawing;
using System.Linq;
using QualaLor;
using Xunit;

namespace Tests
{
    // The general library: volumes, images, filters, noise, histograms, Fourier transforms and algebra, each through its own entry points.
    public class BibliotecaTests
    {
        static CFantoma Volume(int fatias, int linhas, int colunas, Func<int, int, int, int> id)
        {
            var fan = new CFantoma(fatias, linhas, colunas);
            for (int k = 0; k < fatias; k++) for (int i = 0; i < linhas; i++) for (int j = 0; j < colunas; j++)
                        fan.Buf1D[fan.VoxelAtual(k, i, j)] = (byte)id(k, i, j);
            return fan;
        }

        static Bitmap Imagem(int w, int h, Func<int, int, int> cinza)
        {
            var b = new Bitmap(w, h);
            for (int y = 0; y < h; y++) for (int x = 0; x < w; x++) { int c = cinza(x, y); b.SetPixel(x, y, Color.FromArgb(c, c, c)); }
            return b;
        }

        static int[,] Cinzas(Bitmap b)
        {
            var m = new int[b.Height, b.Width];
            for (int y = 0; y < b.Height; y++) for (int x = 0; x < b.Width; x++) m[y, x] = b.GetPixel(x, y).R;
            return m;
        }

        // A slice is deleted from a volume; the slices after it move up.
        [Fact]
        public void DeletaFatia()
        {
            var fan = Volume(3, 2, 2, (k, i, j) => 10 * k + 1);
            var saida = new CFantoma(2, 2, 2);
            Assert.True(CGerais.Deleta(1, fan, saida));
            Assert.Equal(new byte[] { 1, 1, 1, 1, 21, 21, 21, 21 }, saida.Buf1D);
        }

        // Centring a volume moves the box of non-background voxels to the middle; a rotation by (0, 0) gives the volume back;
        // a cube's axes are reordered as their names ask.
        [Fact]
        public void CentralizaVolume()
        {
            var fan = Volume(4, 4, 4, (k, i, j) => k == 0 && i == 0 && j < 2 ? 7 : 0);
            var saida = new CFantoma(4, 4, 4);
            CGerais.Centraliza(0, fan, saida);
            Assert.Equal(7, saida.Buf1D[saida.VoxelAtual(1, 1, 1)]);
            Assert.Equal(7, saida.Buf1D[saida.VoxelAtual(1, 1, 2)]);
            Assert.Equal(2, saida.Buf1D.Count(v => v == 7));
            var entrada = Volume(3, 5, 5, (k, i, j) => 1 + 25 * k + 5 * i + j);
            var rodado = new CFantoma(3, 5, 5);
            CGerais.Rotacao(new SizeF(0, 0), entrada, rodado);
            Assert.Equal(entrada.Buf1D, rodado.Buf1D);
            var cubo = Volume(2, 2, 2, (k, i, j) => 1 + 4 * k + 2 * i + j);
            var trocado = new CFantoma(cubo, new ptstr3D("Linhas", "Colunas", "Fatias"));
            Assert.Equal(3, trocado.Buf1D[trocado.VoxelAtual(0, 0, 1)]);
        }

        // A slice renders to a grey Bitmap of its organ ids; the mean projection of a volume of 90s is 90, also of a region one voxel thick;
        // the oblique section x + z = 3 of a 5-voxel cube is 4 columns wide.
        [Fact]
        public void FatiaParaBitmap()
        {
            var fan = Volume(2, 2, 3, (k, i, j) => 50 * k + j);
            var bmp = new Bitmap(3, 2);
            CGerais.Converte(1, fan, bmp);
            Assert.Equal(new[,] { { 50, 51, 52 }, { 50, 51, 52 } }, Cinzas(bmp));
            var projecao = new Bitmap(6, 6);
            CGerais.Projecao(new System.Collections.ArrayList { new CLinha("o 0 0 0"), new CLinha("t 4 4 4"), new CLinha("a 0 0") }, Volume(4, 4, 4, (k, i, j) => 90), projecao);
            Assert.Equal(16, Cinzas(projecao).Cast<int>().Count(v => v == 90));
            Assert.True(Ui.Termina(() => CGerais.Projecao(new System.Collections.ArrayList { new CLinha("o 0 0 0"), new CLinha("t 4 4 1"), new CLinha("a 0 0") }, Volume(4, 4, 4, (k, i, j) => 90), projecao)));
            var seccao = new Bitmap(5, 5);
            var linhas = new System.Collections.ArrayList { new CLinha("o 0 0 0"), new CLinha("t 5 5 5"), new CLinha("n 1 0 1"), new CLinha("p 3 0 0") };
            Assert.Equal(new Rectangle(0, 0, 4, 5), CGerais.Seccao(linhas, Volume(5, 5, 5, (k, i, j) => 9), seccao));
        }

        // Voxels counted per organ id, the box that holds an organ, and the ids of a slice besides its background.
        [Fact]
        public void EstatisticaDeOrgaos()
        {
            var fan = Volume(2, 3, 3, (k, i, j) => k == 1 && i > 0 ? 5 : 1);
            Point[] contagem = CFantoma.ContaVoxels(fan);
            Assert.Contains(new Point(5, 6), contagem);
            Assert.Contains(new Point(1, 12), contagem);
            paralelepipedo p = CFantoma.ParalelepipedoContemOrgao(5, fan);
            Assert.Equal(new[] { 0, 1, 1 }, new[] { p.PTI3DLocalizacao.X, p.PTI3DLocalizacao.Y, p.PTI3DLocalizacao.Z });
            Assert.Equal(new uint[] { 3, 2, 1 }, new[] { p.SIZE3D.Colunas, p.SIZE3D.Linhas, p.SIZE3D.Fatias });
            Assert.Equal(6, CGerais.ContaCT(5, fan));
            var ids = new int[6];
            CEstudos.IdsFantoma(Imagem(7, 1, (x, y) => 10 * x), ids);
            Assert.Equal(new[] { 10, 20, 30, 40, 50, 60 }, ids);
        }

        // The Sierpinski carpet has its holes where the rule says, and EPrimo tells primes.
        [Fact]
        public void Fractais()
        {
            Bitmap tapete = CFactais.TapeteSierpinski(1, 255, 0);
            Assert.Equal(3, tapete.Width);
            Assert.Equal(0, tapete.GetPixel(1, 1).R);
            Assert.Equal(255, tapete.GetPixel(0, 0).R);
            Assert.True(CFactais.EPrimo(13));
            Assert.False(CFactais.EPrimo(15));
        }

        // Float matrix to Bitmap and back; a point assigned to another.
        [Fact]
        public void ConversoesMatrizBitmap()
        {
            var mt = new float[,] { { 0, 100 }, { 200, 255 } };
            var bmp = new Bitmap(2, 2);
            CGerais.Converte(mt, bmp);
            var volta = new float[2, 2];
            CGerais.Converte(bmp, volta);
            Assert.Equal(mt, volta);
            var ptstr = new ptstr2D("0", "0");
            ptstr2D.op_Assign(ref ptstr, new ptstr2D("1", "2"));
            var ptstr3 = new ptstr3D("0", "0", "0");
            ptstr3D.op_Assign(ref ptstr3, new ptstr3D("3", "4", "5"));
            var ptr3 = new ptreal3D(0, 0, 0);
            ptreal3D.op_Assign(ref ptr3, new ptreal3D(6, 7, 8));
            Assert.Equal("12345678", ptstr.STRX + ptstr.STRY + ptstr3.STRX + ptstr3.STRY + ptstr3.STRZ + ptr3.X + ptr3.Y + ptr3.Z);
        }

        // The negative of an image; a volume quantized to two grey levels keeps its top value; a uniform picture is
        // copied, as a uniform volume is.
        [Fact]
        public void Negativo()
        {
            var e = Imagem(2, 1, (x, y) => 40 * x + 10);
            var s = new Bitmap(2, 1);
            CGerais.Negativo(e, s);
            Assert.Equal(new[,] { { 245, 205 } }, Cinzas(s));
            var quantizado = new CFantoma(1, 1, 3);
            CGerais.Quantizacao(3, 2, Volume(1, 1, 3, (k, i, j) => new[] { 0, 100, 255 }[j]), quantizado);
            Assert.Equal(new byte[] { 0, 0, 255 }, quantizado.Buf1D);
            var uniforme = new Bitmap(2, 1);
            CGerais.Quantizacao(2, Imagem(2, 1, (x, y) => 80), uniforme);
            Assert.Equal(new[,] { { 80, 80 } }, Cinzas(uniforme));
        }

        // 3x3 and 3x3x3 median filters remove impulses, in the middle and in a corner; the adaptive filter reads
        // the unfiltered picture; the Laplacian of a volume is rescaled to 0-255 as that of a picture.
        [Fact]
        public void FiltroMediana()
        {
            var e = Imagem(5, 5, (x, y) => x == y && x % 2 == 0 ? 255 : 20);
            var s = new Bitmap(5, 5);
            CGerais.Mediana(new Size(3, 3), e, s);
            Assert.Equal(new byte[] { 20, 20 }, new[] { s.GetPixel(2, 2).R, s.GetPixel(0, 0).R });
            var v = new CFantoma(3, 3, 3);
            CGerais.Mediana(new sizeint3D(3, 3, 3), Volume(3, 3, 3, (k, i, j) => k + i + j == 0 ? 255 : 20), v);
            Assert.DoesNotContain((byte)255, v.Buf1D);
            var adaptavel = Imagem(3, 1, (x, y) => x == 1 ? 100 : 50);
            CGerais.FiltroAdaptavel(3, adaptavel);
            Assert.Equal(new[,] { { 100, 50, 100 } }, Cinzas(adaptavel));
            var laplaciano = new CFantoma(1, 3, 3);
            CGerais.Laplaciano(true, new float[,] { { 0, 1, 0 }, { 1, -4, 1 }, { 0, 1, 0 } }, Volume(1, 3, 3, (k, i, j) => i == 1 && j == 1 ? 100 : 0), laplaciano);
            Assert.Equal(new byte[] { 204, 255, 204, 255, 0, 255, 204, 255, 204 }, laplaciano.Buf1D);
        }

        // Image product (element by element, mtreal *) rescaled to 0-255; a picture rotated by 180 degrees is turned round;
        // a smaller picture added in the middle of a larger one gives its offset.
        [Fact]
        public void MultiplicacaoDeImagens()
        {
            var a = Imagem(2, 1, (x, y) => 10 + 10 * x);
            var b = Imagem(2, 1, (x, y) => 30 - 10 * x);
            var s = new Bitmap(2, 1);
            CGerais.Multiplicacao(a, b, s);
            Assert.Equal(new[,] { { 0, 255 } }, Cinzas(s));
            var e = Imagem(5, 5, (x, y) => 10 * y + x);
            var girada = new Bitmap(5, 5);
            CGerais.Rotacao(180, e, girada);
            Assert.Equal(Cinzas(Imagem(5, 5, (x, y) => 10 * (4 - y) + 4 - x)), Cinzas(girada));
            Point deslocamento;
            CGerais.Adicao(Imagem(2, 2, (x, y) => 200), new Bitmap(6, 4), out deslocamento);
            Assert.Equal(new Point(2, 1), deslocamento);
        }

        // Gaussian noise of sigma 20 changes a picture; on a flat grey 100 picture Gaussian noise of relative
        // sigma 0.05 gives a spread near 2 * 0.05 * 100, and Laplacian noise of coefficient 8 a variance near 2 * 8 * 8.
        [Fact]
        public void RuidoGaussiano()
        {
            var a = Imagem(8, 8, (x, y) => 8 * x + 16 * y);
            var antes = Cinzas(a);
            Assert.True(CGerais.RuidoGauss(new SizeF(0, 20), a));
            Assert.NotEqual(antes, Cinzas(a));
            Func<Bitmap, double> variancia = b => { var g = Cinzas(b).Cast<int>().ToList(); double m = g.Average(); return g.Average(v => (v - m) * (v - m)); };
            var plana = Imagem(64, 64, (x, y) => 100);
            CGerais.RuidoGauss(0.05f, plana);
            Assert.InRange(Math.Sqrt(variancia(plana)), 9, 11);
            plana = Imagem(64, 64, (x, y) => 100);
            CGerais.RuidoLaplace(8, plana);
            Assert.InRange(variancia(plana), 100, 160);
        }

        // The mode is the most frequent grey level, a byte volume sums past 255, the median of 1..16 is 9, and the
        // standard deviation of 2, 4, 4, 4, 5, 5, 7, 9 is 2 as a vector, a double vector and a matrix.
        [Fact]
        public void ModaESoma()
        {
            Assert.Equal(7f, CGerais.Moda(new float[,] { { 7, 7, 7 }, { 200, 1, 1 } }));
            var buf = new byte[2, 2, 2];
            for (int i = 0; i < 2; i++) for (int j = 0; j < 2; j++) for (int k = 0; k < 2; k++) buf[i, j, k] = 200;
            Assert.Equal(1600, CGerais.Soma(buf));
            Assert.Equal(9f, CGerais.Medianas(Volume(1, 4, 4, (k, i, j) => 1 + 4 * i + j))[0]);
            float[] amostra = { 2, 4, 4, 4, 5, 5, 7, 9 };
            Assert.Equal(2f, CGerais.DesvioPadrao(amostra), 4);
            Assert.Equal(2.0, CGerais.DesvioPadrao(amostra.Select(v => (double)v).ToArray()), 4);
            Assert.Equal(2f, CGerais.DesvioPadrao(new float[,] { { 2, 4, 4, 4 }, { 5, 5, 7, 9 } }), 4);
        }

        // The 2D FFT of an image is inverted back to it; the real 2D and 3D FFTs agree with the complex ones;
        // the centred spectrum of a cosine along x has the mean at the centre and one peak on each side.
        [Fact]
        public void FFT2DIdaEVolta()
        {
            var mt = new mtreal(4, 4);
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) mt.MTR[i, j] = i * 4 + j;
            MatrizComplexa f = Fourier.FFT2D(mt);
            Assert.Equal(120f, f.Matriz[2, 2].Real, 3); // shifted: the mean term sits at the centre
            mtreal volta = Fourier.IFFT2D(f);
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) Assert.Equal(mt.MTR[i, j], volta.MTR[i, j], 3);
            var m8 = new mtreal(8, 8);
            for (int i = 0; i < 8; i++) for (int j = 0; j < 8; j++) m8.MTR[i, j] = (i * 7 + j * j * 3) % 11;
            var v4 = new mtreal3D { MTR3D = new float[4, 4, 4] };
            for (int i = 0; i < 4; i++) for (int j = 0; j < 4; j++) for (int k = 0; k < 4; k++) v4.MTR3D[i, j, k] = (i * 7 + j * j * 3 + k * 5) % 11;
            MatrizComplexa3D real3D = new MatrizComplexa3D(4, 4, 4), complexa3D = new MatrizComplexa3D(4, 4, 4);
            Fourier.FFT3DReal(v4, real3D);
            Fourier.FFT3D(v4, complexa3D);
            Func<NumeroComplexo, NumeroComplexo, bool> igual = (x, y) => Math.Abs(x.Real - y.Real) < 0.01 && Math.Abs(x.Imag - y.Imag) < 0.01;
            Assert.True(Fourier.FFT2DReal(m8).Matriz.Cast<NumeroComplexo>().Zip(Fourier.FFT2D(m8).Matriz.Cast<NumeroComplexo>(), igual).All(b => b));
            Assert.True(real3D.Mt3D.Cast<NumeroComplexo>().Zip(complexa3D.Mt3D.Cast<NumeroComplexo>(), igual).All(b => b));
            var espectro = new Bitmap(8, 6);
            using (var forma = new System.Windows.Forms.Form()) CGerais.EspectroFourierCentro(forma, Imagem(8, 6, (x, y) => (int)(100 + 50 * Math.Cos(Math.PI * x / 4))), espectro);
            var claros = Cinzas(espectro);
            Assert.Equal(new[] { 255, 64, 64, 3 }, new[] { claros[3, 4], claros[3, 3], claros[3, 5], claros.Cast<int>().Count(v => v > 0) });
        }

        // Complex arithmetic, and a 3D complex matrix built from an array.
        [Fact]
        public void Complexos()
        {
            var p = new NumeroComplexo(1, 2) * new NumeroComplexo(3, -1);
            Assert.Equal(new[] { 5f, 5f }, new[] { p.Real, p.Imag });
            var q = new NumeroComplexo(5, 5) / new NumeroComplexo(3, -1);
            Assert.Equal(new[] { 1f, 2f }, new[] { q.Real, q.Imag });
            var arr = new NumeroComplexo[2, 1, 3];
            arr[1, 0, 2] = new NumeroComplexo(4, 4);
            var m3 = new MatrizComplexa3D(arr);
            Assert.Equal(4f, m3.Mt3D[1, 0, 2].Imag);
        }

        // Determinant (also with a zero on the diagonal), inverse and a linear system; a singular system shows its message and gives no solution.
        [Fact]
        public void AlgebraLinearDeterminanteInversa()
        {
            Assert.Equal(-1f, AlgebraLinear.Determinante(new AlgebraLinear(new float[,] { { 0, 1 }, { 1, 0 } })));
            Assert.Equal(-2f, AlgebraLinear.Determinante(new AlgebraLinear(new float[,] { { 1, 2 }, { 3, 4 } })), 4);
            AlgebraLinear inv = AlgebraLinear.Inversa(new AlgebraLinear(new float[,] { { 0, 2 }, { 1, 0 } }));
            Assert.Equal(new float[,] { { 0, 1 }, { 0.5f, 0 } }, inv.MTR);
            float[,] x = AlgebraLinear.SistemasLineares(new float[,] { { 2, 1 }, { 1, 3 } }, new float[,] { { 5 }, { 10 } });
            Assert.Equal(1f, x[0, 0], 4);
            Assert.Equal(3f, x[1, 0], 4);
            float[,] semSolucao = new float[1, 1];
            var vistos = Ui.Dialogos(() => semSolucao = AlgebraLinear.SistemasLineares(new float[,] { { 1, 2 }, { 2, 4 } }, new float[,] { { 1 }, { 2 } }));
            Assert.Contains("Inv(A)", vistos.Single());
            Assert.Null(semSolucao);
        }
    }
}
