/*
 * Small value types for 3D extents and boxes: sizeint3D holds unsigned (Colunas, Linhas, Fatias)
 * and is built from uints, ints, a ptint3D or a CLinha. sizebyte3D narrows a ptint3D to bytes, and
 * sizereal3D parses the three texts of a sizestr3D. paralelepipedo pairs a ptint3D origin with a
 * sizeint3D size. A CLinha reaches sizeint3D through ptreal3D and then ptint3D, so its reals are
 * truncated on the way.
 */
using System;

namespace QualaLor
{
	/// <summary>
	/// Tamanho inteiro 3D na ordem (Colunas, Linhas, Fatias).
	/// </summary>
	public struct sizeint3D
	{
		public sizeint3D(uint cval,uint lval,uint fval)
		{
			colunas = cval;
			linhas = lval;
			fatias = fval;
		}
		/// <summary>
		/// Each int is cast to uint under the default unchecked arithmetic, so a negative count
		/// wraps, for example -1 becomes 4294967295.
		/// </summary>
		public sizeint3D(int cval,int lval,int fval) : this((uint)cval,(uint)lval,(uint)fval) { }
		/// <summary>
		/// The point's X, Y and Z become Colunas, Linhas and Fatias, matching ptint3D's column, row
		/// and slice order.
		/// </summary>
		public sizeint3D(ptint3D pti3d) : this(pti3d.X,pti3d.Y,pti3d.Z) { }
		public sizeint3D(CLinha linha,int nColunaC1,int nColunaL1,int nColunaF1) : this(new ptint3D(linha,nColunaC1,nColunaL1,nColunaF1)) { }
		//Propriedades
		public uint Colunas { get { return colunas; } set { colunas=value; } }
		public uint Linhas { get { return linhas; } set { linhas=value; } }
		public uint Fatias { get { return fatias; } set { fatias=value; } }
		private uint colunas;
		private uint linhas;
		private uint fatias;
	}
	/// <summary>
	/// Tamanho 3D em bytes.
	/// </summary>
	public struct sizebyte3D
	{
		public sizebyte3D(ptint3D pti3d)
		{
			// The byte casts keep only the low eight bits, so a coordinate of 300 becomes 44.
			Colunas = (byte)pti3d.X;
			Linhas = (byte)pti3d.Y;
			Fatias = (byte)pti3d.Z;
		}
		public byte Colunas, Linhas, Fatias;
	}
	/// <summary>
	/// Tamanho 3D real.
	/// </summary>
	public struct sizereal3D
	{
		public sizereal3D(sizestr3D sizestr3d)
		{
			// Convert.ToSingle parses with the current culture, so "2,5" reads as 2.5 under pt-BR.
			// A null text gives 0 and malformed text throws FormatException.
			Colunas = Convert.ToSingle(sizestr3d.Colunas);
			Linhas = Convert.ToSingle(sizestr3d.Linhas);
			Fatias = Convert.ToSingle(sizestr3d.Fatias);
		}
		public float Colunas, Linhas, Fatias;
	}
	/// <summary>
	/// Tamanho 3D em texto.
	/// </summary>
	public struct sizestr3D
	{
		public sizestr3D(string strColunas,string strLinhas,string strFatias)
		{
			Colunas = strColunas;
			Linhas = strLinhas;
			Fatias = strFatias;
		}
		public string Colunas, Linhas, Fatias;
	}
	/// <summary>
	/// Paralelepípedo: origem e tamanho de uma caixa de voxels.
	/// </summary>
	public struct paralelepipedo
	{
		public paralelepipedo(ptint3D pti3d,sizeint3D size3d)
		{
			pti3DLocalizacao = pti3d;
			size3D = size3d;
		}
		public paralelepipedo(int x,int y,int z,uint colunas,uint linhas,uint fatias) : this(new ptint3D(x,y,z),new sizeint3D(colunas,linhas,fatias)) { }
		//Propriedades
		public ptint3D PTI3DLocalizacao { get { return pti3DLocalizacao; } set { pti3DLocalizacao=value; } }
		public sizeint3D SIZE3D { get { return size3D; } set { size3D=value; } }
		private ptint3D pti3DLocalizacao;
		private sizeint3D size3D;
	}
}
