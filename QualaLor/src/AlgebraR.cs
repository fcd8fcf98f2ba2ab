using System;

namespace QualaLor
{
	/// <summary>
	/// Vetor real (double) usado pelos ajustes de CRegressaoLinear.
	/// </summary>
	public class VectorR
	{
		private double[] vtr;
		public VectorR(int dimensao)
		{
			vtr = new double[dimensao];
		}
		public double this[int i] { get { return vtr[i]; } set { vtr[i]=value; } }
		public int Dimensao { get { return vtr.Length; } }
	}
	/// <summary>
	/// Matriz real (double) usada pelos ajustes de CRegressaoLinear.
	/// </summary>
	public class MatrixR
	{
		private double[,] mtr;
		public MatrixR(int linhas,int colunas)
		{
			mtr = new double[linhas,colunas];
		}
		public double this[int i,int j] { get { return mtr[i,j]; } set { mtr[i,j]=value; } }
	}
	/// <summary>
	/// Sistema linear A x = b.
	/// </summary>
	public class LinearSystem
	{
		/// <summary>
		/// Eliminação de Gauss-Jordan com pivotamento parcial; A e b não são alterados.
		/// </summary>
		public VectorR GaussJordan(MatrixR A,VectorR b)
		{
			int n = b.Dimensao;
			double[,] m = new double[n,n+1];
			for(int i=0;i<n;i++)
			{
				for(int j=0;j<n;j++) m[i,j] = A[i,j];
				m[i,n] = b[i];
			}
			for(int c=0;c<n;c++)
			{
				int p = c;
				for(int i=c+1;i<n;i++) if(Math.Abs(m[i,c]) > Math.Abs(m[p,c])) p = i;
				if(m[p,c] == 0) throw new ArgumentException("Matriz singular!!!");
				for(int j=0;j<=n;j++) { double t = m[c,j]; m[c,j] = m[p,j]; m[p,j] = t; }
				for(int i=0;i<n;i++)
				{
					if(i == c) continue;
					double f = m[i,c] / m[c,c];
					for(int j=c;j<=n;j++) m[i,j] -= f * m[c,j];
				}
			}
			VectorR x = new VectorR(n);
			for(int i=0;i<n;i++) x[i] = m[i,n] / m[i,i];
			return x;
		}
	}
}
