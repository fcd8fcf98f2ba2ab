/*
 * Holds a 3D grid of byte labels in one flat array, laid out slice by slice, then row by row, then
 * column by column, with all indexing done through VoxelAtual and its inverses. The constructors
 * set the three dimensions first and then allocate NVoxels bytes, since allocation reads NVoxels.
 * They fill the grid from fill values, headered or raw files, bitmaps, run-length text, reslicing,
 * tiling, or random growth of one label inside another. Static helpers read and write the files,
 * count voxels per label and find a label's bounding box.
 */
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections;
namespace QualaLor
{
	public class CFantoma
	{
		/// <summary>
		/// Row count, the middle index of VoxelAtual; the Size setter overwrites it.
		/// </summary>
		uint linhas;
		uint colunas;
		/// <summary>
		/// Slice count, the outermost index of the flat layout.
		/// </summary>
		uint fatias;
		/// <summary>
		/// Mirrors the three counts; assigning Size resets linhas, colunas and fatias from it, but
		/// setting those alone does not update size.
		/// </summary>
		sizeint3D size;
		string nome;//nome do arquivo com extensão .dat e .sgi
		/// <summary>
		/// Voxel labels, NVoxels long, at index slice*Linhas*Colunas + row*Colunas + column.
		/// </summary>
		byte[] buf1D;// Tecido Preenchimento

