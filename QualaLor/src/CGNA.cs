using System;

namespace QualaLor
{
	/// <summary>
	/// Gerador de números aleatórios: uniforme, exponencial, normal e Rayleigh.
	/// Um parâmetro inválido devolve double.MinValue.
	/// </summary>
	public static class CGNA
	{
		private static Random gerador = new Random();

		/// <summary>
		/// Uniforme em [0,1).
		/// </summary>
		public static double ranu()
		{
			return gerador.NextDouble();
		}
		/// <summary>
		/// Exponencial de taxa a (média 1/a).
		/// </summary>
		public static double ranexp(double a)
		{
			if(a <= 0) return double.MinValue;
			return -Math.Log(1.0 - ranu()) / a;
		}
		/// <summary>
		/// Normal de média e desvio padrão dados (Box-Muller).
		/// </summary>
		public static double rann(float media, float sigma)
		{
			if(sigma < 0) return double.MinValue;
			return media + sigma * Math.Sqrt(-2.0 * Math.Log(1.0 - ranu())) * Math.Cos(2.0 * Math.PI * ranu());
		}
		/// <summary>
		/// Rayleigh a partir de a, de parâmetro b: média a + sqrt(PI b / 4), variância b (4 - PI) / 4.
		/// </summary>
		public static double ranrayleigh(double a, double b)
		{
			if(b < 0) return double.MinValue;
			return a + Math.Sqrt(-b * Math.Log(1.0 - ranu()));
		}
	}
	/// <summary>
	/// Extensões gerais.
	/// </summary>
	public static class Extensoes
	{
		/// <summary>
		/// Cópia de n elementos de origem a partir de inicio.
		/// </summary>
		public static T[] CopiaArray<T>(T[] origem, int inicio, int n)
		{
			T[] destino = new T[n];
			Array.Copy(origem, inicio, destino, 0, n);
			return destino;
		}
	}
}
