using System;
using System.Drawing; 
using System.Windows;
using System.Windows.Forms;


namespace QualaLor {
    /// <summary>
    /// Estrutura de um vetor de cores.
    /// </summary>
    public struct vtCores {
        private Color[] vtc;
        /// <summary>
        /// Construtor da estrutura.
        /// </summary>
        /// <param name="linhas"></param>
        public vtCores(int linhas) { 
            vtc=new Color[linhas]; 
        }

        public vtCores(Color[] vtcE) {
            vtc=new Color[vtcE.Length];
            try {
                Array.Copy(vtcE,vtc,vtcE.Length);
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }

        //---------------------------------------------------
        //GET & SET: Chamada pressionando duas vezes o TAB do teclado
        //---------------------------------------------------
        public Color[] VTC {
            get {
                return vtc;
            }
            set {
                vtc=value;
            }
        }
        //---------------------------------------------------
    }
    /// <summary>
    /// Estrutura de um vetor bidimensional cujas entradas são pontos em  2D.
    /// </summary>
    public struct vtPoint {
        private Point[] vtpti2d;
        /// <summary>
        /// Construtor da estrutura.
        /// </summary>
        /// <param name="linhas"></param>
        public vtPoint(int linhas) {
            vtpti2d=new Point[linhas];
        }
        public vtPoint(System.Drawing.Point[] vtpti2dE) {
            this.vtpti2d=new Point[vtpti2dE.Length];
            try {
                Array.Copy(vtpti2dE,this.vtpti2d,vtpti2dE.Length);
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        public vtPoint(System.Collections.ArrayList lista,int nColunaX1,int nColunaY1) {
            vtpti2d=new Point[lista.Count];
            try {
                CLinha linha2;
                for(int i=0; i<this.VTPTI2D.Length; i++) {
                    linha2=(CLinha)lista[i];
                    this.VTPTI2D[i]=new Point(
                        System.Convert.ToInt32(linha2.STRS[nColunaX1-1]),
                        System.Convert.ToInt32(linha2.STRS[nColunaY1-1]) );
                }
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //--------
        public static void op_Assign(vtPoint e,vtPoint d) {
            if(e.vtpti2d.Length!=d.vtpti2d.Length) throw new ArgumentException("Os vetores devem ter a mesma dimensão!!!");
            Array.Copy(d.vtpti2d,e.vtpti2d,d.vtpti2d.Length);
        }
        //---------------------------------------------------
        //GET & SET: Chamada pressionando duas vezes o TAB do teclado
        //---------------------------------------------------
        public Point[] VTPTI2D {
            get {
                return vtpti2d;
            }
            set {
                vtpti2d=value;
            }
        }
        //---------------------------------------------------
    }
    /// <summary>
    /// Estrutura para dois vetores de pontos reais versão ARRAY BIDIMENSIONAL.
    /// DOIS VETORES DE MESMO TAMANHO COMO UMA MATRIZ.
    /// </summary> 
    public struct mtptreal2D {
        private PointF[,] mtptr2d;
        /// <summary>
        /// Construtor da estrutura.
        /// </summary>
        /// <param name="linhas"></param>
        /// <param name="colunas"></param>
        public mtptreal2D(int linhas,int colunas) {
            mtptr2d=new PointF[linhas,colunas];
        }
        /// <summary>
        /// Construtor da estrutura de uma matriz de vetores.
        /// </summary>
        /// <param name="mtptr2dE">Matriz bidimensional fornecida.</param>
        public mtptreal2D(PointF[,] mtptr2dE) {
            this.mtptr2d=new PointF[mtptr2dE.GetLength(0),mtptr2dE.GetLength(1)];
            try {
                Array.Copy(mtptr2dE,this.mtptr2d,mtptr2dE.Length);
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Construtor da estrutura bipontos. Ex.: Eixos.
        /// </summary>
        /// <param name="vtptr2d1">Vetor 1.</param>
        /// <param name="vtptr2d2">Vetor 2.</param>
        public mtptreal2D(PointF[] vtptr2d1,PointF[] vtptr2d2) { //Matriz fornecida.
            this.mtptr2d=new PointF[vtptr2d1.Length,2];
            try {
                if(vtptr2d1.Length!=vtptr2d2.Length) throw new Exception("Os vetores de pontos devem ter mesmo tamanho!!!");
                for(int i=0; i<mtptr2d.GetLength(0); i++) {
                    mtptr2d[i,0]=vtptr2d1[i]; //1-COLUNA
                    mtptr2d[i,1]=vtptr2d2[i]; //2-COLUNA
                }
            } catch(Exception e) {
                MessageBox.Show(e.Message);
                throw;
            }
        }
        //---------------------------------------------------
        //GET & SET: Chamada pressionando duas vezes o TAB do teclado
        //---------------------------------------------------
        public PointF[,] MTPTR2D {
            get {
                return mtptr2d;
            }
            set {
                mtptr2d=value;
            }
        }
        //---------------------------------------------------
    }
    /// <summary>
    /// Estrutura para VETOR real 2D versão ARRAY SIMPLES.
    /// </summary>
    public struct vtptreal2D {
        private PointF[] vtptr2d;
        //---------------------------------------------------
        /// <summary>
        /// Construtor da estrutura, VETOR, de pontos reais versão ARRAY SIMPLES.
        /// </summary>
        /// <param name="linhas">Dimensão do array real.</param>
        public vtptreal2D(int linhas)
        {
            vtptr2d=new PointF[linhas];
        }
        //---------------------------------------------------
        /// <summary>
        /// Construtor da estrutura, VETOR, de pontos reais versão ARRAY SIMPLES.
        /// </summary>
        /// <param name="vtptr2dE">Vetor real previamente criado e preenchido.</param> 
        public vtptreal2D(PointF[] vtptr2dE)
        {
            this.vtptr2d=new PointF[vtptr2dE.Length];
            try {
                Array.Copy(vtptr2dE,this.vtptr2d,vtptr2dE.Length);
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //---------------------------------------------------
        /// <summary>
        /// Construtor da estrutura, VETOR, de pontos reais versão ARRAY SIMPLES:
        /// Baseados nos dados de um ARRAYLIST de linhas, permite opções de leitura: PROJECAO VERTICAL naja caracterizar a imagem como um grafico de PDF.
        /// </summary>
        /// <param name="arraylist">Arraylist de classe CLinha, com os dados de uma imagem PDF ou de uma FIGURA, por exemplo.</param>
        public vtptreal2D(System.Collections.ArrayList lista2)
        {
            vtptr2d=new PointF[lista2.Count];
            try {
                CLinha linha2;
                for(int i=0; i<this.vtptr2d.Length; i++) {
                    linha2=(CLinha)lista2[i];
                    vtptr2d[i]=new PointF(
                                System.Convert.ToSingle(linha2.STRS[0]),
                                System.Convert.ToSingle(linha2.STRS[1])
                                );
                }
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Construtor da estrutura, VETOR, de pontos reais versão ARRAY SIMPLES:
        /// Baseados nos dados de um ARRAYLIST de linhas, permite opções de leitura:
        /// 1) PROJECAO VERTICAL naja caracterizar a imagem como um grafico de PDF.
        /// 2) PROJECAO HORIZONTAL para caracterizar uma imagem regular por coluna.
        /// </summary>
        /// <param name="lista">Arraylist de classe CLinha, com os dados de uma imagem PDF ou de uma FIGURA, por exemplo.</param>
        public vtptreal2D(System.Collections.ArrayList lista,int nColunaX1,int nColunaY1)
        {
            vtptr2d=new PointF[lista.Count];
            try {
                CLinha linha;
                for(int i=0; i<this.vtptr2d.Length; i++) {
                    linha=(CLinha)lista[i];
                    vtptr2d[i]=new PointF(
                                System.Convert.ToSingle(linha.STRS[nColunaX1-1]),
                                System.Convert.ToSingle(linha.STRS[nColunaY1-1])
                                );
                }
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //---------------------------------------------------
        /// <summary>
        /// Construtor da estrutura, VETOR, de pontos reais versão ARRAY SIMPLES:
        /// Baseados nos dados de um ARRAYLIST de linhas, permite opções de leitura: PROJECAO VERTICAL naja caracterizar a imagem como um grafico de PDF.
        /// </summary>
        /// <param name="arraylist">Arraylist de classe CLinha, com os dados de uma imagem PDF ou de uma FIGURA, por exemplo.</param>
        public vtptreal2D(vtptreal3D vtptr3d,int nColunaX1,int nColunaY1)
        {
            vtptr2d=new PointF[vtptr3d.VTPTR3D.Length];
            try {
                float numero1; float numero2;
                for(int i=0; i<vtptr2d.Length; i++) {
                    if(nColunaX1==1) numero1=vtptr3d.VTPTR3D[i].X;
                    else if(nColunaX1==2) numero1=vtptr3d.VTPTR3D[i].Y;
                    else if(nColunaX1==3) numero1=vtptr3d.VTPTR3D[i].Z; else throw new ArgumentException("A coluna X só pode ser 1, 2 ou 3!!!");
                    if(nColunaY1==1) numero2=vtptr3d.VTPTR3D[i].X;
                    else if(nColunaY1==2) numero2=vtptr3d.VTPTR3D[i].Y;
                    else if(nColunaY1==3) numero2=vtptr3d.VTPTR3D[i].Z; else throw new ArgumentException("A coluna Y só pode ser 1, 2 ou 3!!!");
                    vtptr2d[i]=new PointF(
                                numero1,
                                numero2
                                );
                }
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //---------------------------------------------------
        /// <summary>
        /// Construtor da estrutura, VETOR, de pontos reais versão ARRAY SIMPLES:
        /// Baseados nos dados de um vetor supressor de para permitir um upsampling.
        /// </summary>
        /// <param name="lista">Arraylist de classe CLinha, com os dados de uma imagem PDF ou de uma FIGURA, por exemplo.</param> 
        public vtptreal2D(vtptreal2D vtptr2dE,int linhas) {
            vtptr2d=new PointF[linhas];

            try {
                //--------
                float fator=vtptr2dE.vtptr2d.Length/(float)linhas; //Recorte em partes iguais do vetor original.
                //---
                for(int i=0; i<this.vtptr2d.Length; i++) //Loop de parada +-
                    VTPTR2D[i]=vtptr2dE.vtptr2d[(int)(fator*i)]; //Preenche as linhas vaias, saltando... Corta/Divide o vetor em nLIN partes iguais e coleta um pedaço de cada.
                //--------
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //---------------------------------------------------
        //EXTRAIR COLUNA DE MATRIZ: Projetar: COL1
        //---------------------------------------------------
        public vtptreal2D(mtptreal2D mtptr2dE,int coluna1) {
            vtptr2d=new PointF[mtptr2dE.MTPTR2D.GetLength(0)];

            try {
                for(int i=0; i<vtptr2d.Length; i++)
                    vtptr2d[i]=mtptr2dE.MTPTR2D[i,coluna1-1]; //Nota: 1-COL=1-0 index
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //---------------------------------------------------
        /// <summary>
        /// Construtor estrutura.
        /// </summary>
        /// <param name="vtptr2dE1">Vetor real 1.</param>
        /// <param name="vtptr2dE2">Vetor real 2.</param>
        public vtptreal2D(PointF[] vtptr2dE1,PointF[] vtptr2dE2) {//Concatenção: Eixos.
            vtptr2d=new PointF[vtptr2dE1.Length+vtptr2dE2.Length];

            try {
                for(int i=0; i<vtptr2d.Length; i++) {
                    if(i<vtptr2dE1.Length)
                        vtptr2d[i]=vtptr2dE1[i];
                    else
                        vtptr2d[i]=vtptr2dE2[i-vtptr2dE1.Length];
                }
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //---------------------------------------------------
        /// <summary>
        /// Construtor estrutura.
        /// </summary>
        /// <param name="vtptr2dE1">Vetor real 1.</param>
        /// <param name="vtptr2dE2">Vetor real 2.</param>
        public vtptreal2D(vtptreal2D vtptr2dE1,vtptreal2D vtptr2dE2) {
            vtptr2d=new PointF[vtptr2dE1.VTPTR2D.Length+vtptr2dE2.VTPTR2D.Length];

            try {
                for(int i=0; i<vtptr2d.Length; i++) {
                    if(i<vtptr2dE1.vtptr2d.Length)
                        vtptr2d[i]=vtptr2dE1.VTPTR2D[i];
                    else
                        vtptr2d[i]=vtptr2dE2.VTPTR2D[i-vtptr2dE1.vtptr2d.Length];
                }
            } catch(Exception e) {
                MessageBox.Show(e.Message);
            }
        }
        //---------------------------------------------------
        /// <summary>
        /// Construtor da estrutura.
        /// </summary>
        /// <param name="vtrx">Vetor x.</param>
        /// <param name="vtry">Vetor y.</param>
        public vtptreal2D(double[] vtrx,double[] vtry) {
            vtptr2d=new PointF[vtrx.Length];
            try {
                if(vtrx.Length==vtry.Length) {
                    for(int i=0; i<vtrx.Length; i++)
                        vtptr2d[i]=new PointF((float)vtrx[i],(float)vtry[i]);
                } else
                    throw new Exception("As dimensões do vetores devem ser iguais!!!");
            } catch(Exception e) {
                MessageBox.Show(e.Message);
                throw;
            }
        }
        //---------------------------------------------------
        //GET & SET: Chamada pressionando duas vezes o TAB do teclado
        //---------------------------------------------------
        public PointF[] VTPTR2D { //"public float[] VT" to modif.
            get {
                return vtptr2d;
            } //Code executed when a get accessor of a property is triggered is inside get. Simply returns the requested property.
            set {
                vtptr2d=value;
            } //Code executed when a set accessor of a property is triggered. A variable value holds the value which is set: set { age=value;}
        }
        //---------------------------------------------------
    }
}
