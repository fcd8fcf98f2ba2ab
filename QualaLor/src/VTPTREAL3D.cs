/*
 * Wraps an array of ptreal3D points, filled by size, by copy, by resampling another vector, or
 * from an ArrayList of CLinha rows, with element-wise addition. Three constructors catch
 * exceptions and show them in a MessageBox, leaving the array partly filled.
 */
using System;
using System.Windows.Forms;

namespace QualaLor
{
	/// <summary>
	/// Summary description for VTPTREAL3D.
	/// </summary>
	public struct vtptreal3D
	{
		public vtptreal3D(int linhas)
		{
			vtptr3d = new ptreal3D[linhas];
		}
		public vtptreal3D(ptreal3D[] vtptr3dE)
		{
			vtptr3d = new ptreal3D[vtptr3dE.Length];
			try
			{
				Array.Copy(vtptr3dE,vtptr3d,vtptr3dE.Length);
			}
			catch(System.Exception e1)
			{
				MessageBox.Show(e1.Message);
			}
		}
		public vtptreal3D(vtptreal3D vtptrE,int linhas)
		{
			vtptr3d = new ptreal3D[linhas];
			try
			{
				// fator is source length over target length, and element i takes source index
				// (int)(fator*i); 10 points into 4 gives fator 2.5 and indices 0, 2, 5, 7.
				float fator = (float)vtptrE.VTPTR3D.Length/(float)linhas;
				for(int i=0;i<vtptr3d.Length;i++)
					vtptr3d[i] = vtptrE.VTPTR3D[(int)(fator*i)];
			}
			catch(System.Exception e1)
			{
				MessageBox.Show(e1.Message);
			}
		}
		public vtptreal3D(System.Collections.ArrayList lista3)
		{
			vtptr3d = new ptreal3D[lista3.Count];
			try
			{
				for(int i=0;i<vtptr3d.Length;i++)
					vtptr3d[i] = new ptreal3D((CLinha)lista3[i]);
			}
			catch(System.Exception e1)
			{
				MessageBox.Show(e1.Message);
			}
		}
		public vtptreal3D(System.Collections.ArrayList lista,int nColunaX1,int nColunaY1,int nColunaZ1)
		{
			vtptr3d = new ptreal3D[lista.Count];
			// There is no try here, so a bad cell or a non-CLinha item throws to the caller.
			for(int i=0;i<vtptr3d.Length;i++)
				vtptr3d[i] = new ptreal3D((CLinha)lista[i],nColunaX1,nColunaY1,nColunaZ1);
		}
		public static vtptreal3D operator+(vtptreal3D e,vtptreal3D d)
		{
			// The sum takes its length from e; d must have at least as many points or the indexing
			// throws.
			vtptreal3D soma = new vtptreal3D(e.VTPTR3D.Length);
			for(int i=0;i<e.VTPTR3D.Length;i++)
				soma.VTPTR3D[i] = e.VTPTR3D[i] + d.VTPTR3D[i];
			return soma;
		}
		public ptreal3D[] VTPTR3D
		{
			get
			{
				return vtptr3d;
			}
			set
			{
				vtptr3d = value;
			}
		}
		private ptreal3D[] vtptr3d;
	}
}
