/*
 * Holds chart and PDF settings as a value type: series colours, widths, types and names, the
 * iTextSharp fonts, grid-line options, titles, axis steps and the point data to plot. The four
 * constructors differ only in where the points come from: none, a PointF array or a vtptreal2D for
 * one series, or an mtptreal2D matrix for several. Every other field gets the same default in each
 * constructor. All fields are public and writable, so any default can be changed after
 * construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace QualaLor
{
	/// <summary>
	/// Summary description for testeKitChart.
	/// </summary>
	public struct kitCharts
	{
		/// <summary>
		/// C# requires a struct constructor to assign every field, which is why each constructor
		/// repeats the full list; the default value new kitCharts() runs none of them and leaves
		/// every array, font and string null.
		/// </summary>
		public kitCharts(bool bSemGrafico)
		//esse construtor inicializa as variaveis
		{
			// Index 0 of vtCoresSeries, vtiLarguraSeries, vtTiposSerie and strsNomesSeries
			// describes one series and index 1 another: black, width 5, Point, Serie1 against red,
			// width 2, Line, Serie2.
			vtCoresSeries = new Color[2] {Color.Black,Color.Red};
			// Times Roman 11 for text, Symbol 11, the font with Greek letters and math signs, and
			// Times Roman 6 for sub- and superscripts; all are black and normal weight.
			fonte = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN,
				11,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			fonteSymbol = new iTextSharp.text.Font(iTextSharp.text.Font.SYMBOL,
				11,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			fonteSubSobrescrito = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN,
				6,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			bLinhasSecundarias = true;
			vtiLarguraSeries = new int[]{5,2};
			corLinhasSecundarias = Color.FromArgb(128,128,128);
			ptNCasasDecimais = new System.Drawing.Point(0,0);
			// This constructor takes no point data, so both point fields are null afterwards.
			vtptrSerie1 = null;
			mtptrSeries1 = null;
			ptrInicial = new System.Drawing.PointF(0,0);
			vtTiposSerie = new SeriesChartType[]{SeriesChartType.Point,SeriesChartType.Line};
			sizerIncrementos = new SizeF(1,1);
			sizerIncrementosSecundarios = new SizeF(1,1);
			strTipo = "";
			strTitulo = "";
			strTituloX = "";
			strTituloY = "";

			strsNomesSeries = new string[2]{"Serie1","Serie2"};
			strsTitles = new string[1]{"Titulo"};
			strsChartAreas = new string[1]{"AreaGrafico"};
		}
		public kitCharts(System.Drawing.PointF[] vtptrE1)
		{
			vtCoresSeries = new Color[2] {Color.Black,Color.Red};
			fonte = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN,
				11,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			fonteSymbol = new iTextSharp.text.Font(iTextSharp.text.Font.SYMBOL,
				11,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			fonteSubSobrescrito = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN,
				6,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			bLinhasSecundarias = true;
			vtiLarguraSeries = new int[]{5,2};
			corLinhasSecundarias = Color.FromArgb(128,128,128);
			ptNCasasDecimais = new System.Drawing.Point(0,0);
			// The series is taken from the array through Extensoes.CopiaArray over its full range,
			// index 0 to Length; a null array throws NullReferenceException at vtptrE1.Length.
			vtptrSerie1 = Extensoes.CopiaArray(vtptrE1,0,vtptrE1.Length);
			mtptrSeries1 = null;
			ptrInicial = new System.Drawing.PointF(0,0);
			vtTiposSerie = new SeriesChartType[]{SeriesChartType.Point,SeriesChartType.Line};
			sizerIncrementos = new SizeF(1,1);
			sizerIncrementosSecundarios = new SizeF(1,1);
			strTipo = "";
			strTitulo = "";
			strTituloX = "";
			strTituloY = "";

			strsNomesSeries = new string[2]{"Serie1","Serie2"};
			strsTitles = new string[1]{"Titulo"};
			strsChartAreas = new string[1]{"AreaGrafico"};
		}
		public kitCharts(vtptreal2D vtptrE1)
		{
			vtCoresSeries = new Color[2] {Color.Black,Color.Red};
			fonte = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN,
				11,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			fonteSymbol = new iTextSharp.text.Font(iTextSharp.text.Font.SYMBOL,
				11,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			fonteSubSobrescrito = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN,
				6,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			bLinhasSecundarias = true;
			vtiLarguraSeries = new int[]{5,2};
			corLinhasSecundarias = Color.FromArgb(128,128,128);
			ptNCasasDecimais = new System.Drawing.Point(0,0);
			vtptrSerie1 = Extensoes.CopiaArray(vtptrE1.VTPTR2D,0,vtptrE1.VTPTR2D.Length);
			mtptrSeries1 = null;
			ptrInicial = new System.Drawing.PointF(0,0);
			vtTiposSerie = new SeriesChartType[]{SeriesChartType.Point,SeriesChartType.Line};
			sizerIncrementos = new SizeF(1,1);
			sizerIncrementosSecundarios = new SizeF(1,1);
			strTipo = "";
			strTitulo = "";
			strTituloX = "";
			strTituloY = "";

			strsNomesSeries = new string[2]{"Serie1","Serie2"};
			strsTitles = new string[1]{"Titulo"};
			strsChartAreas = new string[1]{"AreaGrafico"};
		}
		public kitCharts(mtptreal2D mtptr2dE)
		{
			vtCoresSeries = new Color[2] {Color.Black,Color.Red};
			fonte = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN,
				11,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			fonteSymbol = new iTextSharp.text.Font(iTextSharp.text.Font.SYMBOL,
				11,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			fonteSubSobrescrito = new iTextSharp.text.Font(iTextSharp.text.Font.TIMES_ROMAN,
				6,
				iTextSharp.text.Font.NORMAL,
				BaseColor.Black);
			bLinhasSecundarias = true;
			vtiLarguraSeries = new int[]{5,2};
			corLinhasSecundarias = Color.FromArgb(128,128,128);
			ptNCasasDecimais = new System.Drawing.Point(0,0);
			vtptrSerie1 = null;
			ptrInicial = new System.Drawing.PointF(0,0);
			vtTiposSerie = new SeriesChartType[]{SeriesChartType.Point,SeriesChartType.Line};
			// The matrix is allocated with the source's two dimensions, then Array.Copy fills it
			// in row-major order; with a 3 by 4 source, Length is 12 and all 12 points land in the
			// same positions. PointF is a value type, so later changes to the source matrix do not
			// reach this one.
			mtptrSeries1 = new PointF[mtptr2dE.MTPTR2D.GetLength(0),mtptr2dE.MTPTR2D.GetLength(1)];
			Array.Copy(mtptr2dE.MTPTR2D,mtptrSeries1,mtptr2dE.MTPTR2D.Length);
			sizerIncrementos = new SizeF(1,1);
			sizerIncrementosSecundarios = new SizeF(1,1);
			strTipo = "";
			strTitulo = "";
			strTituloX = "";
			strTituloY = "";

			strsNomesSeries = new string[2]{"Serie1","Serie2"};
			strsTitles = new string[1]{"Titulo"};
			strsChartAreas = new string[1]{"AreaGrafico"};
		}

		//Propriedades	
		public bool bLinhasSecundarias;
		/// <summary>
		/// Copying the struct copies the array and font references, so two copies share the same
		/// arrays and a change to an element in one shows in the other.
		/// </summary>
		public Color[] vtCoresSeries;
		public string[] strsNomesSeries;
		public string[] strsTitles;
		public string[] strsChartAreas;
		public iTextSharp.text.Font fonte;
		public iTextSharp.text.Font fonteSymbol;
		public iTextSharp.text.Font fonteSubSobrescrito;	
		public Color corLinhasSecundarias;
		public int[] vtiLarguraSeries;
		public System.Drawing.Point ptNCasasDecimais;
		public PointF[] vtptrSerie1;
		/// <summary>
		/// Only the mtptreal2D constructor fills mtptrSeries1, and only the PointF[] and vtptreal2D
		/// constructors fill vtptrSerie1.
		/// </summary>
		public PointF[,] mtptrSeries1;
		public PointF ptrInicial;
		public SeriesChartType[] vtTiposSerie;
		public SizeF sizerIncrementos;
		public SizeF sizerIncrementosSecundarios;
		public string strTipo;
		public string strTitulo;
		public string strTituloX;
		public string strTituloY;
	}
}
