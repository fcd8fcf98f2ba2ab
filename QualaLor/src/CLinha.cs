/*
 * Holds one line of text split into at most nine string columns. The constructors fill a fixed
 * nine-slot array, and Coluna1..Coluna9 read and write that array by position. Estilos builds the
 * single table style a DataGrid needs so that its columns map to those properties by name.
 */
using System;
using System.Windows.Forms;

namespace QualaLor
{
	/// <summary>
	/// Classe CLinha: uma linha de texto separada em colunas (STRS, base 0; Nome, base 1).
	/// As propriedades Coluna1..Coluna9 expõem as colunas a um DataGrid ligado a um ArrayList de CLinha.
	/// </summary>
	public class CLinha
	{
		private const int capacidade = 9;
		private string[] strs = new string[capacidade];
		private int contagem;

		public CLinha()
		{
			// Columns that are never filled start as empty strings rather than null, so a line
			// with fewer than nine tokens still shows blank cells.
			for(int i=0;i<capacidade;i++) strs[i] = "";
		}
		/// <summary>
		/// Splits on spaces and tabs and drops empty tokens, so runs of blanks never produce empty
		/// columns. A line with more than nine tokens reaches the length check below and throws.
		/// </summary>
		public CLinha(string strLinha) : this(strLinha.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)) { }
		public CLinha(params string[] strsColunas) : this()
		{
			if(strsColunas.Length > capacidade) throw new ArgumentException("Nº de colunas maior do que o valor suportado pela classe CLinha");
			Array.Copy(strsColunas,strs,strsColunas.Length);
			// Contagem records how many columns were supplied here. The Coluna setters and writes
			// through STRS do not change it.
			contagem = strsColunas.Length;
		}
		public string Nome(int nColuna1)
		{
			// Nome(1) returns strs[0]; an argument outside 1..9 indexes outside the array and
			// raises IndexOutOfRangeException.
			return strs[nColuna1-1];
		}
		public static void Estilos(DataGrid dataGrid,string[] titulos,int[] larguras)
		{
			// The new array holds the enum's default value, HorizontalAlignment.Left, so every
			// column is left-aligned.
			Estilos(dataGrid,titulos,larguras,new HorizontalAlignment[titulos.Length]);
		}
		public static void Estilos(DataGrid dataGrid,string[] titulos,int[] larguras,HorizontalAlignment[] alinhamentos)
		{
			DataGridTableStyle estilo = new DataGridTableStyle();
			// A DataGrid bound to an ArrayList looks up its table style by the name "ArrayList".
			estilo.MappingName = "ArrayList";
			for(int i=0;i<titulos.Length;i++)
			{
				DataGridTextBoxColumn coluna = new DataGridTextBoxColumn();
				// Column i maps to property Coluna(i+1), so titulos[0] heads Coluna1. larguras and
				// alinhamentos must be at least as long as titulos.
				coluna.MappingName = "Coluna" + (i+1);
				coluna.HeaderText = titulos[i];
				// Widths are percentages of the client width left after the row header. With
				// ClientSize.Width 421 and RowHeaderWidth 20, larguras[i] = 25 gives 25 * 400 /
				// 100 = 100 pixels. Multiplying before dividing keeps integer precision.
				coluna.Width = larguras[i] * (dataGrid.ClientSize.Width - dataGrid.RowHeaderWidth - 1) / 100;
				coluna.Alignment = alinhamentos[i];
				estilo.GridColumnStyles.Add(coluna);
			}
			// Existing styles are cleared so that the new one is the grid's only style.
			dataGrid.TableStyles.Clear();
			dataGrid.TableStyles.Add(estilo);
		}
		//Propriedades
		public string[] STRS { get { return strs; } }
		public int Contagem { get { return contagem; } }
		public int Capacidade { get { return capacidade; } }
		public string Coluna1 { get { return strs[0]; } set { strs[0]=value; } }
		public string Coluna2 { get { return strs[1]; } set { strs[1]=value; } }
		public string Coluna3 { get { return strs[2]; } set { strs[2]=value; } }
		public string Coluna4 { get { return strs[3]; } set { strs[3]=value; } }
		public string Coluna5 { get { return strs[4]; } set { strs[4]=value; } }
		public string Coluna6 { get { return strs[5]; } set { strs[5]=value; } }
		public string Coluna7 { get { return strs[6]; } set { strs[6]=value; } }
		public string Coluna8 { get { return strs[7]; } set { strs[7]=value; } }
		public string Coluna9 { get { return strs[8]; } set { strs[8]=value; } }
	}
}
