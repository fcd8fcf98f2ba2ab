namespace QualaLor
{
	/// <summary>
	/// Descrição resumida de OrdenarNumeros.
	/// </summary>
	public class OrdenarNumeros
	{              
		public void ordenar(float[] array)
		{
			numeros = array;
			numElemens = array.Length;
			reordenar( 0, numElemens-1);
			insereOrdenado(0, numElemens-1);
		}
 
		private void reordenar( int esq, int dir )
		{
			int size = dir - esq + 1;
 
			if ( size < 10 ) // Se for menor que 10, insere eles no vetor
				insereOrdenado( esq, dir );
			else 
			{
				float pivo = media( esq, dir );
				int posPart = particiona( esq, dir, pivo );
				reordenar( esq, posPart-1 );
				reordenar( posPart+1, dir );
			}
		}

		private float media( int esq, int dir )
		{ 
			// Decide qual será o pivo e ordena os números nas extremidades.
			int centro = ( esq + dir ) / 2;
 
			if ( numeros[esq] > numeros[centro] )
				troca( esq, centro );
 
			if ( numeros[esq] > numeros[dir] )
				troca( esq, dir );
 
			if ( numeros[centro] > numeros[dir] )
				troca( centro, dir );
 
			troca( centro, dir-1 );
			return numeros[dir-1];
		}
 
		private int particiona( int esq, int dir, float pivo )
		{
			int i = esq, j = dir-1;
 
			do {
				while ( numeros[++i] < pivo ); // achar número maior que o pivo
					while ( j>0 && numeros[--j] > pivo ); // achar número menor que o pivo
						if ( i < j ) troca( i, j );
			} while ( i < j );
 
			troca( i, dir-1 ); // restaurar pivo
			return i;  
		}
 
		private void troca( int dex1, int dex2 )
		{ 
			// troca os números nas posição dex1 e dex2.
			float temp = numeros[dex1];
			numeros[dex1] = numeros[dex2];
			numeros[dex2] = temp;
		}
 
		private void insereOrdenado( int esq, int dir )
		{
			for (int i = esq+1; i <= dir; i++ ) 
			{
				double sele = numeros[i];
				int j = i;
				while ( j > esq && numeros[j-1] >= sele ) 
				{
					numeros[j] = numeros[j-1];
					j--;
				}
				numeros[j] = (float)sele;
			}
		}
 
		private float[] numeros;
		private int numElemens = 0;
	}
}