		/// <summary>
		/// buf1D stays null here; ReadRAW and ReadSGI allocate it when they find it null.
		/// </summary>
		public CFantoma()
		{
			Linhas = 0;
			Colunas = 0;
			Fatias = 0;
			Size = new sizeint3D(0, 0, 0);
			Nome = "";
		}
		/// <summary>
		/// Any exception from the allocation is shown in a message box, and the object is left with
		/// a null buffer.
		/// </summary>
		public CFantoma(sizeint3D sizefan)
		{
			try
			{
				Linhas = sizefan.Linhas;
				Colunas = sizefan.Colunas;
				Fatias = sizefan.Fatias;
				Size = sizefan;
				buf1D = new byte[NVoxels];
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// The fill value is cast to byte, so only its low 8 bits are kept; for example 300 becomes
		/// 44.
		/// </summary>
		public CFantoma(sizeint3D sizefan, int nctPreenchimento)
		{
			Linhas = sizefan.Linhas;
			Colunas = sizefan.Colunas;
			Fatias = sizefan.Fatias;
			Size = sizefan;
			// In a constructor buf1D is always null at this point, so this always allocates.
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			for (uint sv = 0; sv < NVoxels; sv++)
				buf1D[sv] = (byte)nctPreenchimento;
		}
		/// <summary>
		/// Arguments come in slice, row, column order, but sizeint3D is built in column, row, slice
		/// order, as in the other constructors.
		/// </summary>
		public CFantoma(uint fval, uint lval, uint cval)//Fatia, Linha, Coluna
		{
			try
			{
				Linhas = lval;
				Colunas = cval;
				Fatias = fval;
				Size = new sizeint3D(cval, lval, fval);
				buf1D = new byte[NVoxels];
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// Negative arguments wrap to very large uint values when cast.
		/// </summary>
		public CFantoma(int fval, int lval, int cval)//Fatia, Linha, Coluna
		{
			try
			{
				Linhas = (uint)lval;
				Colunas = (uint)cval;
				Fatias = (uint)fval;
				Size = new sizeint3D((uint)cval, (uint)lval, (uint)fval);
				buf1D = new byte[NVoxels];
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		public CFantoma(STRUCTHEADER sh)
		{
			try
			{
				Nome = sh.Nome;
				Linhas = sh.Size.Linhas;
				Colunas = sh.Size.Colunas;
				Fatias = sh.Size.Fatias;
				Size = new sizeint3D(Colunas, Linhas, Fatias);
				buf1D = new byte[NVoxels];
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		/// <summary>
		/// The freshly allocated buffer is replaced by the array CopiaArray returns for the
		/// source's first NVoxels bytes; Nome is not copied and stays null.
		/// </summary>
		public CFantoma(CFantoma fan)
		{
			Linhas = fan.Linhas;
			Colunas = fan.Colunas;
			Fatias = fan.Fatias;
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			buf1D = Extensoes.CopiaArray<byte>(fan.Buf1D, 0, (int)fan.NVoxels);
		}
		/// <summary>
		/// Tiles a block nBlocosCubicosPorAresta times along each axis, and takes all three edges
		/// from the block's row count. For example, a 2x2x2 block with n=3 gives a 6x6x6 grid, and
		/// block voxel (slice 1, row 0, column 1) of tile (2,1,0) lands at (5,2,1).
		/// </summary>
		public CFantoma(uint nBlocosCubicosPorAresta, CFantoma fanBlocoCubico)
		{
			//Aresta do fantoma:
			Linhas = nBlocosCubicosPorAresta * fanBlocoCubico.Linhas;
			Colunas = Linhas;
			Fatias = Linhas;
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			uint valSI, valSList, valSIList, valSJList, valSKList;
			for (uint sk1 = 0; sk1 < nBlocosCubicosPorAresta; sk1++)
				for (uint sj1 = 0; sj1 < nBlocosCubicosPorAresta; sj1++)
					for (uint si1 = 0; si1 < nBlocosCubicosPorAresta; si1++)
						for (uint sl = 0; sl < fanBlocoCubico.Fatias; sl++)
							for (uint sm = 0; sm < fanBlocoCubico.Linhas; sm++)
								for (uint sn = 0; sn < fanBlocoCubico.Colunas; sn++)
								{
									valSList = fanBlocoCubico.VoxelAtual(sl, sm, sn);
									// The tile's slice offset times the block depth, plus the
									// voxel's slice inside the block.
									valSIList = sk1 * fanBlocoCubico.Fatias + sl;
									valSJList = sj1 * fanBlocoCubico.Linhas + sm;
									valSKList = si1 * fanBlocoCubico.Colunas + sn;
									valSI = VoxelAtual(valSIList, valSJList, valSKList);
									Buf1D[valSI] = fanBlocoCubico.Buf1D[valSList];
								}
		}
		/// <summary>
		/// Reslices a transversal grid. Coronal swaps slices and rows. Sagittal takes output slices
		/// from input columns, output rows from input slices and output columns from input rows.
		/// </summary>
		public CFantoma(CFantoma fanTransversal, bool bCoronal)
		{
			if (bCoronal)
			{
				Linhas = fanTransversal.Fatias;
				Colunas = fanTransversal.Colunas;
				Fatias = fanTransversal.Linhas;
			}
			else//Sagital
			{
				Linhas = fanTransversal.Fatias;
				Colunas = fanTransversal.Linhas;
				Fatias = fanTransversal.Colunas;
			}
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			uint valS, valST;
			for (uint sk = 0; sk < Fatias; sk++)
				for (uint sj = 0; sj < Linhas; sj++)
					for (uint si = 0; si < Colunas; si++)
					{
						// The loops run over the output grid and pull each voxel from the matching
						// input position. For coronal, input (slice,row,column) = output
						// (row,slice,column).
						valS = VoxelAtual(sk, sj, si);
						if (bCoronal)
							valST = fanTransversal.VoxelAtual(sj, sk, si);
						else//Sagital
							valST = fanTransversal.VoxelAtual(sj, si, sk);

						Buf1D[valS] = fanTransversal.Buf1D[valST];
					}
		}
		#region " Constructor - Read RAW/SGI Files"

		/// <summary>
		/// The SGI layout is three little-endian uint32 values (columns, rows, slices) followed by
		/// the voxel bytes. BinaryReader.Read may return fewer bytes than asked, and any unread
		/// tail stays zero.
		/// </summary>
		public CFantoma(string NomeArquivoSGI)
		{
			FileStream fss1 = new FileStream(NomeArquivoSGI, FileMode.Open);
			BinaryReader brs1 = new BinaryReader(fss1);
			//
			Colunas = brs1.ReadUInt32();
			Linhas = brs1.ReadUInt32();
			Fatias = brs1.ReadUInt32();
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			Nome = NomeArquivoSGI;
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			brs1.Read(buf1D, 0, (int)NVoxels);
			brs1.Close();
			fss1.Close();
		}
		/// <summary>
		/// Picks each output axis from the input axis named in STRX, STRY or STRZ. Any name other
		/// than "Fatias" or "Linhas" means columns.
		/// </summary>
		public CFantoma(CFantoma fanEntrada, ptstr3D ptstr3dCLF)
		{
			uint nColunas, nLinhas, nFatias;
			if (ptstr3dCLF.STRX.Equals("Fatias"))
				nColunas = fanEntrada.Fatias;
			else if (ptstr3dCLF.STRX.Equals("Linhas"))
				nColunas = fanEntrada.Linhas;
			else
				nColunas = fanEntrada.Colunas;
			if (ptstr3dCLF.STRY.Equals("Fatias"))
				nLinhas = fanEntrada.Fatias;
			else if (ptstr3dCLF.STRY.Equals("Linhas"))
				nLinhas = fanEntrada.Linhas;
			else
				nLinhas = fanEntrada.Colunas;
			if (ptstr3dCLF.STRZ.Equals("Fatias"))
				nFatias = fanEntrada.Fatias;
			else if (ptstr3dCLF.STRZ.Equals("Linhas"))
				nFatias = fanEntrada.Linhas;
			else
				nFatias = fanEntrada.Colunas;

			Colunas = nColunas;
			Linhas = nLinhas;
			Fatias = nFatias;
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			uint valS0 = 0, valSRO;
			for (uint sk = 0; sk < Fatias; sk++)
				for (uint sj = 0; sj < Linhas; sj++)
					for (uint si = 0; si < Colunas; si++)
					{
						// The branches are tested in order, and the first match fixes how output
						// (slice,row,column) maps to the input. If none matches, valS0 keeps its
						// value from the previous voxel, which starts at 0.
						valSRO = VoxelAtual(sk, sj, si);
						//Respeitando as ordens dos eixos CLF x RO:
						if (ptstr3dCLF.STRZ.Equals("Fatias") && ptstr3dCLF.STRY.Equals("Linhas"))
							valS0 = valSRO;//CLF: x=RO CLF: y=RO CLF: z=RO
						else if (ptstr3dCLF.STRZ.Equals("Fatias") && ptstr3dCLF.STRX.Equals("Linhas"))
							valS0 = fanEntrada.VoxelAtual(sk, si, sj);//CLF: x=RO CLF: z=RO CLF: y=RO
						else if (ptstr3dCLF.STRZ.Equals("Fatias") && ptstr3dCLF.STRY.Equals("Linhas"))
							valS0 = fanEntrada.VoxelAtual(sk, sj, si);//CLF: x=RO CLF: y=RO CLF: z=RO
						else if (ptstr3dCLF.STRY.Equals("Linhas") && ptstr3dCLF.STRX.Equals("Fatias"))
							valS0 = fanEntrada.VoxelAtual(si, sj, sk);//CLF: y=RO CLF: z=RO CLF: x=RO
						else if (ptstr3dCLF.STRY.Equals("Fatias") && ptstr3dCLF.STRX.Equals("Linhas"))
							valS0 = fanEntrada.VoxelAtual(sj, si, sk);//CLF: z=RO CLF: x=RO CLF: y=RO
						else if (ptstr3dCLF.STRZ.Equals("Linhas") && ptstr3dCLF.STRY.Equals("Fatias"))
							valS0 = fanEntrada.VoxelAtual(sj, sk, si);//CLF: z=RO CLF: y=RO CLF: x=RO
						else if (ptstr3dCLF.STRZ.Equals("Linhas") && ptstr3dCLF.STRX.Equals("Fatias"))
							valS0 = fanEntrada.VoxelAtual(si, sk, sj);//CLF: y=RO CLF: x=RO CLF: z=RO
						Buf1D[valSRO] = fanEntrada.Buf1D[valS0];
					}
		}
		/// <summary>
		/// The first entry is colon-separated, with slices at position 1, rows at 2 and columns at
		/// 3; position 0 is not read. Each later entry either writes a run or skips voxels, which
		/// stay zero.
		/// </summary>
		public CFantoma(ArrayList listaFantomaEntradaSID)
		{
			string[] strVals = Convert.ToString(listaFantomaEntradaSID[0]).Split(':');
			Colunas = Convert.ToUInt32(strVals[3]);
			Linhas = Convert.ToUInt32(strVals[2]);
			Fatias = Convert.ToUInt32(strVals[1]);
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			uint valori = 0, R;
			int SI;
			// Reading stops at the end of the list or at the first entry equal to the empty
			// string.
			for (int sk = 1; sk < listaFantomaEntradaSID.Count && !listaFantomaEntradaSID[sk].Equals(""); sk++)
			{
				strVals = Convert.ToString(listaFantomaEntradaSID[sk]).Split(' ');
				// "3 7" writes 7 into the next three voxels and advances by 3, while a lone "5"
				// only advances by 5.
				if (strVals.Length > 1)
				{
					R = Convert.ToUInt32(strVals[0]);
					for (SI = 0; SI < R; SI++)
						buf1D[valori + SI] = Convert.ToByte(strVals[1]);
					valori += R;
				}
				else
					valori += Convert.ToUInt32(strVals[0]);
			}
		}
		/// <summary>
		/// Reads an SGI file like the one-argument constructor, then keeps only idOrgaoMantido and
		/// 0. For example, with id 4 a voxel holding 4 stays 4 and one holding 9 becomes 0.
		/// </summary>
		public CFantoma(int idOrgaoMantido, string NomeArquivoSGI)
		{
			FileStream fss1 = new FileStream(NomeArquivoSGI, FileMode.Open);
			BinaryReader brs1 = new BinaryReader(fss1);
			//
			Colunas = brs1.ReadUInt32();
			Linhas = brs1.ReadUInt32();
			Fatias = brs1.ReadUInt32();
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			Nome = NomeArquivoSGI;
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			brs1.Read(buf1D, 0, (int)NVoxels);
			brs1.Close();
			fss1.Close();
			for (uint sk = 0; sk < NVoxels; sk++)
				if (buf1D[sk] != idOrgaoMantido && buf1D[sk] != 0)
					buf1D[sk] = 0;
		}
		#endregion
		/// <summary>
		/// <para>[1] Leitura RAW - Tags - Mapas</para>
		/// </summary>
		/// <param name="NomeArquivoDAT"></param>
		/// <param name="sizeiCLF"></param>
		public CFantoma(string NomeArquivoDAT, sizeint3D sizeiCLF)
		{
			// A raw file has no header, so the caller supplies the dimensions and the file must
			// hold at least NVoxels bytes.
			FileStream fsr1 = new FileStream(NomeArquivoDAT, FileMode.Open);
			BinaryReader br1 = new BinaryReader(fsr1);
			Colunas = sizeiCLF.Colunas;
			Linhas = sizeiCLF.Linhas;
			Fatias = sizeiCLF.Fatias;
			Size = sizeiCLF;
			Nome = NomeArquivoDAT;
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			br1.Read(buf1D, 0, (int)NVoxels);
			br1.Close();
			fsr1.Close();
		}

		/// <summary>
		/// Width gives the columns and height the rows, and the same bitmap is written into every
		/// slice.
		/// </summary>
		public CFantoma(Bitmap bmpFatiaDePreenchimento, uint nFatias)
		{
			Colunas = (uint)bmpFatiaDePreenchimento.Width;
			Linhas = (uint)bmpFatiaDePreenchimento.Height;
			Fatias = nFatias;
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			if (buf1D == null)
				buf1D = new byte[NVoxels];
			for (uint l = 0; l < Fatias; l++)
				Adiciona(l, bmpFatiaDePreenchimento, this);
		}
		/// <summary>
		/// Builds a cube with edge X filled with label Y, then turns about rPercentualOsso percent
		/// of its voxels into label Z. Tags other than 5 and 8 leave the uniform fill.
		/// </summary>
		public CFantoma(int iTag, string strNomeSaida, ptint3D pti3dArestaIdMOIdOT, double rPercentualOsso)
		{
			Colunas = (uint)pti3dArestaIdMOIdOT.X;
			Linhas = (uint)pti3dArestaIdMOIdOT.X;
			Fatias = (uint)pti3dArestaIdMOIdOT.X;
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			Nome = strNomeSaida;
			buf1D = new byte[NVoxels];

			uint sv0;
			for (sv0 = 0; sv0 < NVoxels; sv0++)
				buf1D[sv0] = (byte)pti3dArestaIdMOIdOT.Y;
			uint strSV1, valSK, valSJ, valSI;
			uint sk1, sj1, si1;
			// For example, edge 10 gives 1000 voxels, and 30 percent gives nOsso = 300.
			int nOsso = (int)(rPercentualOsso * NVoxels / 100);
			if (iTag == 5)
			{
				// The counter only advances when a voxel actually changes, so the loop runs until
				// nOsso voxels have been converted.
				for (int sc = 0; sc < nOsso;)
				{
					// A random index from CGNA.ranu() scaled by NVoxels - 1 and truncated. If it
					// is already Z, growth moves to one of its neighbours instead.
					sv0 = (uint)((NVoxels - 1) * CGNA.ranu());
					if (buf1D[sv0] != (byte)pti3dArestaIdMOIdOT.Z)
					{
						buf1D[sv0] = (byte)pti3dArestaIdMOIdOT.Z;
						sc++;
					}
					else
					{
						valSK = FatiaAtual(sv0);
						valSJ = LinhaAtual(sv0);
						valSI = ColunaAtual(sv0);
						// Only interior voxels are grown from, so the ±1 neighbour loops never
						// leave the grid or underflow the uint counters at 0.
						if (valSK > 0 && valSK < Fatias - 1 && valSJ > 0 && valSJ < Linhas - 1 && valSI > 0 && valSI < Colunas - 1)
							for (sk1 = valSK - 1; sk1 <= valSK + 1; sk1++)
							{
								for (sj1 = valSJ - 1; sj1 <= valSJ + 1; sj1++)
									for (si1 = valSI - 1; si1 <= valSI + 1; si1++)
									{
										strSV1 = VoxelAtual(sk1, sj1, si1);
										if (sv0 != strSV1 && buf1D[strSV1] != (byte)pti3dArestaIdMOIdOT.Z)
										{
											buf1D[strSV1] = (byte)pti3dArestaIdMOIdOT.Z;
											sc++;
											// Pushing both outer counters past their bounds and
											// breaking ends all three loops, so each draw converts
											// at most one neighbour.
											sj1 = valSJ + 1;
											sk1 = valSK + 1;
											break;
										}
									}
							}
					}
				}
			}
			else if (iTag == 8)
			{
				for (int sc = 0; sc < nOsso;)
				{
					// Candidates are drawn from 2 upward. Indices for which CFactais.EPrimo
					// returns true are skipped, and only voxels still holding Y are converted.
					sv0 = (uint)((NVoxels - 3) * CGNA.ranu() + 2);
					if (!CFactais.EPrimo(sv0))
					{
						valSK = FatiaAtual(sv0);
						valSJ = LinhaAtual(sv0);
						valSI = ColunaAtual(sv0);
						if (buf1D[sv0] == pti3dArestaIdMOIdOT.Y)
						{
							buf1D[sv0] = (byte)pti3dArestaIdMOIdOT.Z;
							sc++;
						}
						else if (valSK > 0 && valSK < Fatias - 1 && valSJ > 0 && valSJ < Linhas - 1 && valSI > 0 && valSI < Colunas - 1)
							for (sk1 = valSK - 1; sk1 <= valSK + 1; sk1++)
							{
								for (sj1 = valSJ - 1; sj1 <= valSJ + 1; sj1++)
									for (si1 = valSI - 1; si1 <= valSI + 1; si1++)
									{
										strSV1 = VoxelAtual(sk1, sj1, si1);
										if (sv0 != strSV1 && buf1D[strSV1] == (byte)pti3dArestaIdMOIdOT.Y)
										{
											buf1D[strSV1] = (byte)pti3dArestaIdMOIdOT.Z;
											sc++;
											sj1 = valSJ + 1;
											sk1 = valSK + 1;
											break;
										}
									}
							}
					}
				}
			}
		}
		/// <summary>
		/// Finds the label in fan whose voxel fraction is closest to rPercentualOsso/100. Its
		/// voxels become ptiIdMOIdOT.Y and all others become ptiIdMOIdOT.X. For example, with
		/// labels 1 (700 voxels) and 2 (300 voxels) and 30 percent, label 2 is chosen.
		/// </summary>
		public CFantoma(CFantoma fan, string strNomeSaida, Point ptiIdMOIdOT, float rPercentualOsso)
		{
			Colunas = fan.Colunas;
			Linhas = fan.Linhas;
			Fatias = fan.Fatias;
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			Nome = strNomeSaida;
			buf1D = new byte[NVoxels];
			// Passing false keeps only labels that have a non-zero count, in label order.
			Point[] ptiConta = ContaVoxels(false, fan);
			PointF[] pttPercentual = new PointF[ptiConta.Length];
			float rPercentual = rPercentualOsso / 100;
			for (int sc = 0; sc < ptiConta.Length; sc++)
				pttPercentual[sc] = new PointF(ptiConta[sc].X,
					ptiConta[sc].Y / (float)NVoxels);
			PointF pttPercentualMaisProximo = pttPercentual[0];
			for (int sc = 1; sc < pttPercentual.Length; sc++)
				if (Math.Abs(pttPercentual[sc].Y - rPercentual) < Math.Abs(pttPercentualMaisProximo.Y - rPercentual))
					pttPercentualMaisProximo = pttPercentual[sc];
			// Starting from (1,2), the pair shifts up by one while either value is a label present
			// in fan and Y is below 255. With labels 1 and 2 it ends at (3,4).
			Point ptiId_IdMO = new Point(1, 2);
			bool bConflitoNaoSolucionado = true;
			do
			{
				bConflitoNaoSolucionado = true;
				for (int sc = 0; sc < pttPercentual.Length; sc++)
				{
					if ((pttPercentual[sc].X == ptiId_IdMO.X || pttPercentual[sc].X == ptiId_IdMO.Y) && ptiId_IdMO.Y < 255)
					{
						ptiId_IdMO.X++;
						ptiId_IdMO.Y++;
						bConflitoNaoSolucionado = false;
						break;
					}
				}
			} while (!bConflitoNaoSolucionado);
			//Nova matriz ósseo e Id, teremos apenas Id e Id+1 como tipos primitivos
			for (int sc = 0; sc < NVoxels; sc++)
				buf1D[sc] = pttPercentualMaisProximo.X ==
					fan.Buf1D[sc] ? (byte)ptiId_IdMO.Y :
					(byte)ptiId_IdMO.X;
			//Realiza a troca dos valores
			for (int sc = 0; sc < NVoxels; sc++)
				buf1D[sc] = ptiId_IdMO.X ==
					buf1D[sc] ? (byte)ptiIdMOIdOT.X :
					(byte)ptiIdMOIdOT.Y;//Realiza a troca dos valores
		}
		/// <summary>
		/// Gerador de TAGs
		/// </summary>
		/// <param name="strNomeSaida"></param>
		/// <param name="linhaArestaIdMOIdOTFSementesOT"></param>
		/// <param name="rPercentualOsso"></param>
		public CFantoma(string strNomeSaida, CLinha linhaArestaIdMOIdOTFSementesOT, double rPercentualOsso)
		{
			//Parâmetro fixo:
			Colunas = Convert.ToUInt32(linhaArestaIdMOIdOTFSementesOT.STRS[0]);
			// STRS[0] is the cube edge, STRS[1] the medium label, STRS[2] the background label and
			// STRS[3] the seed fraction. The pattern grows in a larger cube, and the sub-cube
			// whose background count is closest to the target is then cut out.
			Linhas = Colunas;
			Fatias = Colunas;
			Size = new sizeint3D(Colunas, Linhas, Fatias);
			Nome = strNomeSaida;
			byte byMeioTotal = Convert.ToByte(linhaArestaIdMOIdOTFSementesOT.STRS[1]);
			byte byFundoTotal = Convert.ToByte(linhaArestaIdMOIdOTFSementesOT.STRS[2]);
			// The larger cube adds a fifth of the edge on each axis; for example, edge 50 gives
			// 60.
			uint nBlocosVazios = Colunas / 5;
			CFantoma fanBordas = new CFantoma(Fatias + nBlocosVazios, Linhas + nBlocosVazios, Colunas + nBlocosVazios);
			int nVoxelsBordasOrgaoEmbaixoMeio =
				(int)(rPercentualOsso * fanBordas.NVoxels / 100);
			// For example, a 60^3 = 216000 voxel cube at 20 percent gives a target of 43200, and
			// STRS[3] = 0.1 gives 4320 random seeds.
			int nVoxelsOrgaoEmBaixo = (int)(Convert.ToSingle(linhaArestaIdMOIdOTFSementesOT.STRS[3]) * nVoxelsBordasOrgaoEmbaixoMeio);
			uint valS;
			for (uint sc = 0; sc < fanBordas.NVoxels; sc++)
				fanBordas.buf1D[sc] = byMeioTotal;
			// Only medium voxels are accepted as seeds, so each success adds exactly one
			// background voxel.
			for (int sc = 0; sc < nVoxelsOrgaoEmBaixo;)
			{
				valS = (uint)((fanBordas.NVoxels - 1) * CGNA.ranu());
				if (fanBordas.buf1D[valS] == byMeioTotal)
				{
					fanBordas.buf1D[valS] = byFundoTotal;
					sc++;
				}
			}
			uint sv, valSK, valSL, valSM, valSJ, valSJ2, valSI;
			// Growth turns one medium neighbour of a random interior background voxel per hit,
			// until the background count reaches the target. This yields clusters around the
			// seeds.
			while (nVoxelsOrgaoEmBaixo < nVoxelsBordasOrgaoEmbaixoMeio)
			{
				valS = (uint)((fanBordas.NVoxels - 1) * CGNA.ranu());
				if (fanBordas.buf1D[valS] == byFundoTotal)
				{
					valSK = fanBordas.FatiaAtual(valS);
					valSJ2 = fanBordas.LinhaAtual(valS);
					valSI = fanBordas.ColunaAtual(valS);
					if (valSK > 0 && valSK < fanBordas.Fatias - 1 && valSJ2 > 0 && valSJ2
						< fanBordas.Linhas - 1 && valSI > 0 && valSI < fanBordas.Colunas - 1)
						for (valSL = valSK - 1; valSL <= valSK + 1; valSL++)
						{
							for (valSM = valSJ2 - 1; valSM <= valSJ2 + 1; valSM++)
								for (valSJ = valSI - 1; valSJ <= valSI + 1; valSJ++)
								{
									sv = fanBordas.VoxelAtual(valSL, valSM, valSJ);
									if (valS != sv && fanBordas.buf1D[sv] == byMeioTotal)
									{
										fanBordas.buf1D[sv] = byFundoTotal;
										nVoxelsOrgaoEmBaixo++;
										// Pushing the outer counters past their bounds and
										// breaking ends all three loops after one conversion.
										valSM = valSJ2 + 1;
										valSL = valSK + 1;
										break;
									}
								}
						}
				}
			}
			//Buf1D:
			Buf1D = new byte[NVoxels];
			int deltaF = (int)(fanBordas.Fatias - Fatias);
			int deltaL = (int)(fanBordas.Linhas - Linhas);
			int deltaC = (int)(fanBordas.Colunas - Colunas);
			int valueSI, valueSL, valueSF, valueJ;
			int valueK = 0, valueI = 0, valueSJ = 0;
			int sCount = 0;
			// Number of random offsets tried; for example, deltas of 10 give 1000 trials.
			int localScopeTest = deltaF * deltaL * deltaC;
			uint valueS;
			// Starts at the maximum, so the first trial is always accepted as the best so far.
			uint valueMSeMinus = uint.MaxValue;
			// Computed before the next line reassigns the target, so the tolerance comes from the
			// larger cube: 0.0001 * 43200 truncates to 4.
			uint BKG70D = (uint)(0.0001 * nVoxelsBordasOrgaoEmbaixoMeio);
			// Reassigned to the target for this smaller cube; for example, 20 percent of 125000 is
			// 25000.
			nVoxelsBordasOrgaoEmbaixoMeio = (int)(rPercentualOsso * NVoxels / 100);
			while (sCount < localScopeTest)
			{
				// Each offset is CGNA.ranu() scaled by delta - 1, plus 1.
				valueSF = (int)((deltaF - 1) * CGNA.ranu() + 1);
				valueSL = (int)((deltaL - 1) * CGNA.ranu() + 1);
				valueSI = (int)((deltaC - 1) * CGNA.ranu() + 1);
				// CGerais.Corta is given a block of this grid's size at the random offset, the
				// larger cube and this object; ContaVoxels then reads back this grid's labels.
				CGerais.Corta(new paralelepipedo(valueSI, valueSL, valueSF, Colunas, Linhas, Fatias), fanBordas, this);
				Point[] ptiContaParalepipedoMeioAB = ContaVoxels(this);
				// The full 256-entry histogram is indexed directly by label value.
				valueJ = ptiContaParalepipedoMeioAB[byFundoTotal].Y;
				valueS = (uint)Math.Abs(valueJ - nVoxelsBordasOrgaoEmbaixoMeio);
				if (valueMSeMinus > valueS)
				{
					valueMSeMinus = valueS;
					valueK = valueSF;
					valueI = valueSL;
					valueSJ = valueSI;
					// The search stops early once a trial's count is within the tolerance of the
					// target.
					if (valueMSeMinus <= BKG70D)
						break;
				}
				sCount++;
			}
			//Melhor configuração:
			CGerais.Corta(new paralelepipedo(valueSJ, valueI, valueK, Colunas, Linhas, Fatias), fanBordas, this);
		}
		#region " Manejo de Arquivos - Read/Write"
		public static void ReadRAW(CFantoma fan)
		{
			// The raw file is read into a buffer sized from the current dimensions, so those must
			// be set beforehand.
			FileStream fs = new FileStream(fan.Nome, FileMode.Open);
			BinaryReader br = new BinaryReader(fs);
			if (fan.buf1D == null) fan.buf1D = new byte[fan.NVoxels];
			br.Read(fan.buf1D, 0, (int)fan.NVoxels);
			br.Close();
			fs.Close();
		}
		public static void ReadRAW(CFantoma fanS, CFantoma fanS2)
		{
			// Reads both grids in turn, each from its own Nome.
			FileStream fs = new FileStream(fanS.Nome, FileMode.Open);
			BinaryReader br = new BinaryReader(fs);
			if (fanS.buf1D == null) fanS.buf1D = new byte[fanS.NVoxels];
			br.Read(fanS.buf1D, 0, (int)fanS.NVoxels);
			br.Close();
			fs.Close();

			FileStream fs2 = new FileStream(fanS2.Nome, FileMode.Open);
			BinaryReader br2 = new BinaryReader(fs2);
			if (fanS2.buf1D == null)
				fanS2.buf1D = new byte[fanS2.NVoxels];
			br2.Read(fanS2.buf1D, 0, (int)fanS2.NVoxels);
			br2.Close();
			fs2.Close();
		}
		public static void ReadRAW(string NomeArquivo, CFantoma fan)
		{
			// Reads from the given path instead of fan.Nome, and leaves Nome unchanged.
			FileStream fs = new FileStream(NomeArquivo, FileMode.Open);
			BinaryReader br = new BinaryReader(fs);
			if (fan.buf1D == null)
				fan.buf1D = new byte[fan.NVoxels];
			br.Read(fan.buf1D, 0, (int)fan.NVoxels);
			br.Close();
			fs.Close();
		}
		public static void ReadSGI(CFantoma fan)
		{
			FileStream fss1 = new FileStream(fan.Nome, FileMode.Open);
			BinaryReader brs1 = new BinaryReader(fss1);
			//
			fan.Colunas = brs1.ReadUInt32();
			fan.Linhas = brs1.ReadUInt32();
			fan.Fatias = brs1.ReadUInt32();
			fan.Size = new sizeint3D(fan.Colunas, fan.Linhas, fan.Fatias);
			if (fan.buf1D == null) fan.buf1D = new byte[fan.NVoxels];
			brs1.Read(fan.buf1D, 0, (int)fan.NVoxels);
			brs1.Close();
			fss1.Close();
		}
		public static void WriteRAW(CFantoma fan)
		{
			// Writes only the voxel bytes, with no header; FileMode.Create overwrites any existing
			// file.
			FileStream fsw = new FileStream(fan.Nome, FileMode.Create);
			BinaryWriter bw = new BinaryWriter(fsw);
			bw.Write(fan.Buf1D);
			bw.Flush();
			bw.Close();
			fsw.Close();
		}
		public static void WriteSGI(CFantoma fan)
		{
			FileStream fss = new FileStream(fan.Nome, FileMode.Create);//Cria o arquivo ou exclui o já existente
			BinaryWriter bws1 = new BinaryWriter(fss);
			// The header order (columns, rows, slices) matches the SGI readers.
			bws1.Write(fan.Colunas);
			bws1.Write(fan.Linhas);
			bws1.Write(fan.Fatias);
			bws1.Write(fan.Buf1D);
			bws1.Flush();
			bws1.Close();
			fss.Close();
		}
		public static void WriteRAWSGI(CFantoma fan)
		{
			// The last four characters of Nome are dropped as its extension; for example, "a.sgi"
			// produces "a.dat" and "a.sgi".
			string nomeBase = fan.Nome.Substring(0, fan.Nome.Length - 4);
			FileStream fsw = new FileStream(nomeBase + ".dat", FileMode.Create);
			BinaryWriter bw = new BinaryWriter(fsw);
			bw.Write(fan.Buf1D);
			FileStream fss = new FileStream(nomeBase + ".sgi", FileMode.Create);//Cria o arquivo ou exclui o já existente
			BinaryWriter bws1 = new BinaryWriter(fss);
			bws1.Write(fan.Colunas);
			bws1.Write(fan.Linhas);
			bws1.Write(fan.Fatias);
			bws1.Write(fan.Buf1D);

			bw.Flush();
			bw.Close();
			fsw.Close();
			bws1.Flush();
			bws1.Close();
			fss.Close();
		}
		#endregion
		#region " Métodos - Métodos Gerais"
		/// <summary>
		/// Returns 256 entries, with X as the label and Y as its count. Because entry sc has X =
		/// sc, each voxel lands at the entry indexed by its own value.
		/// </summary>
		public static Point[] ContaVoxels(CFantoma fan)
		{
			int sc;
			Point[] vetorOrgao = new Point[256];
			for (sc = 0; sc < vetorOrgao.Length; sc++)
				vetorOrgao[sc] = new Point(sc, 0);
			for (uint valS = 0; valS < fan.NVoxels; valS++)
				for (sc = 0; sc < vetorOrgao.Length; sc++)
					if (fan.Buf1D[valS] == vetorOrgao[sc].X)
					{
						vetorOrgao[sc].Y += 1;
						break;
					}
			return vetorOrgao;
		}
		/// <summary>
		/// Same histogram as above, restricted to the given slice.
		/// </summary>
		public static Point[] ContaVoxels(int fatiaParaContagem, CFantoma fan)
		{
			uint sc;
			Point[] vetorOrgao = new Point[256];
			for (sc = 0; sc < vetorOrgao.Length; sc++)
				vetorOrgao[sc] = new Point((int)sc, 0);
			for (sc = 0; sc < fan.Linhas; sc++)
				for (uint sj = 0; sj < fan.Colunas; sj++)
				{
					uint valS = fan.VoxelAtual((uint)fatiaParaContagem, sc, sj);
					for (int sz = 0; sz < vetorOrgao.Length; sz++)
						if (fan.Buf1D[valS] == vetorOrgao[sz].X)
						{
							vetorOrgao[sz].Y += 1;
							break;
						}
				}
			return vetorOrgao;
		}
		/// <summary>
		/// Passing true returns all 256 entries; passing false drops zero counts and keeps label
		/// order.
		/// </summary>
		public static Point[] ContaVoxels(bool bRetornarContagemNula, CFantoma fan)
		{
			Point[] vetorOrgao = ContaVoxels(fan);
			if (bRetornarContagemNula)
				return vetorOrgao;
			else
			{
				//Elimina os voxels zerados:
				System.Collections.Generic.List<int> iVecOrgao = new System.Collections.Generic.List<int>();
				for (int sc = 0; sc < vetorOrgao.Length; sc++)
					if (vetorOrgao[sc].Y != 0)
						iVecOrgao.Add(vetorOrgao[sc].Y);
				Point[] iVetorOrgao = new Point[iVecOrgao.Count];
				int sd = 0;
				for (int sc = 0; sc < vetorOrgao.Length; sc++)
					if (vetorOrgao[sc].Y != 0)
						iVetorOrgao[sd++] = vetorOrgao[sc];
				return iVetorOrgao;
			}
		}
		public static Point[] ContaVoxels(bool bRetornarContagemNula, int fatiaParaContagem, CFantoma fan)
		{
			Point[] vetorOrgao = ContaVoxels(fatiaParaContagem, fan);
			if (bRetornarContagemNula)
				return vetorOrgao;
			else
			{
				//Elimina os voxels zerados:
				System.Collections.Generic.List<int> iVecOrgao = new System.Collections.Generic.List<int>();
				for (int sc = 0; sc < vetorOrgao.Length; sc++)
					if (vetorOrgao[sc].Y != 0)
						iVecOrgao.Add(vetorOrgao[sc].Y);
				Point[] iVetorOrgao = new Point[iVecOrgao.Count];
				int sd = 0;
				for (int sc = 0; sc < vetorOrgao.Length; sc++)
					if (vetorOrgao[sc].Y != 0)
						iVetorOrgao[sd++] = vetorOrgao[sc];
				return iVetorOrgao;
			}
		}
		/// <summary>
		/// Returns the bounding box of idOrgao, with the location at the minimum (column,row,slice)
		/// and the size equal to max - min + 1 per axis. For example, hits at (2,3,1) and (5,3,4)
		/// give location (2,3,1) and size (4,1,4).
		/// </summary>
		public static paralelepipedo ParalelepipedoContemOrgao(int idOrgao, CFantoma fan)
		{
			paralelepipedo retVal = new paralelepipedo(new ptint3D(int.MaxValue, int.MaxValue, int.MaxValue), new sizeint3D(0, 0, 0));
			ptint3D maxPt = new ptint3D(0, 0, 0);
			int vali;
			uint valS;
			for (uint sk = 0; sk < fan.Fatias; sk++)
				for (uint sj = 0; sj < fan.Linhas; sj++)
					for (uint si = 0; si < fan.Colunas; si++)
					{
						valS = fan.VoxelAtual(sk, sj, si);
						vali = fan.Buf1D[valS];
						if (vali == idOrgao)
						{
							retVal.PTI3DLocalizacao = new ptint3D((int)Math.Min(retVal.PTI3DLocalizacao.X, si),
								(int)Math.Min(retVal.PTI3DLocalizacao.Y, sj),
								(int)Math.Min(retVal.PTI3DLocalizacao.Z, sk));
							maxPt.X = (int)Math.Max(maxPt.X, si);
							maxPt.Y = (int)Math.Max(maxPt.Y, sj);
							maxPt.Z = (int)Math.Max(maxPt.Z, sk);
						}
					}
			retVal.SIZE3D = new sizeint3D(maxPt.X - retVal.PTI3DLocalizacao.X + 1,
				maxPt.Y - retVal.PTI3DLocalizacao.Y + 1,
				maxPt.Z - retVal.PTI3DLocalizacao.Z + 1);
			return retVal;
		}
		/// <summary>
		/// Writes one slice from the bitmap through CGerais.Converte. The bitmap must be at least
		/// Colunas by Linhas, since GetPixel throws for coordinates outside it.
		/// </summary>
		public static void Adiciona(uint FatiaAtual, Bitmap bmpE, CFantoma fanS)
		{
			uint valS, sj, si;
			for (sj = 0; sj < fanS.Linhas; sj++)
				for (si = 0; si < fanS.Colunas; si++)
				{
					valS = fanS.VoxelAtual(FatiaAtual, sj, si);
					fanS.Buf1D[valS] = CGerais.Converte(bmpE.GetPixel((int)si, (int)sj));
				}
		}
		/// <summary>
		/// For example, with Linhas=3 and Colunas=4, voxel (slice 1, row 2, column 3) is 1*12 + 2*4
		/// + 3 = 23.
		/// </summary>
		public uint VoxelAtual(uint f, uint l, uint c)
		{
			return f * Linhas * Colunas + l * Colunas + c;
		}
		public uint VoxelAtual(int f, int l, int c)
		{
			// An int times a uint is promoted to long in C#, so the sum is computed in 64 bits and
			// then truncated by the cast.
			return (uint)(f * Linhas * Colunas + l * Colunas + c);
		}
		public uint FatiaAtual(uint nVoxelAtual)
		{
			// Inverse of VoxelAtual: 23 / (3*4) = slice 1.
			return nVoxelAtual / (Linhas * Colunas);
		}
		public uint LinhaAtual(uint nVoxelAtual)
		{
			// Continuing the example, (23 - 12) / 4 gives row 2.
			return (nVoxelAtual - (FatiaAtual(nVoxelAtual) * (Linhas * Colunas))) / Colunas;
		}
		public uint ColunaAtual(uint nVoxelAtual)
		{
			// Continuing the example, 23 - 12 - 2*4 gives column 3.
			return (nVoxelAtual - (FatiaAtual(nVoxelAtual) * (Linhas * Colunas))) - (LinhaAtual(nVoxelAtual) * Colunas);
		}
		/// <summary>
		/// Drops the buffer reference and zeroes the dimensions, so NVoxels becomes 0 afterwards.
		/// </summary>
		public void Dispose()
		{
			buf1D = null;
			nome = null;
			linhas = 0;
			colunas = 0;
			fatias = 0;
			size = new sizeint3D();
		}
		#endregion
		#region " GET/SET"
		public uint Linhas
		{
			get { return linhas; }
			set { linhas = value; }
		}
		public uint Colunas
		{
			get { return colunas; }
			set { colunas = value; }
		}
		public uint Fatias
		{
			get { return fatias; }
			set { fatias = value; }
		}
		public string Nome
		{
			get { return nome; }
			set { nome = value; }
		}
		public sizeint3D Size
		{
			get { return size; }
			set
			{
				size = value;
				fatias = size.Fatias;
				linhas = size.Linhas;
				colunas = size.Colunas;
			}
		}
		public byte[] Buf1D
		{
			get { return buf1D; }
			set { buf1D = value; }
		}
		public uint NVoxels
		{
			// Computed in uint arithmetic, so it wraps past uint.MaxValue; every allocation and
			// loop bound depends on it.
			get { return linhas * fatias * colunas; }
		}
		#endregion
	}
}
