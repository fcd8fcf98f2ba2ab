using System;

namespace QualaLor
{
	/// <summary>
	/// Ponto inteiro 3D (X coluna, Y linha, Z fatia); gêmeo de ptreal3D.
	/// </summary>
	public struct ptint3D
	{
		public ptint3D(int xval0,int yval0,int zval0)
		{
			x = xval0;
			y = yval0;
			z = zval0;
		}
		public ptint3D(ptreal3D ptr3d)
		{
			x = (int)ptr3d.X;
			y = (int)ptr3d.Y;
			z = (int)ptr3d.Z;
		}
		public ptint3D(CLinha linha,int nColunaX1,int nColunaY1,int nColunaZ1)
		{
			ptreal3D ptr3d = new ptreal3D(linha,nColunaX1,nColunaY1,nColunaZ1);
			x = (int)ptr3d.X;
			y = (int)ptr3d.Y;
			z = (int)ptr3d.Z;
		}
		//Propriedades
		public int X { get { return x; } set { x=value; } }
		public int Y { get { return y; } set { y=value; } }
		public int Z { get { return z; } set { z=value; } }
		private int x;
		private int y;
		private int z;
	}
}
