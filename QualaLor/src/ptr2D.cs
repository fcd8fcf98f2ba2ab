using System;
using System.Windows.Forms;
using System.Drawing;


using System.Windows;

namespace QualaLor {
    /// <summary>
    /// Estrutura de um ponto bidimensional.
    /// </summary>
    public struct ptstr2D {
        private string strx; //Deve valer do mesmo jeito mesmo? de tipo numeral.
        private string stry; //Deve valer do mesmo jeito mesmo? de tipo numeral.
        /// <summary>
        /// Construtor de um ponto bimensional em string.
        /// </summary>
        /// <param name="strxval">String de x bidimensional.</param>
        /// <param name="stryval">String de y bidimensional.</param>
        public ptstr2D(string strxval,string stryval) {
            strx=(strxval);
            stry=(stryval);
        }
        /// <summary>
        /// Construtor de um ponto bimensional em inteiros ambos convertidos em strings.
        /// </summary>
        /// <param name="x">Inteiro bidimensional.</param>
        /// <param name="y">Inteiro bidimensional.</param>
        public ptstr2D(int x,int y) {
            strx=(x.ToString());
            stry=(y.ToString());
        }
        /// <summary>
        /// Construtor de um ponto bimensional em decimais ambos convertidos em strings.
        /// </summary>
        /// <param name="x">Decimal bidimensional.</param>
        /// <param name="y">Decimal bidimensional.</param>
        public ptstr2D(decimal x,decimal y) {
            strx=(x.ToString());
            stry=(y.ToString());
        }
        /// <summary>
        /// Construtor de um ponto bimensional a partir de uma string, localização e dimensão.
        /// </summary>
        /// <param name="str">String de referência.</param>
        /// <param name="localizacao">Point de localização do ponto bidimensional dentro da string de referência.</param>
        /// <param name="size">Point de dimensão do ponto bidimensional dentro da string de referência.</param>
        public ptstr2D(string str,System.Drawing.Point localizacao,Size size) {
            strx=(str.Substring(localizacao.X,size.Width));
            stry=(str.Substring(localizacao.Y,size.Height));
        }
        /// <summary>
        /// Construtor de um ponto bimensional.
        /// </summary>
        /// <param name="ptr2d">PointF: Ponto bidimensional.</param>
        public ptstr2D(PointF ptr2d) {
            strx=(ptr2d.X.ToString());
            stry=(ptr2d.Y.ToString());
        }
        /// <summary>
        /// Construtor estrutura Ponto bidimensional em função de array Linhas (Vetor), gerar a imagem de forma natural, mas a imagem estar de cabeça para baixo.
        /// </summary>
        /// <param name="arraylist">Arraylist no formato Linhas.</param>
        public ptstr2D(CLinha linha2) {
            strx=(linha2.Nome(1));
            stry=(linha2.Nome(2));
        }
        /// <summary>
        /// Construtor estrutura Ponto bidimensional em função de Linhas (grafico vertical ou horizontal no caso, feito coluna por coluna do ARQUIVO) de arraylist (coordendas x,y) or PDF circulos objects.
        /// Feito com o intuito de atender ao grafico vertical e horizontal gerado por arquivos, também, no formato PDF ou JPG, etc.
        /// </summary>
        /// <param name="arraylist">Arraylist no formato Linhas.</param>
        public ptstr2D(CLinha linha,int nColunaX1,int nColunaY1) {
            strx=(""); //string x dos pontos de x em strings
            stry=(""); //string x dos pontos de y em strings
            for(int i=1; i<=linha.Contagem; i++) { //Not string char base 0.
                if(i==nColunaX1) strx=linha.STRS[i-1];
                if(i==nColunaY1) stry=linha.STRS[i-1];
            }
        }
        //---------------------------------------------------
        //CONCATENACOES
        //---------------------------------------------------
        public static ptstr2D operator +(ptstr2D e,ptstr2D d) {
            return new ptstr2D(e.STRX+d.STRX,e.STRY+d.STRY);
        }
        //---------------------------------------------------
        public static void op_Assign(ref ptstr2D e,ptstr2D d) {
            e.strx=d.strx;
            e.stry=d.stry;
        }
        //---------------------------------------------------
        //GET & SET: Chamada pressionando duas vezes o TAB do teclado
        //---------------------------------------------------
        public string STRX {
            get {
                return strx;
            }
            set {
                strx=value;
            }
        }
        public string STRY {
            get {
                return stry;
            }
            set {
                stry=value;
            }
        }
        //---------------------------------------------------
    }
    /// <summary>
    /// Estrutura de um vetor bidimensional cujas entradas são pontos reais em  2D.
    /// </summary>
    public struct vtptstr2D {
        private ptstr2D[] vtptstr2d;
        //---------------------------------------------------
        /// <summary>
        /// Construtor para um vetor bidimensional cujas entradas são pontos reais em  2D.
        /// </summary>
        /// <param name="linhas">Tamanho do vetor.</param>
        public vtptstr2D(int linhas)
        {
            vtptstr2d=new ptstr2D[linhas];
        }
        //---------------------------------------------------
        /// <summary>
        /// Construtor para um vetor bidimensional cujas entradas são pontos reais em  2D.
        /// </summary>
        /// <param name="vtptstr2dE">Vetor temporário.</param>
        public vtptstr2D(ptstr2D[] vtptstr2dE)
        {
            vtptstr2d=new ptstr2D[vtptstr2dE.Length];
            try {
                Array.Copy(vtptstr2dE,vtptstr2d,vtptstr2d.Length);
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //---------------------------------------------------
        /// <summary>
        /// Construtor do vetor bidimensional cujas entradas são pontos reais em 2D (vtptstr2d) a partir de outro vetor de pontos reais em 2D de dimensão nlinhas (vtptstr2dE).
        /// </summary>
        /// <param name="vtptstr2dE">Vetor bidimensional cujas entradas são pontos reais em  2D.</param>
        /// <param name="nlinhas">Dimensão do vetor.</param>
        public vtptstr2D(vtptstr2D vtptstr2dE,int nlinhas)
        {
            vtptstr2d=new ptstr2D[nlinhas];
            try {
                //Nota: Entradas communs OK, but: ORIGEM(-) DESTINO(+). DESTINO<--ORIGEM = v[DESTINO]<--[ORIGEM].
                Array.Copy(vtptstr2dE.VTPTSTR2D,0,vtptstr2d,0,Math.Min(vtptstr2d.Length,vtptstr2dE.VTPTSTR2D.Length)); //Array.Copy(origem,0,destino,0,this.XXX.Length); //Equiv a *this.XXX=origem;
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //---------------------------------------------------
        /// <summary>
        /// CONVERSOR DE STRING: Converte o conteúdo do vetor em uma única string.
        /// </summary>
        /// <returns>A string composta pelo conteúdo do vetor.</returns>
        public override string ToString() {
            if(VTPTSTR2D.Length==0) return "";
            string s=VTPTSTR2D[0].STRX+VTPTSTR2D[0].STRY;
            for(int i=1; i<VTPTSTR2D.Length; i++) {
                s+="\n"+VTPTSTR2D[i].STRX+VTPTSTR2D[i].STRY;
            }
            return s;
        }
        //---------------------------------------------------
        /// <summary>
        /// CONVERSOR DE TIPO: Converte vetor de pontos bidimensionais numéricos em vetor de pontos bidimensionais strings.
        /// </summary>
        /// <param name="vtptr">Vetor de pontos bidimensionais numericos.</param>
        /// <returns>Vetor de pontos bidimensionais strings.</returns>
        public static vtptstr2D Converte(PointF[] vtptr) {
            vtptstr2D s=new vtptstr2D(vtptr.Length);
            for(int i=0; i<vtptr.Length; i++)
                s.VTPTSTR2D[i]=new ptstr2D(vtptr[i].X.ToString(),vtptr[i].Y.ToString());
            return s;
        }
        //---------------------------------------------------
        //GET & SET: Chamada pressionando duas vezes o TAB do teclado
        //---------------------------------------------------
        public ptstr2D[] VTPTSTR2D { //"public float[] VT" to modif.
            get {
                return vtptstr2d;
            } //Code executed when a get accessor of a property is triggered is inside get. Simply returns the requested property.
            set {
                vtptstr2d=value;
            } //Code executed when a set accessor of a property is triggered. A variable value holds the value which is set: set { age=value;}
        }
        //---------------------------------------------------
    }
}
