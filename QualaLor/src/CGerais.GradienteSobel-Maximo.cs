/*
 * Neighbourhood image filters and printing helpers. GradienteSobel, the Laplaciano overloads and
 * the windowed Maximo overloads do the filtering: for every output pixel they clip a window around
 * it to the image bounds and read input grey levels, either with Converte on a Bitmap or through
 * VoxelAtual into Buf1D on a CFantoma. For convolutions they crop the kernel the same way and pass
 * both to Convolucao. Results are rescaled with ptMinMax, treating X as the lower and Y as the
 * upper bound. The printing helpers send a PDF to the default printer, run a PrintDialog, and draw
 * a bitmap or side-by-side text tables on a print page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Collections;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Drawing.Imaging;

namespace QualaLor {
	public partial class CGerais {
		/// <summary>
		/// Writes the Sobel gradient of slice fatiaAtual of fanE into the same slice of fanS, using
		/// |gx|+|gy| (plus |gz| in 3D) rather than a square root of squares. Loop bounds come from
		/// fanS, so fanE must be at least as large in every dimension.
		/// </summary>
		public static void GradienteSobel(Form forma, bool bDimensao, uint fatiaAtual, CFantoma fanE, CFantoma fanS) {
			mtreal gxy = new mtreal(fanS.Linhas, fanS.Colunas);
			int i, j, p1, p2, l1, l2, c1, c2;
			int n1, n2, vtN, f1, f2, n;
			int k, u, w;
			mtreal gx = new mtreal(fanS.Linhas, fanS.Colunas);
			mtreal gy = new mtreal(fanS.Linhas, fanS.Colunas);
			String strAviso = "Obtendo a {0}a imagem do gradiente de Sobel 2D...";
			// SOBEL 2D
			if (bDimensao == false) {
				forma.Text = string.Format(strAviso, fatiaAtual + 1);
				float[,] vECx, vECy;
				vECx = new float[3, 3];
				vECx[0, 0] = -1;
				vECx[0, 1] = -2;
				vECx[0, 2] = -1;
				vECx[1, 0] = 0;
				vECx[1, 1] = 0;
				vECx[1, 2] = 0;
				vECx[2, 0] = +1;
				vECx[2, 1] = +2;
				vECx[2, 2] = +1;
				vECy = new float[3, 3];
				vECy[0, 0] = -1;
				vECy[0, 1] = 0;
				vECy[0, 2] = +1;
				vECy[1, 0] = -2;
				vECy[1, 1] = 0;
				vECy[1, 2] = +2;
				vECy[2, 0] = -1;
				vECy[2, 1] = 0;
				vECy[2, 2] = +1;
				for (i = 0; i < fanS.Linhas; i++) {
					for (j = 0; j < fanS.Colunas; j++) {
						// Clips the 3x3 window to the image: p1..p2 are image rows and f1..f2 the
						// matching kernel rows. For example, at i=0, p1=-1 gives f1=1 and p1=0, so
						// kernel row 0 is dropped; at i=Linhas-1, f2 becomes 1. A one-row image
						// keeps only kernel row 1.
						p1 = i - 1; f1 = 0;
						if (p1 < 0) {
							f1 -= p1;
							p1 = 0;
						}
						p2 = i + 1; f2 = 2;
						if (p2 > (int)(fanS.Linhas - 1)) {
							f2 -= (p2 - (int)fanS.Linhas + 1);
							p2 = (int)fanS.Linhas - 1;
						}
						l1 = j - 1; c1 = 0;
						if (l1 < 0) {
							c1 -= l1;
							l1 = 0;
						}
						l2 = j + 1; c2 = 2;
						if (l2 > (int)(fanS.Colunas - 1)) {
							c2 -= (l2 - (int)fanS.Colunas + 1);
							l2 = (int)fanS.Colunas - 1;
						}
						// The cropped kernels get the same shape as vmI, so the arrays handed to
						// Convolucao line up element by element at the borders.
						float[,] vmECx = new float[f2 - f1 + 1, c2 - c1 + 1];
						float[,] vmECy = new float[f2 - f1 + 1, c2 - c1 + 1];
						for (n = f1; n <= f2; n++) {
							for (n1 = c1; n1 <= c2; n1++) {
								vmECx[n - f1, n1 - c1] = vECx[n, n1];
								vmECy[n - f1, n1 - c1] = vECy[n, n1];
							}
						}
						float[,] vmI = new float[p2 - p1 + 1, l2 - l1 + 1];
						for (n = p1; n <= p2; n++) {
							for (n1 = l1; n1 <= l2; n1++) {
								vtN = (int)fanE.VoxelAtual((int)fatiaAtual, n, n1);
								vmI[n - p1, n1 - l1] = fanE.Buf1D[vtN];
							}
						}
						gx.MTR[i, j] = Math.Abs(Convolucao(vmECx, vmI));
						gy.MTR[i, j] = Math.Abs(Convolucao(vmECy, vmI));
					}
				}
				// The two absolute responses are added per pixel to form the magnitude that is
				// normalised below.
				gxy = gx + gy;
			}
			// SOBEL 3D
			else {
				strAviso = "Obtendo a {0}a imagem do gradiente de Sobel 3D...";
				forma.Text = string.Format(strAviso, fatiaAtual + 1);
				mtreal gz = new mtreal(fanS.Linhas, fanS.Colunas);
				// The 3D kernels are indexed [slice, row, column]. vECx repeats the 2D row kernel
				// in every slice and vECy repeats the column kernel, each with equal weight 1
				// across slices. vECz puts +1,+2,+1 rows in slice 0 and negated rows in slice 2,
				// so it varies only along the slice axis.
				float[,,] vECx = new float[3, 3, 3];
				float[,,] vECy = new float[3, 3, 3];
				float[,,] vECz = new float[3, 3, 3];
				vECx[0, 0, 0] = -1; vECx[0, 0, 1] = -2; vECx[0, 0, 2] = -1;
				vECx[0, 1, 0] = 0; vECx[0, 1, 1] = 0; vECx[0, 1, 2] = 0;
				vECx[0, 2, 0] = +1; vECx[0, 2, 1] = +2; vECx[0, 2, 2] = +1;
				vECx[1, 0, 0] = -1; vECx[1, 0, 1] = -2; vECx[1, 0, 2] = -1;
				vECx[1, 1, 0] = 0; vECx[1, 1, 1] = 0; vECx[1, 1, 2] = 0;
				vECx[1, 2, 0] = +1; vECx[1, 2, 1] = +2; vECx[1, 2, 2] = +1;
				vECx[2, 0, 0] = -1; vECx[2, 0, 1] = -2; vECx[2, 0, 2] = -1;
				vECx[2, 1, 0] = 0; vECx[2, 1, 1] = 0; vECx[2, 1, 2] = 0;
				vECx[2, 2, 0] = +1; vECx[2, 2, 1] = +2; vECx[2, 2, 2] = +1;
				vECy[0, 0, 0] = -1; vECy[0, 0, 1] = 0; vECy[0, 0, 2] = +1;
				vECy[0, 1, 0] = -2; vECy[0, 1, 1] = 0; vECy[0, 1, 2] = +2;
				vECy[0, 2, 0] = -1; vECy[0, 2, 1] = 0; vECy[0, 2, 2] = +1;
				vECy[1, 0, 0] = -1; vECy[1, 0, 1] = 0; vECy[1, 0, 2] = +1;
				vECy[1, 1, 0] = -2; vECy[1, 1, 1] = 0; vECy[1, 1, 2] = +2;
				vECy[1, 2, 0] = -1; vECy[1, 2, 1] = 0; vECy[1, 2, 2] = +1;
				vECy[2, 0, 0] = -1; vECy[2, 0, 1] = 0; vECy[2, 0, 2] = +1;
				vECy[2, 1, 0] = -2; vECy[2, 1, 1] = 0; vECy[2, 1, 2] = +2;
				vECy[2, 2, 0] = -1; vECy[2, 2, 1] = 0; vECy[2, 2, 2] = +1;
				vECz[0, 0, 0] = +1; vECz[0, 0, 1] = +2; vECz[0, 0, 2] = +1;
				vECz[0, 1, 0] = +1; vECz[0, 1, 1] = +2; vECz[0, 1, 2] = +1;
				vECz[0, 2, 0] = +1; vECz[0, 2, 1] = +2; vECz[0, 2, 2] = +1;
				vECz[1, 0, 0] = 0; vECz[1, 0, 1] = 0; vECz[1, 0, 2] = 0;
				vECz[1, 1, 0] = 0; vECz[1, 1, 1] = 0; vECz[1, 1, 2] = 0;
				vECz[1, 2, 0] = 0; vECz[1, 2, 1] = 0; vECz[1, 2, 2] = 0;
				vECz[2, 0, 0] = -1; vECz[2, 0, 1] = -2; vECz[2, 0, 2] = -1;
				vECz[2, 1, 0] = -1; vECz[2, 1, 1] = -2; vECz[2, 1, 2] = -1;
				vECz[2, 2, 0] = -1; vECz[2, 2, 1] = -2; vECz[2, 2, 2] = -1;
				for (i = 0; i < fanS.Linhas; i++) {
					for (j = 0; j < fanS.Colunas; j++) {
						p1 = i - 1; f1 = 0;
						if (p1 < 0) {
							f1 -= p1;
							p1 = 0;
						}
						p2 = i + 1; f2 = 2;
						if (p2 > (int)(fanS.Linhas - 1)) {
							f2 -= (p2 - (int)fanS.Linhas + 1);
							p2 = (int)fanS.Linhas - 1;
						}
						l1 = j - 1; c1 = 0;
						if (l1 < 0) {
							c1 -= l1;
							l1 = 0;
						}
						l2 = j + 1; c2 = 2;
						if (l2 > (int)(fanS.Colunas - 1)) {
							c2 -= (l2 - (int)fanS.Colunas + 1);
							l2 = (int)fanS.Colunas - 1;
						}
						// Reuses n1..n2 as the clipped image slices and vtN..n as the matching
						// kernel slices. For example, at fatiaAtual=0, vtN=1, so kernel slice 0 is
						// skipped. The slice limit is taken from fanS.Fatias.
						n1 = (int)fatiaAtual - 1; vtN = 0;
						if (n1 < 0) {
							vtN -= n1;
							n1 = 0;
						}
						n2 = (int)fatiaAtual + 1; n = 2;
						if (n2 > (int)(fanS.Fatias - 1)) {
							n -= (n2 - (int)fanS.Fatias + 1);
							n2 = (int)fanS.Fatias - 1;
						}
						float[,,] vmECx = new float[n - vtN + 1, f2 - f1 + 1, c2 - c1 + 1];
						float[,,] vmECy = new float[n - vtN + 1, f2 - f1 + 1, c2 - c1 + 1];
						float[,,] vmECz = new float[n - vtN + 1, f2 - f1 + 1, c2 - c1 + 1];
						// The kernels must be copied before the image loop, because that loop
						// overwrites vtN with voxel indices.
						for (k = vtN; k <= n; k++) {
							for (u = f1; u <= f2; u++) {
								for (w = c1; w <= c2; w++) {
									vmECx[k - vtN, u - f1, w - c1] = vECx[k, u, w];
									vmECy[k - vtN, u - f1, w - c1] = vECy[k, u, w];
									vmECz[k - vtN, u - f1, w - c1] = vECz[k, u, w];
								}
							}
						}
						float[,,] vmI = new float[n2 - n1 + 1, p2 - p1 + 1, l2 - l1 + 1];
						for (k = n1; k <= n2; k++) {
							for (u = p1; u <= p2; u++) {
								for (w = l1; w <= l2; w++) {
									vtN = (int)fanE.VoxelAtual(k, u, w);
									vmI[k - n1, u - p1, w - l1] = fanE.Buf1D[vtN];
								}
							}
						}
						gx.MTR[i, j] = Math.Abs(Convolucao(vmECx, vmI));
						gy.MTR[i, j] = Math.Abs(Convolucao(vmECy, vmI));
						gz.MTR[i, j] = Math.Abs(Convolucao(vmECz, vmI));
					}
				}
				gxy = gx + gy + gz;
			}
			// Rescales the summed magnitudes linearly to 0..255. For example, with min 10 and max
			// 50, a value of 30 gives 255*20/40=127.5, stored as 127. A constant image (min equals
			// max) would divide by zero, so it instead copies fanE's voxel at the same index.
			PointF pt = ptMinMax(gxy.MTR);
			for (i = 0; i < fanS.Linhas; i++) {
				for (j = 0; j < fanS.Colunas; j++) {
					vtN = (int)fanS.VoxelAtual((int)fatiaAtual, i, j);
					if (pt.X != pt.Y) {
						fanS.Buf1D[vtN] = (byte)(255 * (gxy.MTR[i, j] - pt.X) / (pt.Y - pt.X));
					}
					else {
						fanS.Buf1D[vtN] = fanE.Buf1D[vtN];
					}
				}
			}
		}

		/// <summary>
		/// Sends a PDF to the Windows default printer. WMI returns printers with Default = TRUE; if
		/// there are none, a message is shown and nothing is printed. Otherwise the first printer's
		/// Name is passed as the argument to the shell "print" verb. That verb is carried out by
		/// whatever application is registered for the file type.
		/// </summary>
		public static void ImprimePDF(string strNomeArquivoPDF) {
			ManagementObjectSearcher pesquisa = new ManagementObjectSearcher("Select * From Win32_Printer Where Default = TRUE");
			ManagementObjectCollection impressoras = pesquisa.Get();
			if (impressoras.Count == 0) {
				impressoras.Dispose();
				pesquisa.Dispose();
				MessageBox.Show("Não há impressão padrão instalada!!!");
				return;
			}
			// The collection has at least one item here, so the first MoveNext lands on a printer.
			IEnumerator enumerador = impressoras.GetEnumerator();
			enumerador.MoveNext();
			ManagementObject impressora = (ManagementObject)enumerador.Current;
			string nomeImpressora = impressora.Properties["Name"].Value.ToString();
			impressoras.Dispose();
			pesquisa.Dispose();
			System.Diagnostics.Process processo = new System.Diagnostics.Process();
			processo.StartInfo.FileName = strNomeArquivoPDF;
			processo.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
			processo.StartInfo.CreateNoWindow = true;
			processo.StartInfo.Verb = "print";
			processo.StartInfo.Arguments = nomeImpressora;
			processo.StartInfo.UseShellExecute = true;
			// Close releases only the Process object; it does not wait for the print job or the
			// launched application to finish.
			processo.Start();
			processo.Close();
		}

		/// <summary>
		/// Prints only when the user confirms the dialog. The chosen settings are copied to the
		/// document, and Print raises the document's PrintPage events, which produce the actual
		/// content.
		/// </summary>
		public static void Impressora(PrintDialog printDialog1, PrintDocument printDocument1) {
			DialogResult resultado = printDialog1.ShowDialog();
			if (resultado != DialogResult.OK) {
				return;
			}
			printDocument1.DocumentName = "ImpressaoAtual";
			printDocument1.PrinterSettings = printDialog1.PrinterSettings;
			printDocument1.Print();
		}

		/// <summary>
		/// Clears the page to white, fills the margin rectangle with brush 5 of the kit, then draws
		/// the bitmap at the margin's top-left corner without stretching it to fit the margin.
		/// </summary>
		public static void ImprimeImagem(Bitmap bmp, PrintPageEventArgs e) {
			kitGraficos kit = new kitGraficos(bmp);
			kit.gr = e.Graphics;
			kit.retGraphics = e.MarginBounds;
			kit.corFundo = Color.White;
			kit.gr.Clear(kit.corFundo);
			kit.gr.FillRectangle(kit.vtPinceis[5], kit.retGraphics);
			kit.gr.DrawImage(kit.bmp, kit.retGraphics.Location);
		}

		/// <summary>
		/// Draws a titled column of rows. The title goes at ptTextoi; each row first increments
		/// ContaLinhasAtuais and is placed at Top + ContaLinhasAtuais*incr. For example, with
		/// Top=100, incr=20 and a count of 3, the rows land at Y=180, 200 and so on. Each element
		/// must be a CLinha, and its STRS fills the placeholders of strFormat. The counter is
		/// passed by ref so the caller can continue below the table.
		/// </summary>
		public static void ImprimeTabela(ref int ContaLinhasAtuais, float incr, PointF ptTextoi, string strFormat, string strTitulo, kitGraficos kit, ArrayList lista) {
			string strTexto = string.Format("{0}\n", strTitulo);
			kit.gr.DrawString(strTexto, kit.fonteBase, kit.vtPinceis[6], ptTextoi);
			for (int v = 0; v < lista.Count; v++) {
				ContaLinhasAtuais++;
				ptTextoi.Y = kit.retGraphics.Top + ContaLinhasAtuais * incr;
				strTexto = string.Format(strFormat, ((CLinha)lista[v]).STRS);
				kit.gr.DrawString(strTexto, kit.fonteBase, kit.vtPinceis[6], ptTextoi);
			}
		}

		/// <summary>
		/// Prints two tables side by side, starting from the same line. The first uses the caller's
		/// point; the second starts at half the margin width. The counter is reset between them and
		/// ends holding the count left by the second list.
		/// </summary>
		public static void ImprimeTabela(ref int ContaLinhasAtuais, float incr, PointF ptTextoi, string strFormat1, string strFormat2, string strTitulo1, string strTitulo2, kitGraficos kit, ArrayList lista1, ArrayList lista2) {
			int Linhasi = ContaLinhasAtuais;
			ImprimeTabela(ref ContaLinhasAtuais, incr, ptTextoi, strFormat1, strTitulo1, kit, lista1);
			ContaLinhasAtuais = Linhasi;
			ptTextoi = new PointF(kit.retGraphics.Left + kit.retGraphics.Width / 2, kit.retGraphics.Top + ContaLinhasAtuais * incr);
			ImprimeTabela(ref ContaLinhasAtuais, incr, ptTextoi, strFormat2, strTitulo2, kit, lista2);
		}

		/// <summary>
		/// Three-column version of the above: the columns start at the caller's point, one third
		/// and two thirds of the margin width. Each starts on the saved line, and the counter keeps
		/// the value left by the third list.
		/// </summary>
		public static void ImprimeTabela(ref int ContaLinhasAtuais, float incr, PointF ptTextoi, string strFormat1, string strFormat2, string strFormat3, string strTitulo1, string strTitulo2, string strTitulo3, kitGraficos kit, ArrayList lista1, ArrayList lista2, ArrayList lista3) {
			int Linhasi = ContaLinhasAtuais;
			ImprimeTabela(ref ContaLinhasAtuais, incr, ptTextoi, strFormat1, strTitulo1, kit, lista1);
			ContaLinhasAtuais = Linhasi;
			ptTextoi = new PointF(kit.retGraphics.Left + kit.retGraphics.Width / 3, kit.retGraphics.Top + ContaLinhasAtuais * incr);
			ImprimeTabela(ref ContaLinhasAtuais, incr, ptTextoi, strFormat2, strTitulo2, kit, lista2);
			ContaLinhasAtuais = Linhasi;
			ptTextoi = new PointF(kit.retGraphics.Left + (2 * kit.retGraphics.Width) / 3, kit.retGraphics.Top + ContaLinhasAtuais * incr);
			ImprimeTabela(ref ContaLinhasAtuais, incr, ptTextoi, strFormat3, strTitulo3, kit, lista3);
		}

		/// <summary>
		/// Fills every pixel with grey level nct. Color.FromArgb throws if nct is outside 0..255.
		/// </summary>
		public static void Inicia(int nct, Bitmap bmpS) {
			for (int k = 0; k < bmpS.Height; k++) {
				for (int j = 0; j < bmpS.Width; j++) bmpS.SetPixel(j, k, Color.FromArgb(nct, nct, nct));
			}
		}

		/// <summary>
		/// Convolves the grey levels of bmpE with kernel mtE, centred on each pixel with half the
		/// kernel size on each side, cropping kernel and window together at the borders as in
		/// GradienteSobel. Every output pixel reads bmpE at the same coordinates, so bmpE must be
		/// at least as large as bmpS.
		/// </summary>
		public static void Laplaciano(float[,] mtE, Bitmap bmpE, Bitmap bmpS) {
			int i, j;
			int u, v, p1, p2, l1, l2;
			int f1, f2, c1, c2;
			float[,] mtS = new float[bmpS.Height, bmpS.Width];
			float[,] mtAux, vm;
			for (i = 0; i < bmpS.Height; i++) {
				for (j = 0; j < bmpS.Width; j++) {
					u = i - mtE.GetLength(0) / 2; f1 = 0;
					if (u < 0) {
						f1 -= u;
						u = 0;
					}
					v = i + mtE.GetLength(0) / 2; f2 = mtE.GetLength(0) - 1;
					if (v > (bmpS.Height - 1)) {
						f2 -= v - bmpS.Height + 1;
						v = bmpS.Height - 1;
					}
					p1 = j - mtE.GetLength(1) / 2; c1 = 0;
					if (p1 < 0) {
						c1 -= p1;
						p1 = 0;
					}
					p2 = j + mtE.GetLength(1) / 2; c2 = mtE.GetLength(1) - 1;
					if (p2 > (bmpS.Width - 1)) {
						c2 -= p2 - bmpS.Width + 1;
						p2 = bmpS.Width - 1;
					}
					mtAux = new float[f2 - f1 + 1, c2 - c1 + 1];
					for (l1 = f1; l1 <= f2; l1++) {
						for (l2 = c1; l2 <= c2; l2++) mtAux[l1 - f1, l2 - c1] = mtE[l1, l2];
					}
					vm = new float[v - u + 1, p2 - p1 + 1];
					for (l1 = u; l1 <= v; l1++) {
						for (l2 = p1; l2 <= p2; l2++) vm[l1 - u, l2 - p1] = Converte(bmpE.GetPixel(l2, l1));
					}
					mtS[i, j] = Convolucao(mtAux, vm);
				}
			}
			// Shifts all results so the minimum becomes 0. The second ptMinMax then yields a lower
			// bound of 0, so the subtraction in the first branch changes nothing.
			PointF pt = ptMinMax(mtS);
			for (i = 0; i < bmpS.Height; i++) {
				for (j = 0; j < bmpS.Width; j++) mtS[i, j] = mtS[i, j] - pt.X;
			}
			pt = ptMinMax(mtS);
			int cor;
			// Ranges that already fit are written unscaled; wider ones are scaled by 255/max. For
			// example, -40..300 shifts to 0..340, and 340 maps to 255 while 170 maps to 127.
			if (pt.Y <= 255) {
				for (i = 0; i < bmpS.Height; i++) {
					for (j = 0; j < bmpS.Width; j++) {
						cor = (int)(mtS[i, j] - pt.X);
						bmpS.SetPixel(j, i, Color.FromArgb(cor, cor, cor));
					}
				}
			}
			else {
				for (i = 0; i < bmpS.Height; i++) {
					for (j = 0; j < bmpS.Width; j++) {
						cor = (int)(mtS[i, j] * 255 / pt.Y);
						bmpS.SetPixel(j, i, Color.FromArgb(cor, cor, cor));
					}
				}
			}
		}

		/// <summary>
		/// Applies the 2D kernel to every slice of fanE independently, writing into fanS.
		/// Normalisation uses one min and max taken over the whole volume, so all slices share the
		/// same grey scale.
		/// </summary>
		public static void Laplaciano(bool bDimensao, float[,] mtE, CFantoma fanE, CFantoma fanS) {
			int i, j, p, q, p1, p2, l1, l2;
			int f1, f2, c1, c2;
			int voxelAt;
			float[,] mtAux, vm;
			float[,,] mtS = new float[fanS.Fatias, fanS.Linhas, fanS.Colunas];
			int fatia = 0;
			for (; fatia < fanS.Fatias; fatia++) {
				for (i = 0; i < fanS.Linhas; i++) {
					for (j = 0; j < fanS.Colunas; j++) {
						p1 = i - mtE.GetLength(0) / 2;
						f1 = 0;
						if (p1 < 0) {
							f1 -= p1;
							p1 = 0;
						}
						p2 = i + mtE.GetLength(0) / 2;
						f2 = mtE.GetLength(0) - 1;
						if (p2 > (int)(fanS.Linhas - 1)) {
							f2 -= p2 - (int)fanS.Linhas + 1;
							p2 = (int)fanS.Linhas - 1;
						}
						l1 = j - mtE.GetLength(1) / 2;
						c1 = 0;
						if (l1 < 0) {
							c1 -= l1;
							l1 = 0;
						}
						l2 = j + mtE.GetLength(1) / 2;
						c2 = mtE.GetLength(1) - 1;
						if (l2 > (int)(fanS.Colunas - 1)) {
							c2 -= l2 - (int)fanS.Colunas + 1;
							l2 = (int)fanS.Colunas - 1;
						}
						mtAux = new float[f2 - f1 + 1, c2 - c1 + 1];
						for (p = f1; p <= f2; p++) {
							for (q = c1; q <= c2; q++)
								mtAux[p - f1, q - c1] = mtE[p, q];
						}
						vm = new float[p2 - p1 + 1, l2 - l1 + 1];
						for (p = p1; p <= p2; p++) {
							for (q = l1; q <= l2; q++) {
								voxelAt = (int)fanE.VoxelAtual(fatia, p, q);
								vm[p - p1, q - l1] = fanE.Buf1D[voxelAt];
							}
						}
						mtS[fatia, i, j] = Convolucao(mtAux, vm);
					}
				}
			}
			PointF pt = ptMinMax(mtS);
			for (fatia = 0; fatia < fanS.Fatias; fatia++) {
				for (i = 0; i < fanS.Linhas; i++) {
					for (j = 0; j < fanS.Colunas; j++) {
						voxelAt = (int)fanS.VoxelAtual(fatia, i, j);
						// When the range is at most 255 the values are only shifted; otherwise
						// they are stretched to 0..255. For example, -100..400 maps v to
						// (v+100)*255/500.
						if (pt.Y - pt.X <= 255) fanS.Buf1D[voxelAt] = (byte)(mtS[fatia, i, j] - pt.X);
						else fanS.Buf1D[voxelAt] = (byte)((mtS[fatia, i, j] - pt.X) * 255 / (pt.Y - pt.X));
					}
				}
			}
		}

		/// <summary>
		/// Single-slice version: convolves only slice fatiaAtual and normalises with that slice's
		/// own min and max, so the result can differ from the whole-volume overload.
		/// </summary>
		public static void Laplaciano(bool bDimensao, uint fatiaAtual, float[,] mtE, CFantoma fanE, CFantoma fanS) {
			int p, q, p1, p2, l1, l2;
			float[,] mtS = new float[fanS.Linhas, fanS.Colunas];
			int f1, f2, c1, c2;
			float[,] mtAux, vm;
			for (uint i = 0u; i < fanS.Linhas; i++) {
				for (uint j = 0u; j < fanS.Colunas; j++) {
					p1 = (int)i - mtE.GetLength(0) / 2;
					f1 = 0;
					if (p1 < 0) {
						f1 -= p1;
						p1 = 0;
					}
					p2 = (int)i + mtE.GetLength(0) / 2;
					f2 = mtE.GetLength(0) - 1;
					if (p2 > (int)(fanS.Linhas - 1)) {
						f2 -= p2 - (int)fanS.Linhas + 1;
						p2 = (int)fanS.Linhas - 1;
					}
					l1 = (int)j - mtE.GetLength(1) / 2;
					c1 = 0;
					if (l1 < 0) {
						c1 -= l1;
						l1 = 0;
					}
					l2 = (int)j + mtE.GetLength(1) / 2;
					c2 = mtE.GetLength(1) - 1;
					if (l2 > (int)(fanS.Colunas - 1)) {
						c2 -= l2 - (int)fanS.Colunas + 1;
						l2 = (int)fanS.Colunas - 1;
					}
					mtAux = new float[f2 - f1 + 1, c2 - c1 + 1];
					for (p = f1; p <= f2; p++) {
						for (q = c1; q <= c2; q++)
							mtAux[p - f1, q - c1] = mtE[p, q];
					}
					vm = new float[p2 - p1 + 1, l2 - l1 + 1];
					for (p = p1; p <= p2; p++) {
						for (q = l1; q <= l2; q++) {
							int voxel = (int)fanE.VoxelAtual((int)fatiaAtual, p, q);
							vm[p - p1, q - l1] = fanE.Buf1D[voxel];
						}
					}
					mtS[i, j] = Convolucao(mtAux, vm);
				}
			}
			PointF pt = ptMinMax(mtS);
			for (uint i = 0u; i < fanS.Linhas; i++) {
				for (uint j = 0u; j < fanS.Colunas; j++) {
					p = (int)fanS.VoxelAtual(fatiaAtual, i, j);
					if (pt.Y - pt.X <= 255) fanS.Buf1D[p] = (byte)(mtS[i, j] - pt.X);
					else fanS.Buf1D[p] = (byte)((mtS[i, j] - pt.X) * 255 / (pt.Y - pt.X));
				}
			}
		}

		/// <summary>
		/// Clears only the TextBox controls directly in the given collection; TextBoxes inside
		/// nested containers are left untouched.
		/// </summary>
		public static void LimpaColecaoTextBox(Control.ControlCollection controlCollection) {
			for (int i = 0; i < controlCollection.Count; i++) {
				TextBox textBox = controlCollection[i] as TextBox;
				if (textBox != null) textBox.Clear();
			}
		}

		/// <summary>
		/// Same as above, but skips the one TextBox that is reference-equal to textBoxNaoLimpar.
		/// </summary>
		public static void LimpaColecaoTextBox(Control.ControlCollection controlCollection, TextBox textBoxNaoLimpar) {
			for (int i = 0; i < controlCollection.Count; i++) {
				TextBox textBox = controlCollection[i] as TextBox;
				if (textBox != null) {
					if (textBox != textBoxNaoLimpar) textBox.Clear();
				}
			}
		}

		public static float Maximo(float valor1, float valor2, float valor3) {
			float val = (valor1 > valor2) ? valor1 : valor2;
			return (val > valor3) ? val : valor3;
		}

		/// <summary>
		/// Array overloads start from element 0, so an empty array throws IndexOutOfRangeException
		/// instead of returning a value.
		/// </summary>
		public static float Maximo(float[] vt) {
			float val = vt[0];
			for (int i = 1; i < vt.Length; i++) val = Math.Max(val, vt[i]);
			return val;
		}

		public static double Maximo(double[] vt) {
			double val = vt[0];
			for (int i = 1; i < vt.Length; i++) val = Math.Max(val, vt[i]);
			return val;
		}

		public static float Maximo(vtreal vtrStruct) {
			float val = vtrStruct.VTR[0];
			for (int i = 1; i < vtrStruct.VTR.Length; i++) val = Math.Max(val, vtrStruct.VTR[i]);
			return val;
		}

		/// <summary>
		/// Collects the X coordinates when bMinimoX is true and the Y coordinates otherwise, then
		/// returns the largest of them.
		/// </summary>
		public static float Maximo(PointF[] vtptr, bool bMinimoX) {
			float[] vt = new float[vtptr.Length];
			for (int i = 0; i < vt.Length; i++) {
				if (bMinimoX) vt[i] = vtptr[i].X; else vt[i] = vtptr[i].Y;
			}
			return Maximo(vt);
		}

		public static int Maximo(int[] vt) {
			int val = vt[0];
			for (int i = 1; i < vt.Length; i++) val = Math.Max(val, vt[i]);
			return val;
		}

		/// <summary>
		/// Seeding with mt[0,0] and then rescanning it is harmless for a maximum; an array with a
		/// zero-length dimension throws on the seed.
		/// </summary>
		public static int Maximo(int[,] mt) {
			int val = mt[0, 0];
			for (int i = 0; i < mt.GetLength(0); i++) {
				for (int j = 0; j < mt.GetLength(1); j++) val = Math.Max(val, mt[i, j]);
			}
			return val;
		}

		public static float Maximo(float[,] mt) {
			float val = mt[0, 0];
			for (int i = 0; i < mt.GetLength(0); i++) {
				for (int j = 0; j < mt.GetLength(1); j++) val = Math.Max(val, mt[i, j]);
			}
			return val;
		}

		public static float Maximo(float[,,] buf) {
			float val = buf[0, 0, 0];
			for (int i = 0; i < buf.GetLength(0); i++) {
				for (int j = 0; j < buf.GetLength(1); j++) {
					for (int k = 0; k < buf.GetLength(2); k++)
						val = Math.Max(val, buf[i, j, k]);
				}
			}
			return val;
		}

		/// <summary>
		/// Returns the largest grey level after Converte, visiting every pixel with GetPixel.
		/// </summary>
		public static float Maximo(Bitmap bmp) {
			float val = Converte(bmp.GetPixel(0, 0));
			for (int i = 0; i < bmp.Height; i++) {
				for (int j = 0; j < bmp.Width; j++) val = Math.Max(val, Converte(bmp.GetPixel(j, i)));
			}
			return val;
		}

		/// <summary>
		/// Scans the first NVoxels entries of Buf1D, starting from entry 0.
		/// </summary>
		public static float Maximo(CFantoma fan) {
			float val = fan.Buf1D[0];
			for (uint i = 1u; i < fan.NVoxels; i++) val = Math.Max(val, fan.Buf1D[i]);
			return val;
		}

		/// <summary>
		/// Greyscale dilation: each output pixel takes the maximum of a sizeViz window clipped to
		/// the image. The window spans 2*(size/2)+1 pixels, so a size of 4 gives 5. No weights are
		/// involved, so only the window is clipped. The int cast must stay in 0..255 for FromArgb.
		/// </summary>
		public static void Maximo(Size sizeViz, Bitmap bmpE, Bitmap bmpS) {
			int i, j, p, p1, p2, l1, l2;
			float[,] vm;
			int i2 = 0;
			for (; i2 < bmpS.Height; i2++) {
				for (int j2 = 0; j2 < bmpS.Width; j2++) {
					p1 = i2 - sizeViz.Height / 2;
					if (p1 < 0) p1 = 0;
					p2 = i2 + sizeViz.Height / 2;
					if (p2 > bmpS.Height - 1) p2 = bmpS.Height - 1;
					l1 = j2 - sizeViz.Width / 2;
					if (l1 < 0) l1 = 0;
					l2 = j2 + sizeViz.Width / 2;
					if (l2 > bmpS.Width - 1) l2 = bmpS.Width - 1;
					vm = new float[p2 - p1 + 1, l2 - l1 + 1];
					for (i = p1; i <= p2; i++) {
						for (j = l1; j <= l2; j++) vm[i - p1, j - l1] = Converte(bmpE.GetPixel(j, i));
					}
					p = (int)Maximo(vm);
					bmpS.SetPixel(j2, i2, Color.FromArgb(p, p, p));
				}
			}
		}

		/// <summary>
		/// 3D maximum filter over the whole volume. Subtracting a uint from an int is done in long,
		/// so a window reaching below index 0 gives a negative value that the following test clamps
		/// to 0.
		/// </summary>
		public static void Maximo(sizeint3D size3dViz, CFantoma fanE, CFantoma fanS) {
			int i, j, k, p, p1, p2, l1, l2, f1, f2;
			float[,,] buf3d;
			int i2 = 0;
			for (; i2 < fanS.Fatias; i2++) {
				for (int j2 = 0; j2 < fanS.Linhas; j2++) {
					for (int k2 = 0; k2 < fanS.Colunas; k2++) {
						p1 = (int)(j2 - (uint)(size3dViz.Linhas / 2));
						if (p1 < 0) p1 = 0;
						p2 = (int)(j2 + (uint)(size3dViz.Linhas / 2));
						if (p2 > (int)(fanS.Linhas - 1)) p2 = (int)fanS.Linhas - 1;
						l1 = (int)(k2 - (uint)(size3dViz.Colunas / 2));
						if (l1 < 0) l1 = 0;
						l2 = (int)(k2 + (uint)(size3dViz.Colunas / 2));
						if (l2 > (int)(fanS.Colunas - 1)) l2 = (int)fanS.Colunas - 1;
						f1 = (int)(i2 - (uint)(size3dViz.Fatias / 2));
						if (f1 < 0) f1 = 0;
						f2 = (int)(i2 + (uint)(size3dViz.Fatias / 2));
						if (f2 > (int)(fanS.Fatias - 1)) f2 = (int)fanS.Fatias - 1;
						// The window buffer is laid out [row, column, slice], unlike the volume,
						// which does not change the maximum it yields.
						buf3d = new float[p2 - p1 + 1, l2 - l1 + 1, f2 - f1 + 1];
						for (i = f1; i <= f2; i++) {
							for (j = p1; j <= p2; j++) {
								for (k = l1; k <= l2; k++) {
									p = (int)fanE.VoxelAtual(i, j, k);
									buf3d[j - p1, k - l1, i - f1] = fanE.Buf1D[p];
								}
							}
						}
						p = (int)fanS.VoxelAtual(i2, j2, k2);
						fanS.Buf1D[p] = (byte)Maximo(buf3d);
					}
				}
			}
		}

		/// <summary>
		/// Maximum filter limited to slice fatiaAtual, with the window clipped within the slice
		/// only. The form title is updated first as a progress message.
		/// </summary>
		public static void Maximo(Form forma, uint fatiaAtual, Size sizeViz, CFantoma fanE, CFantoma fanS) {
			forma.Text = string.Format("Obtendo a {0}a imagem de máximos...", fatiaAtual + 1);
			int i, j, p1, p2, l1, l2;
			int vt;
			float[,] vm;
			uint i2 = 0u;
			uint j2;
			for (; i2 < fanS.Linhas; i2++) {
				j2 = 0u;
				for (; j2 < fanS.Colunas; j2++) {
					p1 = (int)i2 - sizeViz.Height / 2;
					if (p1 < 0) p1 = 0;
					p2 = (int)i2 + sizeViz.Height / 2;
					if (p2 > (int)(fanS.Linhas - 1)) p2 = (int)fanS.Linhas - 1;
					l1 = (int)j2 - sizeViz.Width / 2;
					if (l1 < 0) l1 = 0;
					l2 = (int)j2 + sizeViz.Width / 2;
					if (l2 > (int)(fanS.Colunas - 1)) l2 = (int)fanS.Colunas - 1;
					vm = new float[p2 - p1 + 1, l2 - l1 + 1];
					for (i = p1; i <= p2; i++) {
						for (j = l1; j <= l2; j++) {
							vt = (int)fanE.VoxelAtual((int)fatiaAtual, i, j);
							vm[i - p1, j - l1] = fanE.Buf1D[vt];
						}
					}
					vt = (int)fanS.VoxelAtual(fatiaAtual, i2, j2);
					fanS.Buf1D[vt] = (byte)Maximo(vm);
				}
			}
		}
	}
}
