/*
 * Pairs a three-dimensional size with a name. Its constructors take the extents as uint, as int or
 * as a ready sizeint3D, and all but the first leave the name as an empty string.
 */
namespace QualaLor
{
    public struct STRUCTHEADER
    {

        sizeint3D size;

        string nome;

        public STRUCTHEADER(string NomeEntrada, uint coluna, uint linha, uint fatia)
        {
            size = new sizeint3D(coluna, linha, fatia);
            nome = NomeEntrada;
        }

        public STRUCTHEADER(uint coluna, uint linha, uint fatia)
        {

            size = new sizeint3D(coluna, linha, fatia);
            nome = "";
        }

        public STRUCTHEADER(int coluna, int linha, int fatia)
        {

            size = new sizeint3D(coluna, linha, fatia);
            nome = "";
        }

        public STRUCTHEADER(sizeint3D sizei3d)
        {
            size = sizei3d;
            nome = "";
        }

        /// <summary>
        /// A default-constructed header has a null name, because only the explicit constructors
        /// assign one.
        /// </summary>
        public sizeint3D Size { get { return this.size; }set { this.size = value; } }
        public string Nome { get { return this.nome; } set { this.nome = value; } }

        
    }// struct
}// namespace
