/*
 * Moves pixel and voxel data between Bitmap objects, flat and two- or three-dimensional arrays,
 * CFantoma volumes and text files, and builds iTextSharp images and tables for PDF reports.
 * Bitmaps are read and written pixel by pixel with GetPixel and SetPixel, and flat buffers are
 * walked row-major. Every CFantoma access goes through VoxelAtual(slice, row, column), which gives
 * an index into Buf1D. Text files become lists of lines, those lines become CLinha rows, and the
 * CLinha rows feed point arrays, float matrices and PDF tables. Several loops run to
 * ArrayList.Capacity rather than Count, so they depend on lists whose capacity was trimmed to
 * their count, as the list-building overloads here do. Many conversions catch their exception and
 * show it in a MessageBox instead of passing it on, and several skip the write silently when sizes
 * don't match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms.DataVisualization.Charting;

namespace QualaLor
{
    public partial class CGerais
    {
        /// <summary>
        /// Splits a Bitmap into an RGB matrix with one row per pixel and columns 0, 1 and 2 for R,
        /// G and B. The caller must already have allocated mtRGB as [Width*Height, 3]. If bRGB is
        /// false or the element count differs, the matrix is left untouched and no error is shown.
        /// </summary>
        public static void Converte(bool bRGB, Bitmap bmpE, byte[,] mtRGB)
        {

            try
            {
                if (bRGB)
                {
                    if (mtRGB.Length == (bmpE.Height * bmpE.Width * 3)) // splita o objeto modelo entre R, G e B 										
                    {
                        for (int c = 0; c < mtRGB.GetLength(0); c++)
                        {
                            int linha, coluna;
                            // Row-major unpacking of the pixel index: with Width 4, c = 9 gives
                            // linha 2 and coluna 9 - 8 = 1.
                            linha = c / bmpE.Width;
                            coluna = c - (linha * bmpE.Width);
                            Color clrAux = bmpE.GetPixel(coluna, linha);
                            mtRGB[c, 0] = clrAux.R;
                            mtRGB[c, 1] = clrAux.G;
                            mtRGB[c, 2] = clrAux.B;
                        }// fim do for(int c=0;c<modelo.GetLength(0);c++)
                    }// fim do if (modelo.GetLength(0) == (bmpE.Height*bmpE.Width*3))
                }// fim do if(bRGB)
            }
            catch (Exception ex)
            {
                // The exception is reported to the user here and not rethrown, so callers cannot
                // tell a completed split from an interrupted one.
                MessageBox.Show(ex.Message);
            }// fim do catch
        }// fim do Converte

        /// <summary>
        /// Inverse of the overload above. It writes each RGB row back as one pixel, in the same
        /// row-major order, into a bmpS that must already have the matching size.
        /// </summary>
        public static void Converte(bool bRGB, byte[,] mtRGB, Bitmap bmpS)
        {
            try
            {
                if (bRGB)
                {
                    if (mtRGB.Length == (bmpS.Height * bmpS.Width * 3)) // une o objeto imagem que deve ter R, G e B agrupados 
                    {
                        for (int c = 0; c < mtRGB.GetLength(0); c++)
                        {
                            int linha, coluna;
                            linha = c / bmpS.Width;
                            coluna = c - (linha * bmpS.Width);
                            // Color.FromArgb with three ints takes each channel as 0–255; since
                            // the matrix holds bytes, these values always fit.
                            bmpS.SetPixel(coluna, linha, Color.FromArgb(mtRGB[c, 0], mtRGB[c, 1], mtRGB[c, 2]));
                        }// fim do for(int c=0;c<modelo.GetLength(0);c++)
                    }// fim do if (modelo.GetLength(0) == (bmpE.Height*bmpE.Width*3))
                }// fim do if(bRGB)
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }// fim do catch
        }// fim do Converte

        /// <summary>
        /// Loads a 2D image into a CFantoma. Only rows and columns must match the bitmap and the
        /// slice count is free. Because the pixel read ignores f, every slice receives the same
        /// image.
        /// </summary>
        public static void Converte(Bitmap bmpE, CFantoma fanS)
        {
            try
            {
                if ((fanS.Linhas == bmpE.Height) && ((fanS.Colunas) == bmpE.Width))
                {
                    int aux; // endereço do voxel atual na imagem 3D saída 
                    for (uint f = 0; f < fanS.Fatias; f++)
                        for (uint l = 0; l < fanS.Linhas; l++)
                            for (uint c = 0; c < fanS.Colunas; c++)
                            {
                                // VoxelAtual turns (slice, row, column) into the Buf1D index, so
                                // this loop does not depend on how the volume lays out its memory.
                                aux = (int)fanS.VoxelAtual(f, l, c); // altera o contador de endereços na imagem 3D 
                                // Bitmap takes (x, y), so column c goes first and row l second.
                                // The value stored is whatever the Color overload of Converte
                                // returns for that pixel.
                                fanS.Buf1D[aux] = Converte(bmpE.GetPixel((int)c, (int)l)); // realiza a conversão entrada 2D para 3D 
                            }// fim do for(long c=0;c<fanS.Colunas;c++)
                }// fim do if
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }// fim do catch
        }// fim do Converte 

        /// <summary>
        /// Writes a flat gray-level vector as a grayscale bitmap in row-major order; a length
        /// mismatch skips the write entirely.
        /// </summary>
        public static void Converte(int[] vtE, Bitmap bmpS)
        {
            try
            {
                if (vtE.Length == bmpS.Height * bmpS.Width)
                {
                    int aux;
                    int vetor;
                    for (int l = 0; l < bmpS.Height; l++)
                        for (int c = 0; c < bmpS.Width; c++)
                        {
                            // Example: in a 3-pixel-wide bitmap, row 1 column 2 reads vtE[1*3 + 2]
                            // = vtE[5].
                            vetor = (l * bmpS.Width) + c;
                            aux = vtE[vetor];
                            // A value outside 0–255 makes Color.FromArgb throw ArgumentException.
                            // The loop then stops partway and the catch shows the message, but
                            // pixels already set stay set.
                            bmpS.SetPixel(c, l, Color.FromArgb(aux, aux, aux));
                        }// fim do for
                }// fim do if 
            } // fim do try
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            } // fim do catch
        }// fim do Converte 

        /// <summary>
        /// Same grayscale write, but from a byte matrix indexed [row, column]. Dimension 0 must
        /// equal Height and dimension 1 must equal Width.
        /// </summary>
        public static void Converte(byte[,] mtE, Bitmap bmpS)
        {
            try
            {
                if (mtE.GetLength(0) == bmpS.Height && mtE.GetLength(1) == bmpS.Width)
                {
                    int aux;
                    for (int l = 0; l < mtE.GetLength(0); l++)
                        for (int c = 0; c < mtE.GetLength(1); c++)
                        {
                            aux = mtE[l, c];
                            bmpS.SetPixel(c, l, Color.FromArgb(aux, aux, aux));
                        }// fim do for
                }// fim do if 
            } // fim do try
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            } // fim do catch
        }// fim do Converte

        /// <summary>
        /// In this uint variant, values above 255 pass through the int cast and are rejected by
        /// FromArgb, which ends the loop in the catch.
        /// </summary>
        public static void Converte(uint[,] mtE, Bitmap bmpS)
        {
            try
            {
                if (mtE.GetLength(0) == bmpS.Height && mtE.GetLength(1) == bmpS.Width)
                {
                    int aux;
                    for (int l = 0; l < mtE.GetLength(0); l++)
                        for (int c = 0; c < mtE.GetLength(1); c++)
                        {
                            aux = (int)mtE[l, c];
                            bmpS.SetPixel(c, l, Color.FromArgb(aux, aux, aux));
                        }// fim do for
                }// fim do if 
            } // fim do try
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            } // fim do catch
        }// fim do Converte

        /// <summary>
        /// In this int variant, negative values or values above 255 stop the loop through
        /// FromArgb's ArgumentException.
        /// </summary>
        public static void Converte(int[,] mtE, Bitmap bmpS)
        {
            try
            {
                if (mtE.GetLength(0) == bmpS.Height && mtE.GetLength(1) == bmpS.Width)
                {
                    int aux;
                    for (int l = 0; l < mtE.GetLength(0); l++)
                        for (int c = 0; c < mtE.GetLength(1); c++)
                        {
                            aux = mtE[l, c];
                            bmpS.SetPixel(c, l, Color.FromArgb(aux, aux, aux));
                        }// fim do for
                }// fim do if 
            } // fim do try
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            } // fim do catch
        }// fim do Converte

        /// <summary>
        /// In this float variant, the cast truncates toward zero, so 12.9 becomes gray 12 and -0.5
        /// becomes 0. No scaling or rounding is applied.
        /// </summary>
        public static void Converte(float[,] mtE, Bitmap bmpS)
        {
            try
            {
                if (mtE.GetLength(0) == bmpS.Height && mtE.GetLength(1) == bmpS.Width)
                {
                    int aux;
                    for (int l = 0; l < mtE.GetLength(0); l++)
                        for (int c = 0; c < mtE.GetLength(1); c++)
                        {
                            aux = (int)mtE[l, c];
                            bmpS.SetPixel(c, l, Color.FromArgb(aux, aux, aux));
                        }// fim do for
                }// fim do if 
            } // fim do try
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            } // fim do catch
        }// fim do Converte

        /// <summary>
        /// Turns a list of CLinha rows into points, taking STRS[0] as X and STRS[1] as Y. The
        /// output array is passed by ref because it is replaced when it is null or has the wrong
        /// length. An array of the right length is reused and overwritten.
        /// </summary>
        public static void Converte(ArrayList listaE, ref PointF[] vtptr2dS)
        {
            try
            {
                if (vtptr2dS == null || vtptr2dS.Length != listaE.Count)
                    vtptr2dS = new PointF[listaE.Count];

                CLinha linha = new CLinha();
                // Iterates to Capacity, so the list must have Capacity equal to Count, as the
                // List<string> overload below leaves it.
                for (int i = 0; i < listaE.Capacity; i++)
                {
                    linha = (CLinha)listaE[i];
                    // Convert.ToSingle parses with the current culture, so the decimal separator
                    // in the text must match the machine's settings.
                    vtptr2dS[i] = new PointF(Convert.ToSingle(linha.STRS[0]), Convert.ToSingle(linha.STRS[1]));
                }// fim do for(int i=0;i<listaE.Capacity;i++)

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }// fim do catch
        }// fim do Converte

        /// <summary>
        /// Wraps each text line in a new CLinha and appends it, keeping any items already in
        /// listaS. There is no try/catch here, so errors from the CLinha constructor reach the
        /// caller.
        /// </summary>
        public static void Converte(List<string> strsListaE, ArrayList listaS)
        {
            for (int i = 0; i < strsListaE.Count; i++)
                listaS.Add(new CLinha(strsListaE[i]));
            // Trimming Capacity to Count is what lets the CLinha consumers in this class loop up
            // to Capacity without indexing past the last item.
            listaS.Capacity = listaS.Count;
        }

        /// <summary>
        /// Parses the CLinha rows into a float matrix. Each list item becomes one row, filling as
        /// many leading columns as mtS has.
        /// </summary>
        public static void Converte(ArrayList listaE, float[,] mtS)
        {
            try
            {
                CLinha linha = new CLinha();
                // A fresh CLinha is built only to read Capacidade, the largest column count a row
                // can hold. A wider matrix is refused with the exception below, which the catch
                // turns into a message box.
                if ((mtS.GetLength(1) <= linha.Capacidade))
                {
                    // mtS needs at least Capacity rows. Each cell is parsed with Convert.ToSingle,
                    // so a non-numeric field aborts the rest of the fill.
                    for (int i = 0; i < listaE.Capacity; i++)
                    {
                        linha = (CLinha)listaE[i];
                        for (int c = 0; c < mtS.GetLength(1); c++)
                            mtS[i, c] = Convert.ToSingle(linha.STRS[c]);
                    }// fim do for(int i=0;i<listaE.Capacity;i++)
                }// fim do if ((mtS.GetLength(1) <= linha.Capacidade))
                else
                    throw new Exception("Nº de colunas maior do que o valor suportado pela classe CLinha");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }// fim do catch
        }

        /// <summary>
        /// Copies the points into a new ArrayList pre-sized to the array length; each PointF is
        /// boxed as it is added.
        /// </summary>
        public static ArrayList Converte(PointF[] vtptrE)
        {
            ArrayList lista = new ArrayList(vtptrE.Length);
            for (int l = 0; l < vtptrE.Length; l++)
                lista.Add(vtptrE[l]);
            return lista;
        }
        /// <summary>
        /// Extracts one column of a point matrix. nColuna1 is 1-based, so nColuna1 = 1 reads column
        /// 0 and 0 is out of range.
        /// </summary>
        public static PointF[] Converte(PointF[,] mtptr2dE, int nColuna1)
        {
            PointF[] vtptr2dS = new PointF[mtptr2dE.GetLength(0)];
            for (int l = 0; l < vtptr2dS.Length; l++)
                vtptr2dS[l] = mtptr2dE[l, nColuna1 - 1];
            return vtptr2dS;
        }
        /// <summary>
        /// Builds a vtptreal2D from two chosen columns of the CLinha rows, both 1-based. With
        /// nColunaX1 = 2 and nColunaY1 = 3, X comes from STRS[1] and Y from STRS[2]. Both the size
        /// and the loop bound are Capacity, and no exception is caught.
        /// </summary>
        public static vtptreal2D Converte(ArrayList listaE, int nColunaX1, int nColunaY1)
        {
            vtptreal2D vt = new vtptreal2D(listaE.Capacity);
            CLinha linha;
            for (int i = 0; i < listaE.Capacity; i++)
            {
                linha = (CLinha)listaE[i];
                vt.VTPTR2D[i] = new PointF(Convert.ToSingle(linha.STRS[nColunaX1 - 1]), Convert.ToSingle(linha.STRS[nColunaY1 - 1]));
            }// fim do for(int i=0;i<listaE.Capacity;i++) 
            return vt;
        }

        /// <summary>
        /// Copies one slice of the volume into mtS. The matrix dimensions, not the volume's, set
        /// how many rows and columns are read.
        /// </summary>
        public static void Converte(int fatia, CFantoma fanE, float[,] mtS)
        {
            int aux; // endereço do voxel atual 
            for (int l = 0; l < mtS.GetLength(0); l++)
                for (int c = 0; c < mtS.GetLength(1); c++)
                {
                    aux = (int)fanE.VoxelAtual(fatia, l, c);
                    mtS[l, c] = fanE.Buf1D[aux];
                }// fim do for(int c=0;c<mtS.GetLength(1);c++)
        }// fim do Converte

        /// <summary>
        /// Renders one volume slice as grayscale over the bitmap's area. Each Buf1D value feeds
        /// FromArgb directly as the gray level.
        /// </summary>
        public static void Converte(int fatia, CFantoma fanE, Bitmap bmpS)
        {
            int aux; // endereço do voxel atual 
            int cinza;
            for (int l = 0; l < bmpS.Height; l++)
                for (int c = 0; c < bmpS.Width; c++)
                {
                    aux = (int)fanE.VoxelAtual(fatia, l, c);
                    cinza = fanE.Buf1D[aux];
                    bmpS.SetPixel(c, l, Color.FromArgb(cinza, cinza, cinza));
                }// fim do for(int c=0;c<bmpS.Width;c++)
        }// fim do Converte

        /// <summary>
        /// Convenience overload that casts the slice number to int and forwards to the overload
        /// above.
        /// </summary>
        public static void Converte(uint fatia, CFantoma fanE, Bitmap bmpS)
        {
            Converte((int)fatia, fanE, bmpS);
        }


        /// <summary>
        /// Re-renders bmpE into bmpS through the Color overload of Converte. With bTabelaCores the
        /// resulting value indexes the palette vtcoresSistema.VTC; otherwise it is drawn as gray.
        /// </summary>
        public static void Converte(bool bTabelaCores, vtCores vtcoresSistema, Bitmap bmpE, Bitmap bmpS)
        {
            int aux;
            for (int l = 0; l < bmpS.Height; l++)
                for (int c = 0; c < bmpS.Width; c++)
                {
                    // bmpE is read at the same coordinates, so it must be at least as large as
                    // bmpS. When the palette is used, the value must also be a valid VTC index.
                    aux = Converte(bmpE.GetPixel(c, l));
                    if (bTabelaCores)
                        bmpS.SetPixel(c, l, vtcoresSistema.VTC[aux]);
                    else
                        bmpS.SetPixel(c, l, Color.FromArgb(aux, aux, aux));
                }// fim do for(int c=0;c<bmp2D.Width;c++)
        }

        /// <summary>
        /// Same palette-or-gray choice, but the source is a volume slice, so each Buf1D value is
        /// the palette index. Example: a voxel of 200 becomes VTC[200] with the palette and gray
        /// (200, 200, 200) without it.
        /// </summary>
        public static void Converte(bool bTabelaCores, vtCores vtcoresSistema, int fatia, CFantoma fanE, Bitmap bmpS)
        {
            int aux;
            int cinza;
            for (int l = 0; l < bmpS.Height; l++)
                for (int c = 0; c < bmpS.Width; c++)
                {
                    aux = (int)fanE.VoxelAtual(fatia, l, c);
                    cinza = fanE.Buf1D[aux];
                    if (bTabelaCores)
                        bmpS.SetPixel(c, l, vtcoresSistema.VTC[cinza]);
                    else
                        bmpS.SetPixel(c, l, Color.FromArgb(cinza, cinza, cinza));
                }// fim do for(int c=0;c<bmpS.Width;c++)
        }
        /// <summary>
        /// Para efeito de obtenção de projeções, só algumas operações são válidas: 
        /// 1 - transversal para sagital
        /// 2 - transversal para coronal
        /// </summary>
        /// <param name="iTipoDeProjecao"></param>
        /// <param name="fanEXY"></param>
        /// <param name="fanS"></param>
        public static void Converte(int iTipoDeProjecao, CFantoma fanEXY, CFantoma fanS)
        {
            // An unsupported iTipoDeProjecao throws on the very first voxel, before anything is
            // written. fanS is then left unchanged and only the message box reports it.
            try
            {
                uint aux1, aux2; // endereço dos pixels (voxels): aux1 input e aux2 output

                // The loops follow fanS's dimensions, so fanS must already be allocated with sizes
                // that match fanEXY once its axes are permuted.
                for (uint f = 0; f < fanS.Fatias; f++)
                    for (uint l = 0; l < fanS.Linhas; l++)
                        for (uint c = 0; c < fanS.Colunas; c++)
                        {
                            // Output axes are permuted from the transversal input. Type 1 reads
                            // input (slice l, row c, column f), so output voxel (f=2, l=5, c=7)
                            // comes from input (5, 7, 2). Type 2 reads input (l, f, c).
                            if (iTipoDeProjecao == 1) // YZ
                                aux1 = fanEXY.VoxelAtual(l, c, f);
                            else
                                if (iTipoDeProjecao == 2) // XZ
                                    aux1 = fanEXY.VoxelAtual(l, f, c);
                                else
                                    throw new ArgumentException("Conversões válidas: 1 = transversal para sagital (YZ)\n2 = transversal para coronal (XZ)");
                            aux2 = fanS.VoxelAtual(f, l, c);
                            fanS.Buf1D[aux2] = fanEXY.Buf1D[aux1];
                        }// fim do for(long c=0;c<filtEntrada.Colunas;c++)
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }// fim do Converte()

        /// <summary>
        /// Copies the whole volume into a float 3D array indexed [slice, row, column]. The array's
        /// dimensions bound the loops, and no exception is caught.
        /// </summary>
        public static void Converte(CFantoma fanE, float[,,] mtrS)
        {
            for (int f = 0; f < mtrS.GetLength(0); f++)
                for (int l = 0; l < mtrS.GetLength(1); l++)
                    for (int c = 0; c < mtrS.GetLength(2); c++)
                        mtrS[f, l, c] = fanE.Buf1D[fanE.VoxelAtual(f, l, c)];


        }// fim do método Converte

        /// <summary>
        /// Builds one new grayscale Bitmap per slice, Colunas wide and Linhas high, and appends
        /// them to listaBmpS in slice order. The caller takes ownership of these bitmaps.
        /// </summary>
        public static void Converte(CFantoma fanE, ArrayList listaBmpS)
        {
            uint aux;
            byte cinza;
            for (int f = 0; f < fanE.Fatias; f++)
            {
                Bitmap bmpF = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
                for (int l = 0; l < fanE.Linhas; l++)
                    for (int c = 0; c < fanE.Colunas; c++)
                    {
                        aux = fanE.VoxelAtual(f, l, c);
                        cinza = fanE.Buf1D[aux];
                        bmpF.SetPixel(c, l, Color.FromArgb(cinza, cinza, cinza));
                    }// fim do for(int c=0;c<fanE.Colunas;c++)
                listaBmpS.Add(bmpF);
            }// fim do for(int f=0;f<fanE.Fatias;f++) 
        }



        /// <summary>
        /// Fills a grayscale bitmap from a text file with one image row per line and values
        /// separated by spaces or tabs. Only Width values per line and Height lines are read; any
        /// extra text is ignored.
        /// </summary>
        public static void Converte(string nomeArquivoTexto, Bitmap bmpS)
        {
            try // faz a leitura de um arquivo texto com minimo de "\t" (Tab) no espaço intervalar entre os pixels

            {
                using (FileStream flsTexto = new FileStream(nomeArquivoTexto, FileMode.Open, FileAccess.Read))
                using (StreamReader srdTexto = new StreamReader(flsTexto))
                {
                string linha, nString;
                int pFinal, tamanho, N, aux;
                for (int l = 0; l < bmpS.Height; l++)
                {
                    // If the file has fewer lines than Height, ReadLine returns null and the next
                    // Length access throws. The catch then ends the fill, and the rows read so far
                    // stay drawn.
                    linha = srdTexto.ReadLine();
                    // aux is the offset where the next token starts within the current line.
                    aux = 0;
                    for (int c = 0; c < bmpS.Width; c++)
                    {
                        pFinal = aux;
                        tamanho = 0;
                        // Scans the token, with tamanho counting its characters. A line that
                        // starts with a separator gives an empty token here, which Convert.ToInt32
                        // rejects.
                        while (pFinal < linha.Length && linha[pFinal] != ' ' && linha[pFinal] != '\t' && linha[pFinal] != '\n')
                        {
                            pFinal++;
                            tamanho++;
                        }// fim do while
                        nString = linha.Substring(pFinal - tamanho, tamanho);
                        // Keeps counting through the separators after the token, so aux += tamanho
                        // lands on the next token. For a line of 12, a tab, 7, a space and 3, the
                        // first pass reads 12 and moves aux to 3, and the second reads 7 and moves
                        // it to 5.
                        while ((pFinal < linha.Length) && (linha[pFinal] == ' ' || linha[pFinal] == '\t' || linha[pFinal] == '\n'))
                        {
                            pFinal++;
                            tamanho++;
                        }// fim do while
                        aux += tamanho;
                        // A non-integer token throws FormatException, and a value outside 0–255
                        // makes FromArgb throw. Either one stops the fill at that pixel.
                        N = Convert.ToInt32(nString); // pixel a ser colocado na imagem
                        bmpS.SetPixel(c, l, Color.FromArgb(N, N, N));
                    }// fim do for(int c=0;c<bmpS.Width;c++)
                }// fim do for(int l=0;l<bmpS.Height;l++)
                flsTexto.Close();
                srdTexto.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }// fim do catch
        }// fim do Converte 

        /// <summary>
        /// Appends every line of the file to listaSaida as plain strings, not CLinha. It then trims
        /// Capacity to Count, so loops bounded by Capacity see exactly these lines.
        /// </summary>
        public static void Converte(string nomeArquivoTexto, ArrayList listaSaida) // arquivo texto -> lista
        {
            try // faz a leitura de um arquivo texto 

            {
                FileStream flsTexto = new FileStream(nomeArquivoTexto, FileMode.Open, FileAccess.Read);
                StreamReader srdTexto = new StreamReader(flsTexto);
                string linha;
                while (true)
                {
                    linha = srdTexto.ReadLine();
                    if (linha == null)
                        break;
                    else
                        listaSaida.Add(linha);
                }// fim do while
                listaSaida.Capacity = listaSaida.Count;
                flsTexto.Close();
                srdTexto.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }// fim do catch

        }// fim do método

        /// <summary>
        /// List&lt;string&gt; counterpart of the reader above. Its output is the input the
        /// CLinha-building overload expects.
        /// </summary>
        public static void Converte(string nomeArquivoTexto, List<string> strsListaSaida) // arquivo texto -> array de strings
        {
            try // faz a leitura de um arquivo texto 

            {
                FileStream flsTexto = new FileStream(nomeArquivoTexto, FileMode.Open, FileAccess.Read);
                StreamReader srdTexto = new StreamReader(flsTexto);
                string linha;
                while (true)
                {
                    linha = srdTexto.ReadLine();
                    if (linha == null)
                        break;
                    else
                        strsListaSaida.Add(linha);
                }// fim do while
                strsListaSaida.Capacity = strsListaSaida.Count;
                flsTexto.Close();
                srdTexto.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }// fim do catch
        }// fim do Converte

        public static float ConverteGrausParaRadianos(float anguloEmGraus)
        {
            // 0.017453292519943295 is π/180, so 90 degrees gives about 1.5708 radians. The product
            // is computed in double and narrowed to float.
            return (float)(anguloEmGraus * 0.017453292519943295);
        }// fim do método ConverteGrausParaRadianos


        /// <summary>
        /// Not a sliding convolution: it returns the sum of products of mask and image at the same
        /// coordinates, one value for the aligned window. The loops follow the mask size, so bmp2
        /// must be at least as large.
        /// </summary>
        public static float Convolucao(Bitmap bmpMascara, Bitmap bmp2)
        {
            int p, q;
            float resultadoExtraido = 0;
            for (int l = 0; l < bmpMascara.Height; l++)
                for (int c = 0; c < bmpMascara.Width; c++)
                {
                    p = Converte(bmpMascara.GetPixel(c, l));
                    q = Converte(bmp2.GetPixel(c, l));
                    // Both pixels pass through the Color overload of Converte. The int product is
                    // added to a float, so very large sums lose precision.
                    resultadoExtraido += p * q;
                }// fim do for(int c=0;c<Size_KG.Width;c++)
            return resultadoExtraido;
        }

        /// <summary>
        /// Here the bitmap size drives the loops, so mtMascara must cover at least Height rows and
        /// Width columns.
        /// </summary>
        public static float Convolucao(float[,] mtMascara, Bitmap bmp)
        {
            float resultado = 0;
            for (int l = 0; l < bmp.Height; l++)
                for (int c = 0; c < bmp.Width; c++)
                    resultado += mtMascara[l, c] * Converte(bmp.GetPixel(c, l));
            return resultado;
        }

        /// <summary>
        /// Plain dot product of two matrices over mt's dimensions. Example: mask [[1,0],[0,1]] with
        /// mt [[10,20],[30,40]] gives 10 + 40 = 50.
        /// </summary>
        public static float Convolucao(float[,] mtMascara, float[,] mt)
        {
            float resultado = 0;
            for (int l = 0; l < mt.GetLength(0); l++)
                for (int c = 0; c < mt.GetLength(1); c++)
                    resultado += mtMascara[l, c] * mt[l, c];
            return resultado;
        }

        /// <summary>
        /// Multiplies with mtreal's * operator and returns Soma applied to the product's MTR.
        /// </summary>
        public static float Convolucao(mtreal mtrMascara, mtreal mtr)
        {
            return Soma((mtrMascara * mtr).MTR);
        }

        /// <summary>
        /// 3D version over [slice, row, column]; buf's dimensions bound the loops.
        /// </summary>
        public static float Convolucao(float[,,] bufMascara, float[,,] buf)
        {
            float resultado = 0;
            for (int f = 0; f < buf.GetLength(0); f++)
                for (int l = 0; l < buf.GetLength(1); l++)
                    for (int c = 0; c < buf.GetLength(2); c++)
                        resultado += bufMascara[f, l, c] * buf[f, l, c];
            return resultado;
        }

        /// <summary>
        /// Mask against a volume. The volume's sizes drive the loops, and each voxel is read
        /// through VoxelAtual.
        /// </summary>
        public static float Convolucao(float[,,] bufMascara, CFantoma fan)
        {
            uint aux;
            float resultado = 0;
            for (uint f = 0; f < fan.Fatias; f++)
                for (uint l = 0; l < fan.Linhas; l++)
                    for (uint c = 0; c < fan.Colunas; c++)
                    {
                        aux = fan.VoxelAtual(f, l, c);
                        resultado += bufMascara[f, l, c] * fan.Buf1D[aux];
                    }
            return resultado;
        }


        /// <summary>
        /// Crops bmpE into bmpS starting at ret.X and ret.Y. The crop size comes from bmpS; ret's
        /// Width and Height are not read.
        /// </summary>
        public static void Corta(System.Drawing.Rectangle ret, Bitmap bmpE, Bitmap bmpS)
        {
            int l, c;
            for (int aux = 0; aux < bmpS.Height; aux++)
                for (int aux1 = 0; aux1 < bmpS.Width; aux1++)
                {
                    l = ret.Y + aux;
                    // Coordinates past the bottom or right edge are clamped to the last row or
                    // column, so the border pixels repeat. With bmpE 100 wide, ret.X = 90 and bmpS
                    // 20 wide, output columns 10–19 all copy column 99.
                    if (!(l < bmpE.Height))
                        l = bmpE.Height - 1;

                    c = ret.X + aux1;
                    if (!(c < bmpE.Width))
                        c = bmpE.Width - 1;
                    bmpS.SetPixel(aux1, aux, bmpE.GetPixel(c, l));
                }// fim do for(int aux1=0;aux1<bmpS.Width;aux1++)
        }// fim do Corta 

        /// <summary>
        /// 3D crop: copies a block the size of fanS from fanE, starting at volume.PTI3DLocalizacao,
        /// with the same last-index clamping on each axis.
        /// </summary>
        public static void Corta(paralelepipedo volume, CFantoma fanE, CFantoma fanS)
        {
            try
            {
                int linhaE, colunaE, fatiaE;
                uint auxE, auxS;
                byte voxel;
                for (uint f = 0; f < fanS.Fatias; f++)
                    for (uint l = 0; l < fanS.Linhas; l++)
                        for (uint c = 0; c < fanS.Colunas; c++)
                        {
                            linhaE = (int)volume.PTI3DLocalizacao.Y + (int)l;
                            if (!(linhaE < fanE.Linhas))
                                linhaE = (int)fanE.Linhas - 1;

                            colunaE = (int)volume.PTI3DLocalizacao.X + (int)c;
                            if (!(colunaE < fanE.Colunas))
                                colunaE = (int)fanE.Colunas - 1;

                            fatiaE = (int)volume.PTI3DLocalizacao.Z + (int)f;
                            if (!(fatiaE < fanE.Fatias))
                                fatiaE = (int)fanE.Fatias - 1;

                            auxE = fanE.VoxelAtual(fatiaE, linhaE, colunaE);
                            voxel = fanE.Buf1D[auxE];
                            auxS = fanS.VoxelAtual(f, l, c);
                            fanS.Buf1D[auxS] = voxel;
                        }// fim do for(int c=0;c<fanS.Colunas;c++)
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }// fim do Corta

        /// <summary>
        /// Copies just one output slice, fatiaAtualSaida, so a whole crop takes one call per slice.
        /// Afterwards the form title shows the 1-based slice number as progress.
        /// </summary>
        public static void Corta(Form forma, paralelepipedo volume, uint fatiaAtualSaida, CFantoma fanE, CFantoma fanS)
        {
            try
            {
                int linhaE, colunaE, fatiaE;
                uint auxE, auxS;
                byte voxel;

                for (uint l = 0; l < fanS.Linhas; l++)
                    for (uint c = 0; c < fanS.Colunas; c++)
                    {
                        linhaE = (int)(volume.PTI3DLocalizacao.Y + l);
                        if (!(linhaE < fanE.Linhas))
                            linhaE = (int)fanE.Linhas - 1;

                        colunaE = (int)(volume.PTI3DLocalizacao.X + c);
                        if (!(colunaE < fanE.Colunas))
                            colunaE = (int)fanE.Colunas - 1;

                        // The input slice is the origin's Z plus the output slice index, clamped
                        // to the last slice.
                        fatiaE = (int)(volume.PTI3DLocalizacao.Z + fatiaAtualSaida);
                        if (!(fatiaE < fanE.Fatias))
                            fatiaE = (int)fanE.Fatias - 1;

                        auxE = fanE.VoxelAtual(fatiaE, linhaE, colunaE);
                        voxel = fanE.Buf1D[auxE];
                        auxS = fanS.VoxelAtual(fatiaAtualSaida, l, c);
                        fanS.Buf1D[auxS] = voxel;
                    }
                forma.Text = String.Format("Obtendo a {0}a imagem do volume cortado...", (fatiaAtualSaida + 1).ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }// fim do catch 
        }// fim do Corta

        /// <summary>
        /// Copies NVoxels entries from fanE into fanS by raw Buf1D index, without VoxelAtual, so
        /// fanE must hold at least as many voxels as fanS.
        /// </summary>
        static public void Copia(CFantoma fanE, CFantoma fanS)
        {
            for (uint i = 0; i < fanS.NVoxels; i++)
                fanS.Buf1D[i] = fanE.Buf1D[i];
        }


        /// <summary>
        /// Renders the chart as a BMP into memory and wraps it as an iTextSharp image placed at an
        /// absolute page position.
        /// </summary>
        public static iTextSharp.text.Image CriaImagem(Chart chart, PointF ptrLocalizacao)
        {
            iTextSharp.text.Image imgEXY = null; // imagem do histograma da imagem fonte 

            using (MemoryStream ms = new MemoryStream())
            {
                chart.SaveImage(ms, ChartImageFormat.Bmp);
                // Rewinds the stream, since SaveImage leaves the position at the end; GetInstance
                // then reads from the first byte.
                ms.Seek(0, SeekOrigin.Begin);
                // GetInstance is called inside the using block, while the stream is still open.
                imgEXY = iTextSharp.text.Image.GetInstance(ms);
            }// fim do using (MemoryStream ms = new MemoryStream())

            imgEXY.SetAbsolutePosition(ptrLocalizacao.X, ptrLocalizacao.Y);
            return imgEXY;
        }// fim do método 

        /// <summary>
        /// Same as above, but goes through a BMP file on disk, which is left in place after
        /// loading.
        /// </summary>
        public static iTextSharp.text.Image CriaImagem(Chart chart, String strNomeCompletoBMP, PointF ptrLocalizacao)
        {
            chart.SaveImage(strNomeCompletoBMP, System.Drawing.Imaging.ImageFormat.Bmp);
            iTextSharp.text.Image imgEXY = iTextSharp.text.Image.GetInstance(strNomeCompletoBMP);

            imgEXY.SetAbsolutePosition(ptrLocalizacao.X, ptrLocalizacao.Y);
            return imgEXY;
        }// fim do método 

        // imagem temporária ser criada na pasta do PDF
        public static iTextSharp.text.Image CriaImagem(Chart chart, String strNomeCompletoPDF, string strNomeImagemTemp, PointF ptrLocalizacao)
        {
            int aux = strNomeCompletoPDF.Length;
            // Scans back from the end to the last backslash or slash, keeping it in the folder
            // part. Example: C:\rel\a.pdf with temp name t.bmp yields C:\rel\t.bmp. A path with no
            // separator runs aux below zero and throws IndexOutOfRangeException, which is not
            // caught here.
            do { aux--; } while (strNomeCompletoPDF[aux] != '\\' && strNomeCompletoPDF[aux] != '/');

            string strNome = strNomeCompletoPDF.Substring(0, aux + 1); // Nome da pasta do PDF 
            string strNomeCBMP; // Nome da imagem temporária a ser utilizada 
            strNomeCBMP = strNome + strNomeImagemTemp; // obtem o Nome da imagem temporária que deve ser excluída depois de criada 		
            return CriaImagem(chart, strNomeCBMP, ptrLocalizacao);
        }// fim do método 



        /// <summary>
        /// Builds a left-aligned table nColunas wide, filled row by row from the first nColunas
        /// strings of each CLinha. PdfPTable starts a new row after every nColunas cells. Rows are
        /// bounded by the list's Capacity.
        /// </summary>
        public static PdfPTable CriaTabela(ArrayList listaE, int nColunas, float percentualLarguraTabela)
        {
            PdfPTable tabela = new PdfPTable(nColunas);
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.WidthPercentage = percentualLarguraTabela;
            CLinha linha;
            for (int l = 0; l < listaE.Capacity; l++)
            {
                linha = (CLinha)listaE[l];
                for (int c = 0; c < tabela.NumberOfColumns; c++)
                {
                    tabela.AddCell(linha.STRS[c]);
                    tabela.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                    tabela.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                }// fim do for(int c=0;c<tabela.NumberOfColumns;c++)
            }// fim do for(int l=0;l<listaE.Capacity;l++)
            return tabela;
        }// fim do método CriaTabela

        /// <summary>
        /// Same table, but each cell's text is wrapped in a Phrase so it uses the given font.
        /// </summary>
        public static PdfPTable CriaTabela(ArrayList listaE, int nColunas, float percentualLarguraTabela, iTextSharp.text.Font fonte)
        {
            PdfPTable tabela = new PdfPTable(nColunas);
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.WidthPercentage = percentualLarguraTabela;
            CLinha linha;
            for (int l = 0; l < listaE.Capacity; l++)
            {
                linha = (CLinha)listaE[l];
                for (int c = 0; c < tabela.NumberOfColumns; c++)
                {
                    tabela.AddCell(new Phrase(linha.STRS[c], fonte));
                    tabela.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                    tabela.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                }// fim do for(int c=0;c<tabela.NumberOfColumns;c++)
            }// fim do for(int l=0;l<listaE.Capacity;l++)
            return tabela;
        }// fim do método CriaTabela

        public static PdfPTable CriaTabela(ArrayList listaE, float[] vtrFracaoLargurasColunas, float percentualLarguraTabela, iTextSharp.text.Font fonte)
        {
            PdfPTable tabela = new PdfPTable(vtrFracaoLargurasColunas.Length);
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.WidthPercentage = percentualLarguraTabela;
            // The column count comes from the widths array, and SetWidths treats the values as
            // relative: {1, 3} makes the second column three times as wide as the first.
            tabela.SetWidths(vtrFracaoLargurasColunas);
            CLinha linha;
            for (int l = 0; l < listaE.Capacity; l++)
            {
                linha = (CLinha)listaE[l];
                for (int c = 0; c < tabela.NumberOfColumns; c++)
                {
                    tabela.AddCell(new Phrase(linha.STRS[c], fonte));
                    tabela.DefaultCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                    tabela.DefaultCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                }// fim do for(int c=0;c<tabela.NumberOfColumns;c++)
            }// fim do for(int l=0;l<listaE.Capacity;l++)
            return tabela;
        }// fim do método CriaTabela

        /// <summary>
        /// Puts a centred, borderless title above the data table by nesting both in an outer
        /// one-column borderless table.
        /// </summary>
        public static PdfPTable CriaTabela(ArrayList listaE, String strTitulo, int nColunas, float percentualLarguraTabela, iTextSharp.text.Font fonte)
        {
            PdfPTable tabelaInicial = new PdfPTable(1);
            tabelaInicial.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaInicial.WidthPercentage = percentualLarguraTabela;
            tabelaInicial.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;

            PdfPCell auxiliar = new PdfPCell(new Phrase(strTitulo, fonte));
            auxiliar.HorizontalAlignment = Element.ALIGN_CENTER;
            auxiliar.VerticalAlignment = Element.ALIGN_MIDDLE;
            auxiliar.Border = iTextSharp.text.Rectangle.NO_BORDER;
            tabelaInicial.AddCell(auxiliar);


            // The inner data table comes from the font overload above and shares the same width
            // percentage.
            PdfPTable tabelaFinal = CriaTabela(listaE, nColunas, percentualLarguraTabela, fonte);

            PdfPTable vazia = new PdfPTable(1);
            vazia.HorizontalAlignment = Element.ALIGN_LEFT;
            vazia.WidthPercentage = percentualLarguraTabela;
            vazia.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            // AddCell with a PdfPTable nests the whole table in one cell, so the title and the
            // data become two rows of the outer table.
            vazia.AddCell(tabelaInicial);
            vazia.AddCell(tabelaFinal);
            return vazia;
        }// fim do método CriaTabela

        /// <summary>
        /// Titled variant that takes relative column widths instead of a column count.
        /// </summary>
        public static PdfPTable CriaTabela(ArrayList listaE, String strTitulo, float[] vtrFracaoLargurasColunas, float percentualLarguraTabela, iTextSharp.text.Font fonte)
        {
            PdfPTable tabelaInicial = new PdfPTable(1);
            tabelaInicial.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaInicial.WidthPercentage = percentualLarguraTabela;
            tabelaInicial.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;

            PdfPCell auxiliar = new PdfPCell(new Phrase(strTitulo, fonte));
            auxiliar.HorizontalAlignment = Element.ALIGN_CENTER;
            auxiliar.VerticalAlignment = Element.ALIGN_MIDDLE;
            auxiliar.Border = iTextSharp.text.Rectangle.NO_BORDER;
            tabelaInicial.AddCell(auxiliar);


            PdfPTable tabelaFinal = CriaTabela(listaE, vtrFracaoLargurasColunas, percentualLarguraTabela, fonte);

            PdfPTable vazia = new PdfPTable(1);
            vazia.HorizontalAlignment = Element.ALIGN_LEFT;
            vazia.WidthPercentage = percentualLarguraTabela;
            vazia.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            vazia.AddCell(tabelaInicial);
            vazia.AddCell(tabelaFinal);
            return vazia;
        }// fim do método CriaTabela 

        /// <summary>
        /// Same title-over-table layout as the count-based titled overload, with the title as the
        /// first parameter.
        /// </summary>
        public static PdfPTable CriaTabela(String strTitulo, ArrayList listaBaixo, int nColunas, float percentualLarguraTabela, iTextSharp.text.Font fonte)
        {
            PdfPTable tabelaMedio1 = new PdfPTable(1);
            tabelaMedio1.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaMedio1.WidthPercentage = percentualLarguraTabela;
            tabelaMedio1.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;

            PdfPCell auxiliar = new PdfPCell(new Phrase(strTitulo, fonte));
            auxiliar.HorizontalAlignment = Element.ALIGN_CENTER;
            auxiliar.VerticalAlignment = Element.ALIGN_MIDDLE;
            auxiliar.Border = iTextSharp.text.Rectangle.NO_BORDER;
            tabelaMedio1.AddCell(auxiliar);


            PdfPTable tabelaMedio = CriaTabela(listaBaixo, nColunas, percentualLarguraTabela, fonte);

            PdfPTable tabelaFinal = new PdfPTable(1);
            tabelaFinal.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaFinal.WidthPercentage = percentualLarguraTabela;
            tabelaFinal.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            tabelaFinal.AddCell(tabelaMedio1);
            tabelaFinal.AddCell(tabelaMedio);
            return tabelaFinal;

        }// fim do método CriaTabela 

        /// <summary>
        /// Stacks a title, the data table and a right-aligned closing line as three rows of one
        /// borderless outer table.
        /// </summary>
        public static PdfPTable CriaTabela(String strTitulo, ArrayList listaMeio, String strUltimaLinha, int nColunas, float percentualLarguraTabela, iTextSharp.text.Font fonte)
        {
            PdfPTable tabelaInicial = new PdfPTable(1);
            tabelaInicial.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaInicial.WidthPercentage = percentualLarguraTabela;
            tabelaInicial.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;

            PdfPCell auxiliar = new PdfPCell(new Phrase(strTitulo, fonte));
            auxiliar.HorizontalAlignment = Element.ALIGN_CENTER;
            auxiliar.VerticalAlignment = Element.ALIGN_MIDDLE;
            auxiliar.Border = iTextSharp.text.Rectangle.NO_BORDER;
            tabelaInicial.AddCell(auxiliar);


            PdfPTable tabelaMedio = CriaTabela(listaMeio, nColunas, percentualLarguraTabela, fonte);


            PdfPTable tabelaMedio1 = new PdfPTable(1);
            tabelaMedio1.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaMedio1.WidthPercentage = percentualLarguraTabela;
            tabelaMedio1.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;

            // auxiliar is reused for the closing line. The title cell was already added to
            // tabelaInicial, so replacing the reference does not change it.
            auxiliar = new PdfPCell(new Phrase(strUltimaLinha, fonte));
            auxiliar.HorizontalAlignment = Element.ALIGN_RIGHT;
            auxiliar.VerticalAlignment = Element.ALIGN_MIDDLE;
            auxiliar.Border = iTextSharp.text.Rectangle.NO_BORDER;
            tabelaMedio1.AddCell(auxiliar);


            PdfPTable tabelaFinal = new PdfPTable(1);
            tabelaFinal.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaFinal.WidthPercentage = percentualLarguraTabela;
            tabelaFinal.DefaultCell.Border = iTextSharp.text.Rectangle.NO_BORDER;
            tabelaFinal.AddCell(tabelaInicial);
            tabelaFinal.AddCell(tabelaMedio);
            tabelaFinal.AddCell(tabelaMedio1);
            return tabelaFinal;
        }// fim do método CriaTabela 
    }
}
