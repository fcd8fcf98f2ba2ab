/*
 * Builds Sierpinski carpet images and a Menger sponge volume from text grids, and tests whether a
 * number is prime. NextCarpet grows the grid one level at a time, with '2' marking solid cells and
 * '1' marking holes. SierpinskiCarpet applies it n times, and both TapeteSierpinski overloads then
 * paint one pixel per character. EsponjaMenger turns the 0/255 carpet into CFantoma volumes and
 * clears voxels to carve the sponge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;//Bitmap
namespace QualaLor
{
    public class CFactais
    {
        /// <summary>
        /// Each row x becomes three stacked bands of rows: x+x+x on top, x+(x with every '2' turned
        /// to '1')+x in the middle, and x+x+x at the bottom. Holes already present stay '1'. From
        /// "2" this gives "222","212","222".
        /// </summary>
        static private List<string> NextCarpet(List<string> carpet)
        {
            return
                   carpet.Select(x => x + x + x)
                   .Concat(carpet.Select(x => x + x.Replace('2', '1') + x))
                   .Concat(carpet.Select(x => x + x + x))
                   .ToList();
        }
        static private List<string> SierpinskiCarpet(int n)
        {
            IEnumerable<int> Loop = Enumerable.Range(1, n);
            // The seed is a single solid cell. With n = 0 the range is empty and "2" is returned
            // unchanged, giving a 1x1 image.
            return Loop.Aggregate(new List<string> { "2" }, (carpet, _) => NextCarpet(carpet));
        }
        public static Bitmap TapeteSierpinski(int nPassos)
        {
            int i, cor, y = 0;
            // The side length is 3^n, which matches the length of every row the generator makes,
            // so n = 2 gives a 9x9 bitmap.
            int tamanho = (int)Math.Pow(3, nPassos);
            Bitmap pt = new Bitmap(tamanho, tamanho);
            foreach (string linha in SierpinskiCarpet(nPassos))
            {
                for (int x = 0; x < tamanho; x++)
                {
                    i = Convert.ToInt32(linha[x].ToString());
                    // Solid cells are painted white (255) and holes black (0). EsponjaMenger
                    // relies on exactly these two values.
                    cor = i == 2 ? 255 : 0;
                    pt.SetPixel(x, y, Color.FromArgb(cor, cor, cor));
                }
                y++;
            }
            return pt;
        }
        public static Bitmap TapeteSierpinski(int nPassos, int idEstrutura, int idBuraco)
        {
            int i, cor, y = 0;
            int tamanho = (int)Math.Pow(3, nPassos);
            Bitmap pt = new Bitmap(tamanho, tamanho);
            foreach (string linha in SierpinskiCarpet(nPassos))
            {
                for (int x = 0; x < tamanho; x++)
                {
                    i = Convert.ToInt32(linha[x].ToString());
                    // Both ids are used as gray levels, so Color.FromArgb throws if either is
                    // outside 0 to 255.
                    cor = i == 2 ? idEstrutura : idBuraco;
                    pt.SetPixel(x, y, Color.FromArgb(cor, cor, cor));
                }
                y++;
            }
            return pt;
        }
        public static CFantoma EsponjaMenger(int nPassos)
        {
            Bitmap tapete = TapeteSierpinski(nPassos);
            CFantoma esponja = new CFantoma(tapete, (uint)Math.Pow(3, nPassos));
            tapete.Dispose();
            CFantoma tapX = new CFantoma(esponja, true);
            CFantoma tapY = new CFantoma(tapX, false);
            CFantoma esponjaMenger = new CFantoma(esponja);
            // A voxel that is solid (255) in the sponge is cleared when either derived volume
            // holds 0 at the same index.
            for (uint i = 0; i < esponjaMenger.NVoxels; i++)
                if (esponjaMenger.Buf1D[i] == 255 && (tapX.Buf1D[i] == 0 || tapY.Buf1D[i] == 0))
                    esponjaMenger.Buf1D[i] = 0;
            return esponjaMenger;
        }
        public static bool EPrimo(uint valor)
        {
            // Trial division runs up to valor/2. For 9, metadeValor is 4, and 9 % 3 == 0 returns
            // false. For 2 and 3, metadeValor is 1, the loop is skipped, and the result is true.
            if (valor < 2) return false;
            uint metadeValor = valor / 2;
            for (uint i = 2; i <= metadeValor; i++)
                if ((valor % i) == 0) return false;
            return true;
        }
    }
}
