/*
 * A three-coordinate float point, built from numbers, from three strings, from fixed-width fields
 * of one string, or from cells of a CLinha row, with component-wise addition. Text goes through
 * Convert.ToSingle, so it is parsed with the current culture and bad text throws FormatException.
 */
using System;
using System.Windows.Forms;

namespace QualaLor
{
	/// <summary>
	/// Summary description for PTREAL3D.
	/// </summary>
	public struct ptreal3D
	{
		public ptreal3D(float xval0,float yval0,float zval0)
		{
			x = xval0;
			y = yval0;
			z = zval0;
		}
		public ptreal3D(string strx0,string stry0,string strz0)
		{
			x = Convert.ToSingle(strx0);
			y = Convert.ToSingle(stry0);
			z = Convert.ToSingle(strz0);
		}
		public ptreal3D(string str,ptint3D localizacao3d,sizeint3D size3d)
		{
			// Each coordinate is a Substring starting at localizacao3d with length from size3d; a
			// field that runs past the string's end throws ArgumentOutOfRangeException.
			x = Convert.ToSingle(str.Substring(localizacao3d.X,(int)size3d.Colunas));
			y = Convert.ToSingle(str.Substring(localizacao3d.Y,(int)size3d.Linhas));
			z = Convert.ToSingle(str.Substring(localizacao3d.Z,(int)size3d.Fatias));
		}
		public ptreal3D(CLinha linha3)
		{
			x = Convert.ToSingle(linha3.Nome(1));
			y = Convert.ToSingle(linha3.Nome(2));
			z = Convert.ToSingle(linha3.Nome(3));
		}
		public ptreal3D(CLinha linha,int nColunaX1,int nColunaY1,int nColunaZ1)
		{
			// Zeroing the fields first lets the loop call the X, Y, Z setters; columns are 1-based
			// and any not found in the row stays 0.
			x = y = z = 0F;
			for(int i=1;i<=linha.Contagem;i++)
			{
				if(i==nColunaX1)X = Convert.ToSingle(linha.STRS[i-1]);
				if(i==nColunaY1)Y = Convert.ToSingle(linha.STRS[i-1]);
				if(i==nColunaZ1)Z = Convert.ToSingle(linha.STRS[i-1]);
			}
		}
		public static ptreal3D operator+(ptreal3D e,ptreal3D d)
		{
			return new ptreal3D(e.X+d.X,e.Y+d.Y,e.Z+d.Z);
		}
		/// <summary>
		/// A plain static method, not an operator C# calls on =; the ref parameter makes it write
		/// into the caller's variable.
		/// </summary>
		public static void op_Assign(ref ptreal3D e,ptreal3D d)
		{
			e.X = d.X;
			e.Y = d.Y;
			e.Z = d.Z;
		}
		//Propriedades
		public float X
		{
			get
			{
				return x;
			}
			set
			{
			x=value;
			}
		}
		public float Y
		{
			get
			{
				return y;
			}
			set
			{
				y=value;
			}
		}
		public float Z
		{
			get
			{
				return z;
			}
			set
			{
				z=value;
			}
		}
		private float x;
		private float y;
		private float z;
	}
}
