using System.Drawing;

namespace QualaLor
{
	/// <summary>
	/// Desenha o gráfico de um kitGraficos (CGerais.SalvaImagem).
	/// </summary>
	public delegate void fSalvaImagem(kitGraficos kit);
	/// <summary>
	/// Valor de uma regressão em x, dados os coeficientes (A,B) (CRegressaoLinear.fRLPT, fREPT, fRPPT).
	/// </summary>
	public delegate float fRPT(PointF ptrAB, float x);
}
