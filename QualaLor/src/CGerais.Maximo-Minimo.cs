/*
 * Computes neighbourhood and pointwise statistics for 8-bit gray data held either in Bitmaps, read
 * through GetPixel and the Converte gray helper, or in CFantoma volumes, whose flat Buf1D is
 * addressed through VoxelAtual(slice, row, column). The windowed filters share one pattern: for
 * each output position they clip a window of half-size size/2 to the bounds, copy it into a fresh
 * float buffer, hand that buffer to a scalar reducer (Media, Mediana, Minimo or a Maximo
 * overload), and write the truncated result back. Pairwise overloads combine two inputs point by
 * point, and some overloads catch errors and show them in a MessageBox instead of letting them
 * escape.
 */
using System;
namespace QualaLor {
	public partial class CGerais {
		/// <summary>
		/// Fills only slice fatiaAtual of fanS with the maximum of a clipped 3D window around each
		/// voxel, so a full volume needs one call per slice. Window bounds are clipped against fanS
		/// but read from fanE, so both must have the same dimensions.
		/// </summary>
		public static void Maximo(System.Windows.Forms.Form forma, uint fatiaAtual, sizeint3D size3dViz, CFantoma fanE, CFantoma fanS) {
			int i, j, k, indA, iIni, iFin, jIni, jFin, kIni, kFin;
			float[,,] buf3D;
			// The form title serves as the only progress report; the 1-based slice number is
			// shown.
			forma.Text = "Obtendo a " + (fatiaAtual + 1).ToString() + "a imagem de máximos...";
			for (uint y = 0; y < fanS.Linhas; y++) {
				for (uint x = 0; x < fanS.Colunas; x++) {
					iIni = (int)(y - size3dViz.Linhas / 2);
					if (iIni < 0) iIni = 0;
					iFin = (int)(y + size3dViz.Linhas / 2);
					if (iFin > fanS.Linhas - 1) iFin = (int)fanS.Linhas - 1;
					jIni = (int)(x - size3dViz.Colunas / 2);
					if (jIni < 0) jIni = 0;
					jFin = (int)(x + size3dViz.Colunas / 2);
					if (jFin > fanS.Colunas - 1) jFin = (int)fanS.Colunas - 1;
					kIni = (int)fatiaAtual - (int)size3dViz.Fatias / 2;
					if (kIni < 0) kIni = 0;
					kFin = (int)(fatiaAtual + size3dViz.Fatias / 2);
					if (kFin > fanS.Fatias - 1) kFin = (int)fanS.Fatias - 1;
					// The buffer is laid out [row, column, slice]; the order does not change a
					// maximum.
					buf3D = new float[iFin - iIni + 1, jFin - jIni + 1, kFin - kIni + 1];
					for (k = kIni; k <= kFin; k++) {
						for (i = iIni; i <= iFin; i++) {
							for (j = jIni; j <= jFin; j++) {
								indA = (int)fanE.VoxelAtual(k, i, j);
								buf3D[i - iIni, j - jIni, k - kIni] = fanE.Buf1D[indA];
							} // for j
						} // for i
					} // for k
					// Only the centre voxel of the window in the current slice is written; fanE is
					// never modified, so later windows see unfiltered input.
					indA = (int)fanS.VoxelAtual(fatiaAtual, y, x);
					fanS.Buf1D[indA] = (byte)Maximo(buf3D);
				} // for x
			} // for y
		}
		/// <summary>
		/// Writes the per-pixel maximum gray of two same-sized images into bmpS. A size mismatch
		/// raises ArgumentException, which the catch turns into a message box, so the caller
		/// receives no exception and bmpS is left untouched.
		/// </summary>
		public static void Maximo(System.Drawing.Bitmap bmpE, System.Drawing.Bitmap bmpE2, System.Drawing.Bitmap bmpS) {
			try {
				if (bmpE.Width == bmpE2.Width && bmpE.Height == bmpE2.Height && bmpS.Width == bmpE2.Width && bmpS.Height == bmpE2.Height) {
					int cinz, cinz1, cinz2;
					for (int y = 0; y < bmpS.Height; y++) {
						for (int x = 0; x < bmpS.Width; x++) {
							cinz1 = Converte(bmpE.GetPixel(x, y));
							cinz2 = Converte(bmpE2.GetPixel(x, y));
							cinz = Math.Max(cinz1, cinz2);
							bmpS.SetPixel(x, y, System.Drawing.Color.FromArgb(cinz, cinz, cinz));
						}
					}
				} else throw new ArgumentException("As imagens devem ter as mesmas dimensões!!!");
			} catch (Exception excp) {
				System.Windows.Forms.MessageBox.Show(excp.Message);
			}
		}
		/// <summary>
		/// Voxel-wise maximum of two volumes, walking Buf1D linearly over NVoxels; this relies on
		/// all three volumes sharing one memory layout, which the equal slice, row and column
		/// counts are checked for first.
		/// </summary>
		public static void Maximo(CFantoma fanE, CFantoma fanE2, CFantoma fanS) {
			try {
				if (fanE.Fatias == fanE2.Fatias && fanE.Fatias == fanS.Fatias && fanE.Linhas == fanE2.Linhas && fanE.Linhas == fanS.Linhas && fanE.Colunas == fanE2.Colunas && fanE.Colunas == fanS.Colunas) {
					byte cinzDS1, cinzDS2;
					for (uint i = 0; i < fanS.NVoxels; i++) {
						cinzDS1 = fanE.Buf1D[i];
						cinzDS2 = fanE2.Buf1D[i];
						fanS.Buf1D[i] = Math.Max(cinzDS1, cinzDS2);
					}
				} else throw new ArgumentException("As pilhas de imagens SGI devem ter as mesmas dimensões!!!");
			} catch (Exception excp) {
				System.Windows.Forms.MessageBox.Show(excp.Message);
			}
		}
		/// <summary>
		/// Greatest common divisor by Euclid's recursion on absolute values. Example MDC(-12, 18):
		/// (12, 18) becomes (18, 12), then (12, 6), then (6, 0), which returns 6. Zero with a
		/// nonzero value returns the other value; both zero throws.
		/// </summary>
		public static int MDC(int num1, int num2) {
			int temRomp;
			if (num1 < 0)
				num1 = -num1;
			if (num2 < 0)
				num2 = -num2;
			if (num1 == 0 && num2 == 0)
				throw new ArgumentException("Erro!!! Não existe MDC(0, 0)!!!");
			if (num1 == 0)
				return num2;
			else
				if (num2 == 0)
				return num1;
			else {
				temRomp = num1 % num2;
				return MDC(num2, temRomp);
			}
		}
		public static double Media(double[] vt) {
			// Arithmetic mean as Soma divided by the element count.
			return (Soma(vt) / vt.Length);
		}
		public static double Media(double[] vt, out double sigma) {
			// The standard deviation comes from DesvioPadrao, computed separately from the mean
			// below.
			sigma = DesvioPadrao(vt);
			return (Soma(vt) / vt.Length);
		}
		public static float Media(float[] vt) {
			return (Soma(vt) / vt.Length);
		}
		public static float Media(float[,] mt) {
			return (Soma(mt) / mt.Length);
		}
		/// <summary>
		/// Alpha-trimmed mean: Ordena copies mt into vt, then the d/2 lowest-index and d/2
		/// highest-index entries are dropped and the rest averaged, which trims extremes when vt is
		/// in ascending order. Example: 9 values and d = 4 keep indices 2 to 6 and divide by 5. Odd
		/// d trims as d - 1, and 2*(d/2) must stay below the element count or the divisor is zero
		/// or negative.
		/// </summary>
		public static float Media(int d, float[,] mt) {
			float[] vt = new float[mt.Length];
			Ordena(mt, vt);
			float media = 0;
			for (int i = 0; i < vt.Length; i++)
				if (i >= d / 2 && i < vt.Length - d / 2)
					media += vt[i];
			return media / (vt.Length - 2 * (d / 2));
		}
		public static float Media(float[, ,] buf) {
			return (Soma(buf) / buf.Length);
		}
		/// <summary>
		/// Mean over every voxel of the volume, accumulated in double so that large volumes of byte
		/// values do not lose precision before the single division by NVoxels.
		/// </summary>
		public static float Media(CFantoma fan) {
			uint ind;
			double media = 0;
			for (uint z = 0; z < fan.Fatias; z++) {
				for (uint y = 0; y < fan.Linhas; y++) {
					for (uint x = 0; x < fan.Colunas; x++) {
						ind = fan.VoxelAtual(z, y, x);
						media += fan.Buf1D[ind];
					} // for x
				} // for y
			} // for z
			media /= fan.NVoxels;
			return Convert.ToSingle(media);
		}
		/// <summary>
		/// One mean per slice; the 2D buffer is allocated once and refilled by Converte for each
		/// slice, so every entry in medias reflects only its own slice.
		/// </summary>
		public static float[] Medias(CFantoma fan) {
			float[] medias = new float[fan.Fatias];
			float[, ] buf2dimOrig;
			buf2dimOrig = new float[fan.Linhas, fan.Colunas];
			for (uint z = 0; z < fan.Fatias; z++) {
				Converte((int)z, fan, buf2dimOrig);
				medias[z] = Media(buf2dimOrig);
			} // for z
			return medias;
		}
		/// <summary>
		/// Per-slice medians; the reused buffer is refilled before each Mediana call, which may
		/// reorder it.
		/// </summary>
		public static float[] Medianas(CFantoma fan) {
			float[] medianas = new float[fan.Fatias];
			float[, ] buf2dimOrig = new float[fan.Linhas, fan.Colunas];
			for (uint z = 0; z < fan.Fatias; z++) {
				Converte((int)z, fan, buf2dimOrig);
				medianas[z] = Mediana(buf2dimOrig);
			} // for z
			return medianas;
		}
		/// <summary>
		/// Per-slice modes, using the same refill-then-reduce pattern as Medias.
		/// </summary>
		public static float[] Modas(CFantoma fan) {
			float[] modas = new float[fan.Fatias];
			float[, ] buf2dimOrig = new float[fan.Linhas, fan.Colunas];
			for (uint z = 0; z < fan.Fatias; z++) {
				Converte((int)z, fan, buf2dimOrig);
				modas[z] = Moda(buf2dimOrig);
			} // for z
			return modas;
		}
		/// <summary>
		/// Mean gray level of a whole bitmap, summed in double and divided by the pixel count.
		/// </summary>
		public static float Media(System.Drawing.Bitmap bmp) {
			double media = 0;
			for (int y = 0; y < bmp.Height; y++) {
				for (int x = 0; x < bmp.Width; x++)
					media += Converte(bmp.GetPixel(x, y));
			} // for y
			media /= bmp.Height * bmp.Width;
			return Convert.ToSingle(media);
		}
		/// <summary>
		/// Projects a volume onto a 2D image: each pixel of bmpS becomes the mean of its column of
		/// voxels through all slices, truncated to int. bmpS must be at least Colunas wide and
		/// Linhas tall.
		/// </summary>
		public static void Media(CFantoma fanE, System.Drawing.Bitmap bmpS) {
			double media;
			int cinz;
			uint ind;
			for (uint y = 0; y < fanE.Linhas; y++) {
				for (uint x = 0; x < fanE.Colunas; x++) {
					media = 0;
					for (uint z = 0; z < fanE.Fatias; z++) {
						ind = fanE.VoxelAtual(z, y, x);
						media += fanE.Buf1D[ind];
					}
					cinz = (int)(media / fanE.Fatias);
					bmpS.SetPixel((int)x, (int)y, System.Drawing.Color.FromArgb(cinz, cinz, cinz));
				}
			}
		}
		/// <summary>
		/// 2D mean filter with a choice of mean: FlagTipoMedia 1 arithmetic, 2 geometric, 3
		/// harmonic, 4 contraharmonic of order ordemFiltro. FlagAlgoritmoContorno chooses border
		/// handling; values other than 1, 2 or 3 write nothing. Any exception, including the range
		/// check, ends the filtering partway and only shows a message.
		/// </summary>
		public static void Media(int FlagTipoMedia, int FlagAlgoritmoContorno, float ordemFiltro, System.Drawing.Size sizeMascara, System.Drawing.Bitmap bmpE, System.Drawing.Bitmap bmpS) {
			int i, j, cinz = 0;
			try {
				int iIni, iFin, jIni, jFin, iIniEsp2, jIniEsp2, iFinEsp2, jFinEsp2;
				float[, ] buf;
				// An image whose mean gray is 0 is rejected before any filtering.
				float mediaImg = Media(bmpE);
				if (mediaImg == 0) throw new Exception("Função CGerais.Media:\n"
					 + "A imagem está vazia (nct = 0)!!!");
				// Modes 1 and 3 visit only pixels whose full mask fits inside bmpE and write each
				// result shifted up-left by half the mask. Example: a 5x5 mask on a 100x80 image
				// gives y from 2 to 77 and x from 2 to 97, filling a 96x76 block at the origin of
				// bmpS.
				if (FlagAlgoritmoContorno == 1 || FlagAlgoritmoContorno == 3)
					for (int y = sizeMascara.Height / 2; y < bmpE.Height - sizeMascara.Height / 2; y++) {
						for (int x = sizeMascara.Width / 2; x < bmpE.Width - sizeMascara.Width / 2; x++) {
							iIni = y - sizeMascara.Height / 2;
							iFin = y + sizeMascara.Height / 2;
							jIni = x - sizeMascara.Width / 2;
							jFin = x + sizeMascara.Width / 2;
							buf = new float[iFin - iIni + 1, jFin - jIni + 1];
							for (i = iIni; i <= iFin; i++)
								for (j = jIni; j <= jFin; j++)
									buf[i - iIni, j - jIni] = Converte(bmpE.GetPixel(j, i));
							if (FlagTipoMedia == 1) cinz = (int)Media(buf);
							else if (FlagTipoMedia == 2) cinz = (int)MediaGeometrica(buf);
							else if (FlagTipoMedia == 3) cinz = (int)MediaHarmonica(buf);
							else if (FlagTipoMedia == 4) cinz = (int)MediaContraHarmonica(ordemFiltro, buf);
							// Harmonic and geometric means stay within the window range, but the
							// contraharmonic result can fall outside 0 to 255, and FromArgb would
							// fail on such a value.
							if (cinz < 0 || cinz > 255)
								throw new Exception("Erro na função CGerais.Media:\n"
									 + "O nct para imagens de 8 bits deve estar em [0, 255]!!!");
							bmpS.SetPixel(x - sizeMascara.Width / 2, y - sizeMascara.Height / 2,
								 System.Drawing.Color.FromArgb(cinz, cinz, cinz));
						}
					}
				else if (FlagAlgoritmoContorno == 2) {
					// Mode 2 keeps the output the same size by clipping the window at the borders,
					// so edge pixels average fewer values. Bounds come from bmpS while pixels are
					// read from bmpE, so bmpE must be at least as large.
					for (int y = 0; y < bmpS.Height; y++) {
						for (int x = 0; x < bmpS.Width; x++) {
							iIni = y - sizeMascara.Height / 2;
							iIniEsp2 = 0;
							if (iIni < 0) {
								iIniEsp2 -= iIni;
								iIni = 0;
							}
							iFin = y + sizeMascara.Height / 2;
							iFinEsp2 = sizeMascara.Height - 1;
							if (iFin > bmpS.Height - 1) {
								iFinEsp2 -= (iFin - bmpS.Height + 1);
								iFin = bmpS.Height - 1;
							}
							jIni = x - sizeMascara.Width / 2;
							jIniEsp2 = 0;
							if (jIni < 0) {
								jIniEsp2 -= jIni;
								jIni = 0;
							}
							jFin = x + sizeMascara.Width / 2;
							jFinEsp2 = sizeMascara.Width - 1;
							if (jFin > bmpS.Width - 1) {
								jFinEsp2 -= (jFin - bmpS.Width + 1);
								jFin = bmpS.Width - 1;
							}
							buf = new float[iFin - iIni + 1, jFin - jIni + 1];
							for (i = iIni; i <= iFin; i++)
								for (j = jIni; j <= jFin; j++)
									buf[i - iIni, j - jIni] = Converte(bmpE.GetPixel(j, i));
							if (FlagTipoMedia == 1) cinz = (int)Media(buf);
							else if (FlagTipoMedia == 2) cinz = (int)MediaGeometrica(buf);
							else if (FlagTipoMedia == 3) cinz = (int)MediaHarmonica(buf);
							else if (FlagTipoMedia == 4) cinz = (int)MediaContraHarmonica(ordemFiltro, buf);
							if (cinz < 0 || cinz > 255)
								throw new Exception("Erro na função CGerais.Media:\n"
									 + "O nct para imagens de 8 bits deve estar em [0, 255]!!!");
							bmpS.SetPixel(x, y, System.Drawing.Color.FromArgb(cinz, cinz, cinz));
						}
					}
				}
				// FIM_IF FlagAlgoritmoContorno
			} catch (Exception excp) {
				System.Windows.Forms.MessageBox.Show(excp.Message);
			}
		}
		/// <summary>
		/// 3D mean filter over the whole volume with windows clipped at the borders; FlagTipoMedia
		/// 1 gives the arithmetic mean and 2 the geometric mean. Any other flag leaves the fanS
		/// voxel as it was. Bounds use fanS and reads use fanE, so the volumes must share
		/// dimensions.
		/// </summary>
		public static void Media(int FlagTipoMedia, sizeint3D size3dViz, CFantoma fanE, CFantoma fanS) {
			int i, j, k, ind, iIni, iIniEsp2, iFin, iFinEsp2, jIni, jIniEsp2, jFin, jFinEsp2, kIni, kIniEsp2, kFin, kFinEsp2;
			float[, ,] buf;
			for (uint z = 0; z < fanS.Fatias; z++) {
				for (uint y = 0; y < fanS.Linhas; y++) {
					for (uint x = 0; x < fanS.Colunas; x++) {
						kIni = (int)(z - size3dViz.Fatias / 2);
						kIniEsp2 = 0;
						if (kIni < 0) {
							kIniEsp2 -= kIni;
							kIni = 0;
						}
						kFin = (int)(z + size3dViz.Fatias / 2);
						kFinEsp2 = (int)(size3dViz.Fatias) - 1;
						if (kFin > fanS.Fatias - 1) {
							kFinEsp2 -= (int)(kFin - fanS.Fatias + 1);
							kFin = (int)fanS.Fatias - 1;
						}
						iIni = (int)(y - size3dViz.Linhas / 2);
						iIniEsp2 = 0;
						if (iIni < 0) {
							iIniEsp2 -= iIni;
							iIni = 0;
						}
						iFin = (int)(y + size3dViz.Linhas / 2);
						iFinEsp2 = (int)(size3dViz.Linhas) - 1;
						if (iFin > fanS.Linhas - 1) {
							iFinEsp2 -= (int)(iFin - fanS.Linhas + 1);
							iFin = (int)fanS.Linhas - 1;
						}
						jIni = (int)(x - size3dViz.Colunas / 2);
						jIniEsp2 = 0;
						if (jIni < 0) {
							jIniEsp2 -= jIni;
							jIni = 0;
						}
						jFin = (int)(x + size3dViz.Colunas / 2);
						jFinEsp2 = (int)(size3dViz.Colunas) - 1;
						if (jFin > fanS.Colunas - 1) {
							jFinEsp2 -= (int)(jFin - fanS.Colunas + 1);
							jFin = (int)fanS.Colunas - 1;
						}
						// This buffer is laid out [slice, row, column], unlike the [row, column,
						// slice] buffers of the median and extremum filters.
						buf = new float[kFin - kIni + 1, iFin - iIni + 1, jFin - jIni + 1];
						for (k = kIni; k <= kFin; k++) {
							for (i = iIni; i <= iFin; i++) {
								for (j = jIni; j <= jFin; j++) {
									ind = (int)fanE.VoxelAtual(k, i, j);
									buf[k - kIni, i - iIni, j - jIni] = fanE.Buf1D[ind];
								} // for j
							} // for i
						} // for k
						ind = (int)fanS.VoxelAtual(z, y, x);
						if (FlagTipoMedia == 1) fanS.Buf1D[ind] = (byte)Media(buf);
						else if (FlagTipoMedia == 2) fanS.Buf1D[ind] = (byte)MediaGeometrica(buf);
					} // for x
				} // for y
			} // for z
		}
		/// <summary>
		/// 2D arithmetic mean filter with clipped borders. The window spans 2*(size/2)+1 pixels per
		/// axis, so an even size grows by one: a width of 4 covers 5 columns.
		/// </summary>
		public static void Media(System.Drawing.Size sizeViz, System.Drawing.Bitmap bmpE, System.Drawing.Bitmap bmpS) {
			int i, j, media, iIni, iFin, jIni, jFin;
			for (int y = 0; y < bmpS.Height; y++) {
				for (int x = 0; x < bmpS.Width; x++) {
					iIni = y - sizeViz.Height / 2;
					if (iIni < 0) iIni = 0;
					iFin = y + sizeViz.Height / 2;
					if (iFin > bmpS.Height - 1) iFin = bmpS.Height - 1;
					jIni = x - sizeViz.Width / 2;
					if (jIni < 0) jIni = 0;
					jFin = x + sizeViz.Width / 2;
					if (jFin > bmpS.Width - 1) jFin = bmpS.Width - 1;
					float[, ] buf = new float[iFin - iIni + 1, jFin - jIni + 1];
					for (i = iIni; i <= iFin; i++)
						for (j = jIni; j <= jFin; j++)
							buf[i - iIni, j - jIni] = Converte(bmpE.GetPixel(j, i));
					media = (int)Media(buf);
					bmpS.SetPixel(x, y, System.Drawing.Color.FromArgb(media, media, media));
				}
			}
		}
		/// <summary>
		/// Per-pixel average of two images, truncated by integer division: 3 and 4 give 3.
		/// Dimensions are not checked, so both inputs must be at least as large as bmpS.
		/// </summary>
		public static void Media(System.Drawing.Bitmap bmpE1, System.Drawing.Bitmap bmpE2, System.Drawing.Bitmap bmpS) {
			int cinz, cinz1, cinz2;
			for (int y = 0; y < bmpS.Height; y++) {
				for (int x = 0; x < bmpS.Width; x++) {
					cinz1 = Converte(bmpE1.GetPixel(x, y));
					cinz2 = Converte(bmpE2.GetPixel(x, y));
					cinz = (cinz1 + cinz2) / 2;
					bmpS.SetPixel(x, y, System.Drawing.Color.FromArgb(cinz, cinz, cinz));
				}
			}
		}
		/// <summary>
		/// Alpha-trimmed mean filter: sizeVizD.Colunas and Linhas give the window, and
		/// sizeVizD.Fatias is used as the trim count d, not as a depth.
		/// </summary>
		public static void MediaAlfaTrimmed(sizeint3D sizeVizD, System.Drawing.Bitmap bmpE, System.Drawing.Bitmap bmpS) {
			int i, j, media, iIni, iFin, jIni, jFin, d;
			d = (int)sizeVizD.Fatias;
			System.Drawing.Size sizeVizO = new System.Drawing.Size((int)sizeVizD.Colunas, (int)sizeVizD.Linhas);
			for (int y = 0; y < bmpS.Height; y++) {
				for (int x = 0; x < bmpS.Width; x++) {
					iIni = y - sizeVizO.Height / 2;
					if (iIni < 0) iIni = 0;
					iFin = y + sizeVizO.Height / 2;
					if (iFin > bmpS.Height - 1) iFin = bmpS.Height - 1;
					jIni = x - sizeVizO.Width / 2;
					if (jIni < 0) jIni = 0;
					jFin = x + sizeVizO.Width / 2;
					if (jFin > bmpS.Width - 1) jFin = bmpS.Width - 1;
					float[, ] buf = new float[iFin - iIni + 1, jFin - jIni + 1];
					for (i = iIni; i <= iFin; i++)
						for (j = jIni; j <= jFin; j++)
							buf[i - iIni, j - jIni] = Converte(bmpE.GetPixel(j, i));
					// Scales the trim count to the clipped window so that border pixels trim
					// proportionally. Example with a 5x5 window and d = 6: inside, TM = 6*25/25 =
					// 6, so 3 values are dropped at each end and 19 are averaged; at a corner the
					// 3x3 window gives TM = 6*9/25 = 2, so 1 is dropped at each end and 7 are
					// averaged.
					int TM = (d * buf.Length) / (sizeVizO.Width * sizeVizO.Height);
					media = (int)Media(TM, buf);
					bmpS.SetPixel(x, y, System.Drawing.Color.FromArgb(media, media, media));
				}
			}
		}
		/// <summary>
		/// Geometric mean of the nonzero entries only; zeros are skipped instead of forcing the
		/// product to 0, and an all-zero window returns 0. Each factor is raised to 1/nct before
		/// multiplying, so the running product stays near the size of the entries. Example: 4, 0,
		/// 16 gives nct = 2 and 4^0.5 * 16^0.5 = 8.
		/// </summary>
		public static double MediaGeometrica(float[, ] mt) {
			int nct = 0;
			for (int i = 0; i < mt.GetLength(0); i++)
				for (int j = 0; j < mt.GetLength(1); j++)
					if (mt[i, j] != 0)
						nct++;
			double media;
			if (nct != 0) {
				media = 1;
				for (int i = 0; i < mt.GetLength(0); i++)
					for (int j = 0; j < mt.GetLength(1); j++)
						if (mt[i, j] != 0)
							media *= Math.Pow(mt[i, j], 1.0 / nct);
			} else media = 0;
			return media;
		}
		/// <summary>
		/// Same nonzero-only geometric mean as the 2D overload, counted and multiplied over all
		/// three axes.
		/// </summary>
		public static double MediaGeometrica(float[, , ] buf) {
			int nct = 0;
			for (int k = 0; k < buf.GetLength(0); k++)
				for (int i = 0; i < buf.GetLength(1); i++)
					for (int j = 0; j < buf.GetLength(2); j++)
						if (buf[k, i, j] != 0)
							nct++;
			double media;
			if (nct != 0) {
				media = 1;
				for (int k = 0; k < buf.GetLength(0); k++)
					for (int i = 0; i < buf.GetLength(1); i++)
						for (int j = 0; j < buf.GetLength(2); j++)
							if (buf[k, i, j] != 0)
								media *= Math.Pow(buf[k, i, j], 1.0 / nct);
			} else media = 0;
			return media;
		}
		/// <summary>
		/// Harmonic mean of the nonzero entries: cont starts at the full count and loses one per
		/// zero, and the reciprocals of the rest are summed. Example: 2, 0, 4 gives 2 / (0.5 +
		/// 0.25), about 2.67. An all-zero window leaves the sum at 0 and returns 0.
		/// </summary>
		public static double MediaHarmonica(float[, ] mt) {
			double media = 0;
			int cont = mt.Length;
			for (int i = 0; i < mt.GetLength(0); i++) {
				for (int j = 0; j < mt.GetLength(1); j++) {
					if (mt[i, j] != 0)
						media += 1.0 / mt[i, j];
					else cont--;
				}
			}
			if (media != 0)
				media = cont / media;
			return media;
		}
		/// <summary>
		/// Contraharmonic mean sum(v^(Q+1)) / sum(v^Q) with Q = ordemFiltro. Zero pixels would
		/// raise 0 to a negative power, so they are replaced by lim: when Q+1 &lt; 0 both sums gain
		/// 255, when only Q &lt; 0 the denominator alone does, and for Q &gt;= 0 zeros are skipped.
		/// Example: Q = 1 with 10 and 20 gives (100 + 400) / 30, about 16.7. Results above 255 are
		/// clamped.
		/// </summary>
		public static double MediaContraHarmonica(float ordemFiltro, float[, ] mt) {
			double media = 0;
			double a = 0;
			double b = 0;
			double lim = 255;
			for (int i = 0; i < mt.GetLength(0); i++) {
				for (int j = 0; j < mt.GetLength(1); j++) {
					if (mt[i, j] != 0) {
						a += Math.Pow(mt[i, j], ordemFiltro + 1);
						b += Math.Pow(mt[i, j], ordemFiltro);
					} else
						if (ordemFiltro + 1 < 0) {
						a += lim;
						b += lim;
					} else if (ordemFiltro < 0)
						b += lim;
				}
			}
			if (b != 0)
				media = a / b;
			if (media > 255)
				media = 255;
			return media;
		}
		/// <summary>
		/// Picks the entry at flat index Length/2 in row-major order after Ordena(mt), so it is a
		/// median only when Ordena leaves mt ascending; an even count gives the upper middle value.
		/// Example: for 3x3, index 4 maps to row 4/3 = 1 and column 4%3 = 1.
		/// </summary>
		public static float Mediana(float[, ] mt) {
			Ordena(mt);
			return mt[mt.Length / 2 / mt.GetLength(1), mt.Length / 2 % mt.GetLength(1)];
		}
		/// <summary>
		/// Converts the flat middle index n = Length/2 into three subscripts: n/(d1*d2), then
		/// (n/d2)%d1, then n%d2. Example: for 3x3x3, n = 13 maps to [1, 1, 1].
		/// </summary>
		public static float Mediana(float[, , ] buf) {
			Ordena(buf);
			return buf[buf.Length / 2 / (buf.GetLength(1) * buf.GetLength(2)), buf.Length / 2 / buf.GetLength(2) % buf.GetLength(1), buf.Length / 2 % buf.GetLength(2)];
		}
		/// <summary>
		/// 2D median filter with windows clipped at the image borders; bmpE must be at least as
		/// large as bmpS.
		/// </summary>
		public static void Mediana(System.Drawing.Size sizeViz, System.Drawing.Bitmap bmpE, System.Drawing.Bitmap bmpS) {
			int i, j, cinz, iIni, iFin, jIni, jFin;
			for (int y = 0; y < bmpS.Height; y++) {
				for (int x = 0; x < bmpS.Width; x++) {
					iIni = y - sizeViz.Height / 2;
					if (iIni < 0) iIni = 0;
					iFin = y + sizeViz.Height / 2;
					if (iFin > bmpS.Height - 1) iFin = bmpS.Height - 1;
					jIni = x - sizeViz.Width / 2;
					if (jIni < 0) jIni = 0;
					jFin = x + sizeViz.Width / 2;
					if (jFin > bmpS.Width - 1) jFin = bmpS.Width - 1;
					float[, ] buf = new float[iFin - iIni + 1, jFin - jIni + 1];
					for (i = iIni; i <= iFin; i++)
						for (j = jIni; j <= jFin; j++)
							buf[i - iIni, j - jIni] = Converte(bmpE.GetPixel(j, i));
					cinz = (int)Mediana(buf);
					bmpS.SetPixel(x, y, System.Drawing.Color.FromArgb(cinz, cinz, cinz));
				}
			}
		}
		/// <summary>
		/// 3D median filter over every voxel, with windows clipped against fanS bounds and read
		/// from fanE.
		/// </summary>
		public static void Mediana(sizeint3D size3dViz, CFantoma fanE, CFantoma fanS) {
			int i, j, k, ind, iIni, iFin, jIni, jFin, kIni, kFin;
			float[, ,] buf3D;
			for (int z = 0; z < fanS.Fatias; z++) {
				for (int y = 0; y < fanS.Linhas; y++) {
					for (int x = 0; x < fanS.Colunas; x++) {
						iIni = (int)(y - size3dViz.Linhas / 2);
						if (iIni < 0) iIni = 0;
						iFin = (int)(y + size3dViz.Linhas / 2);
						if (iFin > fanS.Linhas - 1) iFin = (int)fanS.Linhas - 1;
						jIni = (int)(x - size3dViz.Colunas / 2);
						if (jIni < 0) jIni = 0;
						jFin = (int)(x + size3dViz.Colunas / 2);
						if (jFin > fanS.Colunas - 1) jFin = (int)fanS.Colunas - 1;
						kIni = z - (int)size3dViz.Fatias / 2;
						if (kIni < 0) kIni = 0;
						kFin = z + (int)size3dViz.Fatias / 2;
						if (kFin > fanS.Fatias - 1) kFin = (int)fanS.Fatias - 1;
						buf3D = new float[iFin - iIni + 1, jFin - jIni + 1, kFin - kIni + 1];
						for (k = kIni; k <= kFin; k++) {
							for (i = iIni; i <= iFin; i++) {
								for (j = jIni; j <= jFin; j++) {
									ind = (int)fanE.VoxelAtual(k, i, j);
									buf3D[i - iIni, j - jIni, k - kIni] = fanE.Buf1D[ind];
								} // for j
							} // for i
						} // for k
						ind = (int)fanS.VoxelAtual(z, y, x);
						fanS.Buf1D[ind] = (byte)Mediana(buf3D);
					} // for x
				} // for y
			} // for z
		}
		/// <summary>
		/// Median filter for the single slice fatiaAtual, reporting progress in the form title; the
		/// other slices of fanS are not written.
		/// </summary>
		public static void Mediana(System.Windows.Forms.Form forma, uint fatiaAtual, sizeint3D size3dViz, CFantoma fanE, CFantoma fanS) {
			int i, j, k, ind, iIni, iFin, jIni, jFin, kIni, kFin;
			float[,,] buf3D;
			forma.Text = "Obtendo a " + (fatiaAtual + 1).ToString() + "a imagem mediana 3D...";
			for (int y = 0; y < fanS.Linhas; y++) {
				for (int x = 0; x < fanS.Colunas; x++) {
					iIni = (int)(y - size3dViz.Linhas / 2);
					if (iIni < 0) iIni = 0;
					iFin = (int)(y + size3dViz.Linhas / 2);
					if (iFin > fanS.Linhas - 1) iFin = (int)fanS.Linhas - 1;
					jIni = (int)(x - size3dViz.Colunas / 2);
					if (jIni < 0) jIni = 0;
					jFin = (int)(x + size3dViz.Colunas / 2);
					if (jFin > fanS.Colunas - 1) jFin = (int)fanS.Colunas - 1;
					kIni = (int)fatiaAtual - (int)size3dViz.Fatias / 2;
					if (kIni < 0) kIni = 0;
					kFin = (int)(fatiaAtual + size3dViz.Fatias / 2);
					if (kFin > fanS.Fatias - 1) kFin = (int)fanS.Fatias - 1;
					buf3D = new float[iFin - iIni + 1, jFin - jIni + 1, kFin - kIni + 1];
					for (k = kIni; k <= kFin; k++) {
						for (i = iIni; i <= iFin; i++) {
							for (j = jIni; j <= jFin; j++) {
								ind = (int)fanE.VoxelAtual(k, i, j);
								buf3D[i - iIni, j - jIni, k - kIni] = fanE.Buf1D[ind];
							} // for j
						} // for i
					} // for k
					ind = (int)fanS.VoxelAtual((int)fatiaAtual, y, x);
					fanS.Buf1D[ind] = (byte)Mediana(buf3D);
				} // for x
			} // for y
		}
		/// <summary>
		/// Redistributes the input slices into fanS by angle: slice k stands for an angle of k *
		/// sizerAngulos.Height degrees, folded once into [0, pi], and is copied into a band of
		/// output slices centred on kCentro. A voxel of fanS is written only while it is still 0,
		/// so fanS should start zeroed, lower k takes precedence, and fanS must share the
		/// dimensions of fanE.
		/// </summary>
		public static void MicroDoseOssea(System.Drawing.SizeF sizerAngulos, CFantoma fanE, CFantoma fanS) {
			bool bCalc;
			double angRad;
			int iLonge, jCentro = (int)fanE.Colunas / 2, kCentro = (int)fanE.Fatias / 2, jx, i1, i2, ind1, ind2;
			for (uint k = 0; k < fanE.Fatias; k++) {
				angRad = k * sizerAngulos.Height * (Math.PI / 180.0);
				if (angRad > Math.PI) angRad -= Math.PI;
				jx = 0;
				bCalc = false;
				// iLonge grows from 0 to about kCentro across each quarter turn. Example with 9
				// slices (kCentro 4) and 20 degrees per slice: k = 2 (40 degrees) gives 1, k = 3
				// gives 2, and k = 5 (100 degrees, which becomes 10) gives 0.
				if (angRad < Math.PI / 2.0)
					iLonge = (int)(2.0 * angRad * kCentro / Math.PI);
				else
					iLonge = (int)(2.0 * (angRad - Math.PI / 2.0) * kCentro / Math.PI);
				// Slice 0 maps only to the centre slice; the centre input slice, or a band
				// reaching within 2 of the edges, spans every output slice. In the example k = 3
				// gives slices 2 to 6, while k = 8 (70 degrees after folding, iLonge 3) spans all
				// slices.
				if (k == 0) {
					i1 = i2 = kCentro;
				} else if (k == kCentro || kCentro - iLonge < 2) {
					i1 = 0;
					i2 = (int)fanE.Fatias - 1;
				} else {
					i1 = kCentro - iLonge;
					i2 = kCentro + iLonge;
				}
				for (int i = i1; i <= i2; i++) { // for i
					for (int y = 0; y < fanE.Linhas; y++) { // for y
						for (int x = 0; x < fanE.Colunas; x++) { // for x
							// For the centre slice, every x of a row targets the centre column, so
							// the first nonzero input value along that row fills it.
							if (k == kCentro) {
								jx = jCentro;
								bCalc = true;
							} else if (k < fanE.Fatias) {
								jx = x;
								bCalc = true;
							}
							if (bCalc) {
								ind1 = (int)fanS.VoxelAtual(i, y, jx);
								if (fanS.Buf1D[ind1] == 0) {
									ind2 = (int)fanE.VoxelAtual((int)k, y, x);
									fanS.Buf1D[ind1] = fanE.Buf1D[ind2];
								}
								bCalc = false;
							} // if bCalc
						} // for x
					} // for y
				} // for i
			} // for k
		}
		/// <summary>
		/// Smallest of three values; on ties the later argument is returned, which equals the
		/// earlier one.
		/// </summary>
		public static float Minimo(float valor1, float valor2, float valor3) {
			float minimo = ((valor1 < valor2) ? valor1 : valor2);
			return ((minimo < valor3) ? minimo : valor3);
		}
		/// <summary>
		/// Linear minimum; an empty array throws on vt[0].
		/// </summary>
		public static float Minimo(float[] vt) {
			float minimo = vt[0];
			for (int i = 1; i < vt.Length; i++)
				minimo = Math.Min(minimo, vt[i]);
			return minimo;
		}
		public static double Minimo(double[] vt) {
			double minimo = vt[0];
			for (int i = 1; i < vt.Length; i++)
				minimo = Math.Min(minimo, vt[i]);
			return minimo;
		}
		/// <summary>
		/// Minimum X or Y coordinate of the points, chosen by bMinimoX, by collecting that
		/// coordinate and reusing the float[] overload.
		/// </summary>
		public static float Minimo(System.Drawing.PointF[] vtptr, bool bMinimoX) {
			float[] vt = new float[vtptr.Length];
			for (int i = 0; i < vt.Length; i++) {
				if (bMinimoX)
					vt[i] = vtptr[i].X;
				else
					vt[i] = vtptr[i].Y;
			}
			return Minimo(vt);
		}
		/// <summary>
		/// Seeded with mt[0, 0], so an empty matrix throws; the scan revisits that first entry,
		/// which does not change the result.
		/// </summary>
		public static int Minimo(int[, ] mt) {
			int minimo = mt[0, 0];
			for (int i = 0; i < mt.GetLength(0); i++) {
				for (int j = 0; j < mt.GetLength(1); j++)
					minimo = Convert.ToInt32(Math.Min(minimo, mt[i, j]));
			}
			return minimo;
		}
		public static float Minimo(float[, ] mt) {
			float minimo = mt[0, 0];
			for (int i = 0; i < mt.GetLength(0); i++) {
				for (int j = 0; j < mt.GetLength(1); j++)
					minimo = Math.Min(minimo, mt[i, j]);
			}
			return minimo;
		}
		public static float Minimo(float[, , ] buf) {
			float minimo = buf[0, 0, 0];
			for (int k = 0; k < buf.GetLength(0); k++) {
				for (int i = 0; i < buf.GetLength(1); i++) {
					for (int j = 0; j < buf.GetLength(2); j++)
						minimo = Math.Min(minimo, buf[k, i, j]);
				}
			}
			return minimo;
		}
		/// <summary>
		/// Minimum gray over the bitmap, seeded from pixel (0, 0).
		/// </summary>
		public static float Minimo(System.Drawing.Bitmap bmp) {
			float minimo = Converte(bmp.GetPixel(0, 0));
			for (int y = 0; y < bmp.Height; y++) {
				for (int x = 0; x < bmp.Width; x++)
					minimo = Math.Min(minimo, Converte(bmp.GetPixel(x, y)));
			}
			return minimo;
		}
		/// <summary>
		/// Minimum filter with clipped windows: each output pixel takes the darkest gray in its
		/// neighbourhood of bmpE, which shrinks bright regions.
		/// </summary>
		public static void Minimo(System.Drawing.Size sizeViz, System.Drawing.Bitmap bmpE, System.Drawing.Bitmap bmpS) {
			int i, j, cinz, iIni, iFin, jIni, jFin;
			for (int y = 0; y < bmpS.Height; y++) {
				for (int x = 0; x < bmpS.Width; x++) {
					iIni = y - sizeViz.Height / 2;
					if (iIni < 0) iIni = 0;
					iFin = y + sizeViz.Height / 2;
					if (iFin > bmpS.Height - 1) iFin = bmpS.Height - 1;
					jIni = x - sizeViz.Width / 2;
					if (jIni < 0) jIni = 0;
					jFin = x + sizeViz.Width / 2;
					if (jFin > bmpS.Width - 1) jFin = bmpS.Width - 1;
					float[, ] buf = new float[iFin - iIni + 1, jFin - jIni + 1];
					for (i = iIni; i <= iFin; i++)
						for (j = jIni; j <= jFin; j++)
							buf[i - iIni, j - jIni] = Converte(bmpE.GetPixel(j, i));
					cinz = (int)Minimo(buf);
					bmpS.SetPixel(x, y, System.Drawing.Color.FromArgb(cinz, cinz, cinz));
				}
			}
		}
		/// <summary>
		/// 3D minimum filter over every voxel, following the same clipped-window pattern as the 3D
		/// median filter.
		/// </summary>
		public static void Minimo(sizeint3D size3dViz, CFantoma fanE, CFantoma fanS) {
			int i, j, k, ind, iIni, iFin, jIni, jFin, kIni, kFin;
			float[,,] buf3D;
			for (int z = 0; z < fanS.Fatias; z++) {
				for (int y = 0; y < fanS.Linhas; y++) {
					for (int x = 0; x < fanS.Colunas; x++) {
						iIni = (int)(y - size3dViz.Linhas / 2);
						if (iIni < 0) iIni = 0;
						iFin = (int)(y + size3dViz.Linhas / 2);
						if (iFin > fanS.Linhas - 1) iFin = (int)fanS.Linhas - 1;
						jIni = (int)(x - size3dViz.Colunas / 2);
						if (jIni < 0) jIni = 0;
						jFin = (int)(x + size3dViz.Colunas / 2);
						if (jFin > fanS.Colunas - 1) jFin = (int)fanS.Colunas - 1;
						kIni = z - (int)size3dViz.Fatias / 2;
						if (kIni < 0) kIni = 0;
						kFin = (int)(z + size3dViz.Fatias / 2);
						if (kFin > fanS.Fatias - 1) kFin = (int)fanS.Fatias - 1;
						buf3D = new float[iFin - iIni + 1, jFin - jIni + 1, kFin - kIni + 1];
						for (k = kIni; k <= kFin; k++) {
							for (i = iIni; i <= iFin; i++) {
								for (j = jIni; j <= jFin; j++) {
									ind = (int)fanE.VoxelAtual(k, i, j);
									buf3D[i - iIni, j - jIni, k - kIni] = fanE.Buf1D[ind];
								} // for j
							} // for i
						} // for k
						ind = (int)fanS.VoxelAtual(z, y, x);
						fanS.Buf1D[ind] = (byte)Minimo(buf3D);
					} // for x
				} // for y
			} // for z
		}
	}
}
