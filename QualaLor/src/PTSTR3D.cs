/*
 * The string counterpart of ptreal3D: three text coordinates taken as given, cut from fixed-width
 * fields of one string, formatted from a ptreal3D, or read from CLinha cells.
 */
using System.Windows.Forms;

namespace QualaLor
{
	/// <summary>
	/// Summary description for PTSTR3D.
	/// </summary>
	public struct ptstr3D
	{
		public ptstr3D(string strxval,string stryval,string strzval)
		{
			strX = strxval;
			strY = stryval;
			strZ = strzval;
		}
		public ptstr3D(string str,ptint3D localizacao3d,sizeint3D size3d)
		{
			strX = str.Substring(localizacao3d.X,(int)size3d.Colunas);
			strY = str.Substring(localizacao3d.Y,(int)size3d.Linhas);
			strZ = str.Substring(localizacao3d.Z,(int)size3d.Fatias);
		}
		public ptstr3D(ptreal3D ptr3d)
		{
			// ToString uses the current culture, so the decimal separator follows the machine's
			// settings.
			strX = ptr3d.X.ToString();
			strY = ptr3d.Y.ToString();
			strZ = ptr3d.Z.ToString();
		}
		public ptstr3D(CLinha linha3)
		{
			strX = linha3.Nome(1);
			strY = linha3.Nome(2);
			strZ = linha3.Nome(3);
		}
		public ptstr3D(CLinha linha,int nColunaX1,int nColunaY1,int nColunaZ1)
		{
			// Column numbers not found in the row leave their coordinate empty; columns are
			// 1-based, so column 1 is STRS[0].
			strX = strY = strZ = "";
			for(int i=1;i<=linha.Contagem;i++)
			{
				if(i==nColunaX1)strX = linha.STRS[i-1];
				if(i==nColunaY1)strY = linha.STRS[i-1];
				if(i==nColunaZ1)strZ = linha.STRS[i-1];
			}
		}
		/// <summary>
		/// Concatenates per coordinate: ("1","2","3") + ("4","5","6") gives ("14","25","36").
		/// </summary>
		public static ptstr3D operator+(ptstr3D e,ptstr3D d)
		{
			return new ptstr3D(e.STRX+d.STRX,e.STRY+d.STRY,e.STRZ+d.STRZ);
		}
		public static void op_Assign(ref ptstr3D e,ptstr3D d)
		{
			e.STRX = d.STRX;
			e.STRY = d.STRY;
			e.STRZ = d.STRZ;
		}
		//Propriedades
		public string STRX
		{
			get
			{
				return strX;
			}
			set
			{
				strX=value;
			}
		}
		public string STRY
		{
			get
			{
				return strY;
			}
			set
			{
				strY=value;
			}
		}
		public string STRZ
		{
			get
			{
				return strZ;
			}
			set
			{
				strZ=value;
			}
		}
		private string strX;
		private string strY;
		private string strZ;
	}
}
