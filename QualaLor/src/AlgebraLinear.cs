using System;
using System.Windows.Forms;

namespace QualaLor {
    //A structure defines a type that can represent a variety of objects, from very "primitive" types like int to complex types like your DataSource and View classes
    //https://msdn.microsoft.com/en-us/library/ms173109.aspx
    //Rule of thumb: Use structures when your type is only logically a single value!!!

    /// <summary>
    /// Estrutura de Álgebra Linear.
    /// </summary>
    public struct AlgebraLinear
    {
        /// <summary>
        /// A matriz real é representada por um ARRAY DE DUAS DIMENSÕES (2D).
        /// </summary>
        private float[,] mtr;

        /// <summary>
        /// Construtor da estrutura.
        /// </summary>
        /// <param name="linhas">Dimensão do array (2D) de uma matriz real.</param>
        public AlgebraLinear(uint linhas, uint colunas)
        {
            this.mtr = new float[linhas,colunas];
        }
        public AlgebraLinear(int linhas, int colunas)
        {
            this.mtr = new float[linhas,colunas];
        }

        /// <summary>
        /// Construtor da estrutura.
        /// </summary>
        /// <param name="dimensaoQuadrada">Dimensão do array (2D) de uma matriz real QUADRADA.</param>
        public AlgebraLinear(int dimensaoQuadrada)
        {
            this.mtr = new float[dimensaoQuadrada,dimensaoQuadrada];
        }
        /// <summary>
        /// Construtor da estrutura.
        /// </summary>
        /// <param name="dimensaoQuadrada">Dimensão do array (2D) de uma matriz real QUADRADA.</param>
        public AlgebraLinear(uint dimensaoQuadrada)
        {
            this.mtr = new float[dimensaoQuadrada,dimensaoQuadrada];
        }
        public AlgebraLinear(float[,] mtE)
        {
            this.mtr=new float[mtE.GetLength(0),mtE.GetLength(1)];
            try {
                Array.Copy(mtE,this.MTR,this.MTR.Length);
            } catch(Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
        //---------------------------------------------------
        //Sintaxe: MSDN-"Using Operator Overloading (C# Programming Guide)- For binary operators, eTest must be the same type as the parameters".
        //---------------------------------------------------
        public static AlgebraLinear operator +(AlgebraLinear e,AlgebraLinear d) {
            if(e.MTR.GetLength(0)!=d.MTR.GetLength(0) || e.MTR.GetLength(1)!=d.MTR.GetLength(1)) throw new ArgumentException("As matrizes devem ter dimensões iguais!!!"); 
            AlgebraLinear s=new AlgebraLinear(e.MTR.GetLength(0),e.MTR.GetLength(1));
            for(int i=0; i<s.MTR.GetLength(0); i++) {
                for(int j=0; j<s.MTR.GetLength(1); j++)
                    s.MTR[i,j]=e.MTR[i,j]+d.MTR[i,j];
            }
            return s;
        }
        public static AlgebraLinear operator -(AlgebraLinear e,AlgebraLinear d) {
            if(e.MTR.GetLength(0)!=d.MTR.GetLength(0) || e.MTR.GetLength(1)!=d.MTR.GetLength(1)) throw new ArgumentException("As matrizes devem ter dimensões iguais!!!"); 
            AlgebraLinear s=new AlgebraLinear(e.MTR.GetLength(0),d.MTR.GetLength(1));
            for(int i=0; i<s.MTR.GetLength(0); i++) {
                for(int j=0; j<s.MTR.GetLength(1); j++)
                    s.MTR[i,j]=e.MTR[i,j]-d.MTR[i,j];
            }
            return s;
        }
        public static AlgebraLinear operator *(AlgebraLinear e,AlgebraLinear d) {
            if(e.MTR.GetLength(1)!=d.MTR.GetLength(0)) throw new ArgumentException("O nº de colunas da 1ª matriz deve ser igual ao de linhas da 2ª!!!"); 
            AlgebraLinear s=new AlgebraLinear(e.MTR.GetLength(0),d.MTR.GetLength(1));
            for(int i=0; i<s.MTR.GetLength(0); i++) {
                for(int c=0; c<s.MTR.GetLength(1); c++) {
                    for(int j=0; j<e.MTR.GetLength(1); j++)
                        s.MTR[i,c]+=e.MTR[i,j]*d.MTR[j,c];
                }
            }
            return s;
        }
        public static AlgebraLinear operator *(float ne,AlgebraLinear d) {
            AlgebraLinear s=new AlgebraLinear(d.MTR.GetLength(0),d.MTR.GetLength(1));
            for(int i=0; i<s.MTR.GetLength(0); i++) {
                for(int j=0; j<s.MTR.GetLength(1); j++)
                    s.MTR[i,j]=ne*d.MTR[i,j];
            }
            return s;
        }
        public static AlgebraLinear operator *(AlgebraLinear e,float nd) {
            AlgebraLinear s=new AlgebraLinear(e.MTR.GetLength(0),e.MTR.GetLength(1));
            for(int i=0; i<s.MTR.GetLength(0); i++) {
                for(int j=0; j<s.MTR.GetLength(1); j++)
                    s.MTR[i,j]=nd*e.MTR[i,j];
            }
            return s;
        }
        //---------------------------------------------------
        //GET & SET: Chamada pressionando duas vezes o TAB do teclado
        //---------------------------------------------------
        public float[,] MTR {
            get {
                return mtr;
            }
            set {
                mtr=value;
            }
        }
        //---------------------------------------------------
        /// <summary>
        /// Traço de uma qualquer matriz quadratica.
        /// </summary>
        /// <param name="mtE">Matriz fornecida da qual se quer obter o traço</param>
        /// <returns>Trço da matriz quadratica fornecida</returns>
        public static float Traco(AlgebraLinear mtE) {
            float s=mtE.MTR[0,0];
            try {
                if(mtE.MTR.GetLength(0)!=mtE.MTR.GetLength(1)) throw new ArgumentException("A matriz deve ser quadrada!!!");
                for(int i=1; i<mtE.MTR.GetLength(0); i++)
                    s+=mtE.MTR[i,i];
            } catch(ArgumentException e) {
                MessageBox.Show(e.Message);
            }
            return s;
        }
        //---------------------------------------------------
        /// <summary>
        /// Determinante de uma qualquer matriz quadratica.
        /// </summary>
        /// <param name="mtE">Matriz fornecida da qual se quer obter o determinante</param>
        /// <returns>Determinante da matriz quadratica fornecida</returns>
        public static float Determinante(AlgebraLinear mtE) {
            float mtu=0.0f;
            try {
                if(mtE.MTR.GetLength(0)!=mtE.MTR.GetLength(1)) throw new ArgumentException("A matriz deve ser quadrada!!!");
                mtE=new AlgebraLinear(mtE.MTR); //Trabalha sobre uma copia, preservando a matriz fornecida.
                int nl=mtE.MTR.GetLength(0);
                
                //Algoritimo de ESCALONAMENTO por PIVOTACAO.
                int np=0;
                for(int k=0; k<nl; ) { //Para cada um dos nl pivos, k.
                    if(mtE.MTR[k,k]!=0.0f) { //Caso 1: Se o pivo for nao nulo = Catalogar os ELEMENTOS NULOS da COLUNA do PIVO por LINHA.
                        for(int i=k+1; i<nl; i++) //Contador de elementos null da coluna do pivo, k.
                        {
                            if(mtE.MTR[i,k]!=0.0f) { //Catalogar os ELEMENTOS NULOS da COLUNA do PIVO por LINHA.
                                float fat=-mtE.MTR[i,k]/mtE.MTR[k,k];
                                for(int j=0; j<nl; j++) mtE.MTR[i,j]=mtE.MTR[i,j]+fat*mtE.MTR[k,j];
                            }
                        }
                        k++; //Proximo pivo.
                    } else { //Caso 2: Se o pivo for nulo = Pivotar a LINHAS para E NAO PARA ATRAS tover.
                        if(k<nl-1) { //Se ha uma troca de linhas para colocar pivo nao null na 1ª entrada da diagonal.
                            for(int i=k+1; i<nl; i++) { //Pivotar do elemento sob a diagonal (DAP) at? "nl-1" caso until the end.
                                if(mtE.MTR[k,k]==0.0f) {
                                    for(int j=0; j<nl; j++) {
                                        float aux=mtE.MTR[k,j];
                                        mtE.MTR[k,j]=mtE.MTR[i,j];
                                        mtE.MTR[i,j]=aux;
                                    }
                                    np++;
                                } else
                                    break; //PIVOTACAO CONCLUIDA, pois PIVO não mais nulo.
                            }
                            if(mtE.MTR[k,k]==0.0f) break; //TODAS as linhas pivotadas e pivo ainda nulo, break: A Matriz E', converteu-se em uma Triangular NÃO NULA, pois (OBRIGATÓRIOS), todos Pivos Nulos!.
                        } else
                            break; //STANDARD-break, pois Pivô Nulo já cobriu este caso.
                    }
                }
                mtu=(float)Math.Pow(-1,np); //Sinal: +1 para nº par de trocas, -1 para nº impar.
                for(int i=0; i<nl; i++) mtu*=mtE.MTR[i,i]; //O prod de todos os DAPs vale=0 ou +-x.
            } catch(ArgumentException e) {
                MessageBox.Show(e.Message);
            }
            return mtu;
        }
        ///<summary>
        /// Inversa de uma qualquer matriz quadratica.
        /// </summary>
        /// <param name="mtE">Matriz fornecida da qual se quer obter a inversa</param>
        /// <returns>Inversa da matriz quadratica fornecida</returns>
        public static AlgebraLinear Inversa(AlgebraLinear mtE) {
            AlgebraLinear mtu=default(AlgebraLinear); 
            try {
                float det=Determinante(mtE);
                if(det==0) throw new ArgumentException("Como det = 0, a matriz não admite inversa!!!");
                int nl=mtE.MTR.GetLength(0); 
                AlgebraLinear mtC=new AlgebraLinear(nl,nl); //Matriz cofactor ou Matriz dos cofactores.
                AlgebraLinear mtS=new AlgebraLinear(nl-1,nl-1); //Matriz simxliar obtida por supressao da linha e coluna da entrada.
                for(int p=0; p<nl; p++) { //Percorre as entradas da matriz.
                    for(int c=0; c<nl; c++) {
                        int pS;
                        int cS=pS=0;
                        for(int i=0; i<nl; i++) { //Compoe a matriz SIMILAR.
                            for(int j=0; j<nl; j++)
                                if(i!=p && j!=c) {
                                    mtS.MTR[pS,cS]=mtE.MTR[i,j];
                                    if(cS<nl-2) cS++; else { cS=0; pS++; }
                                }
                        }
                        float det2=Determinante(mtS);
                        float cij=(float)(Math.Pow(-1,p+c)*det2);
                        mtC.MTR[c,p]=cij; //Matriz ADJUNTA, ou TRANSPOSTA.
                    }
                }
                mtu=new AlgebraLinear(nl,nl);
                for(int p=0; p<nl; p++) {
                    for(int c=0; c<nl; c++)
                        mtu.MTR[p,c]=(1.0f/det)*mtC.MTR[p,c]; //Matriz ADJUNTA, ou INVERSA, ou TRANSPOSTA-INVERSA.
                }
            } catch(ArgumentException e) {
                MessageBox.Show(e.Message+". \n"+"Portanto, não existe Inv(A)!!!");
            }
            return mtu;
        }
        //---------------------------------------------------
        /// <summary>
        /// Potencia da base da uma matriz elevado a um expoente natural.
        /// </summary>
        /// <param name="mtBase">Base da Potencia</param>
        /// <param name="expoente">Expoente da Potencia</param>
        /// <returns></returns>
        public static AlgebraLinear Potencia(AlgebraLinear mtBase,uint expoente) {
            AlgebraLinear mtP=default(AlgebraLinear);
            try {
                if(mtBase.MTR.GetLength(0)!=mtBase.MTR.GetLength(1)) throw new ArgumentException("A matriz base deve ser quadrada!!!");
                mtP=Identidade(mtBase.MTR.GetLength(0));
                for(uint i=0; i<expoente; i++) mtP=mtP*mtBase; //A0=I,A1,A2,...,A(expoente)
            } catch(ArgumentException e) {
                MessageBox.Show(e.Message);
            }
            return mtP;
        }
        //---------------------------------------------------
        /// <summary>
        /// Matriz IDENTIDADE quadrada.
        /// </summary>
        /// <param name="dimensaoQuadrada">Recebe a dimensão da matriz IDENTIDADE a ser gerada.</param>
        /// <returns>Matriz IDENTIDADE da dimensão fornecida.</returns>
        public static AlgebraLinear Identidade(int dimensaoQuadrada)
        {
            AlgebraLinear mtu=default(AlgebraLinear);
            try {
                mtu=new AlgebraLinear(dimensaoQuadrada);
                for(int i=0; i<mtu.MTR.GetLength(0); i++)
                    mtu.MTR[i,i]=1.0f;
            } catch(ArgumentException e) {
                MessageBox.Show(e.Message);
            }
            return mtu;
        }
        public static AlgebraLinear Identidade(uint dimensaoQuadrada) {
            AlgebraLinear mtu=default(AlgebraLinear);
            try {
                mtu=new AlgebraLinear(dimensaoQuadrada);
                for(int i=0; i<mtu.MTR.GetLength(0); i++)
                    mtu.MTR[i,i]=1.0f;
            } catch(ArgumentException e) {
                MessageBox.Show(e.Message);
            }
            return mtu;
        }
        public static float[,] SistemasLineares(float[,] mtCoeficientes,float[,] vtTermosIndependentes) {
            AlgebraLinear mt=new AlgebraLinear(mtCoeficientes);
            AlgebraLinear vt=new AlgebraLinear(vtTermosIndependentes);
            AlgebraLinear inv=Inversa(mt);
            return inv.MTR==null ? null : (inv*vt).MTR;
        }
        //---------------------------------------------------
    }
}
