using System;
using System.Drawing;

namespace QualaLor
{
	/// <summary>
	/// Matriz real (float) 2D; os operadores + e * agem elemento a elemento.
	/// </summary>
	public struct mtreal
	{
		private float[,] mtr;
		public mtreal(int linhas,int colunas)
		{
			mtr = new float[linhas,colunas];
		}
		public mtreal(uint linhas,uint colunas)
		{
			mtr = new float[linhas,colunas];
		}
		/// <summary>
		/// Níveis de cinza da imagem, MTR[y,x].
		/// </summary>
		public mtreal(Bitmap bmp)
		{
			mtr = new float[bmp.Height,bmp.Width];
			for(int y=0;y<bmp.Height;y++)
				for(int x=0;x<bmp.Width;x++)
					mtr[y,x] = CGerais.Converte(bmp.GetPixel(x,y));
		}
		public static mtreal operator+(mtreal e,mtreal d)
		{
			return Opera(e,d,(a,b)=>a+b);
		}
		public static mtreal operator*(mtreal e,mtreal d)
		{
			return Opera(e,d,(a,b)=>a*b);
		}
		private static mtreal Opera(mtreal e,mtreal d,Func<float,float,float> operacao)
		{
			if(e.mtr.GetLength(0)!=d.mtr.GetLength(0) || e.mtr.GetLength(1)!=d.mtr.GetLength(1))
				throw new ArgumentException("As matrizes devem ter as mesmas dimensões!!!");
			mtreal r = new mtreal(e.mtr.GetLength(0),e.mtr.GetLength(1));
			for(int i=0;i<r.mtr.GetLength(0);i++)
				for(int j=0;j<r.mtr.GetLength(1);j++)
					r.mtr[i,j] = operacao(e.mtr[i,j],d.mtr[i,j]);
			return r;
		}
		public float[,] MTR { get { return mtr; } set { mtr=value; } }
	}
	/// <summary>
	/// Matriz real (float) 3D.
	/// </summary>
	public struct mtreal3D
	{
		private float[,,] mtr3D;
		public float[,,] MTR3D { get { return mtr3D; } set { mtr3D=value; } }
	}
	/// <summary>
	/// Vetor real (float).
	/// </summary>
	public struct vtreal
	{
		private float[] vtr;
		public float[] VTR { get { return vtr; } set { vtr=value; } }
	}
}
