/*
 * Shows one bitmap in a scrollable window and lets the user drag a dashed red rectangle over it.
 * The picture comes from a file or from a copy of a passed bitmap. When the static
 * bIniciaComBitmap is set, it comes instead from a copy of the static bmpStatic, which every
 * instance shares. AbreArquivos makes that choice and then turns drawing on. MouseDown anchors a
 * corner, MouseMove tracks the live rectangle retAtual, and MouseUp fixes the final one in
 * retCorte. Paint draws the image and then whichever rectangles are flagged.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
namespace QualaLor
{
    public class VisualizarBMP : Form
    {
        /// <summary>
        /// Only the constructor taking bTabelaDeCores fills this table, and only that constructor
        /// can make bTabelaDeCores true, so AbreArquivos reads the table only after it was filled.
        /// </summary>
        vtCores vtTabelaCoresSistema;

        public System.Drawing.Bitmap bmp;
        /// <summary>
        /// Cleared on closing before bmp is disposed; Paint and MouseMove check it first.
        /// </summary>
        public bool bDesenhar;
        /// <summary>
        /// bRetangulo means a drag has begun, so retCorte is drawn; bRetanguloAtual means the
        /// button is still down, so retAtual is tracked and drawn.
        /// </summary>
        public bool bRetangulo;
        public bool bRetanguloAtual;
        public bool bTabelaDeCores;
        public Pen caneta;
        public Point ptiLocalizacao;
        public Rectangle retAtual;  // Retangulo Atual
        public Rectangle retCorte;  // Retangulo de Corte
        public Size sizeAtual;      // tamanho do  Rettangulo Atual
        public Size sizeDimensoes;  // tamanho do  Rettangulo de Corte
        public string legenda;
        public string strNomeArquivo;
        /// <summary>
        /// Static, so setting it makes every later AbreArquivos call, in any instance, copy
        /// bmpStatic and ignore the file name.
        /// </summary>
        public static bool bIniciaComBitmap;
        public static Bitmap bmpStatic;
        private IContainer components = null;

        public VisualizarBMP(System.Drawing.Icon icone, string strNomeArquivo)
        {
            InitializeComponent();
            Icon = icone;
            this.strNomeArquivo = strNomeArquivo;
            AbreArquivos();
        }

        public VisualizarBMP(bool bTabelaDeCores, System.Drawing.Icon icone, string strNomeArquivo)
        {
            InitializeComponent();
            if (icone != null) Icon = icone;
            this.strNomeArquivo = strNomeArquivo;
            this.bTabelaDeCores = bTabelaDeCores;
            vtTabelaCoresSistema = CGerais.TabelaCoresSistema();
            AbreArquivos();
        }

        public VisualizarBMP(System.Drawing.Icon icone, string strNomeArquivo, Point ptiLocalizacao)
        {
            InitializeComponent();
            this.Location = ptiLocalizacao;
            if(icone!=null) Icon = icone;
            this.strNomeArquivo = strNomeArquivo;
            AbreArquivos();
        }

        public VisualizarBMP(System.Drawing.Icon icone,System.Drawing.Bitmap bmpEntrada, Point ptiLocalizacao)
        {
            InitializeComponent();
            this.Location = ptiLocalizacao;
            if(icone!=null) Icon = icone;
            // The copy leaves the caller's bitmap with the caller; strNomeArquivo stays null, so
            // AbreArquivos keeps this copy unless bIniciaComBitmap is set.
            bmp = new System.Drawing.Bitmap(bmpEntrada);
            AbreArquivos();
        }

        /// <summary>
        /// A file is read only when bIniciaComBitmap is clear and a name was given; otherwise bmp
        /// must already hold a bitmap before the window is sized to it.
        /// </summary>
        public void AbreArquivos()
        {   
            bool temRGB;
            if(!bIniciaComBitmap)
            {
                if(strNomeArquivo!=null)
                {
                    bmp = new System.Drawing.Bitmap(strNomeArquivo);
                    temRGB = false;
                    // The scan stops at the first pixel whose R, G and B differ; only an image
                    // that is entirely gray goes to CGerais.Converte, with bmp as both source and
                    // target.
                    if (bTabelaDeCores)
                    {
                        for (int i = 0; i < bmp.Height; i++)
                        {
                            for (int j = 0; j < bmp.Width; j++)
                            {
                                System.Drawing.Color pixel = bmp.GetPixel(j, i);
                                if (pixel.R != pixel.G || pixel.R != pixel.B || pixel.B != pixel.G)
                                {
                                    temRGB = true;
                                    break;
                                }
                            }   // fim for j
                            // The inner break leaves only the column loop, so the row loop is left
                            // here.
                            if (temRGB) break;
                        }   // fim for i
                        if (!temRGB) CGerais.Converte(bTabelaDeCores, vtTabelaCoresSistema, bmp, bmp);
                    }
                }
            }
            else
            {
                bmp = new System.Drawing.Bitmap(bmpStatic,bmpStatic.Size);
            }
            ClientSize = bmp.Size;

            // Dimensões da tela atual
            Size tamTela = SystemInformation.PrimaryMonitorSize;
            // Example: on a 1920-wide screen the limit is 1728, so a 1800-wide image sets
            // AutoScrollMinSize to the full image size and all of it can be scrolled into view.
            if (ClientSize.Width > 0.9 * tamTela.Width || ClientSize.Height > 0.9 * tamTela.Height)
                AutoScrollMinSize = bmp.Size;

            // Title and legenda both take the file name, so both are null for a window built from
            // a bitmap.
            Text = legenda = strNomeArquivo;
            Update();

            caneta = new Pen(System.Drawing.Color.Red, 1.0f);
            caneta.DashStyle = DashStyle.Dash;
            bDesenhar = true;
            Invalidate(true);
        }

        private void VisualizarBMP_Paint(object sender, PaintEventArgs e)
        {
            if (bDesenhar)
            {
                // AutoScrollPosition is zero or negative, so the image moves up and left as the
                // user scrolls; the rectangles are kept in image coordinates and shifted the same way.
                e.Graphics.DrawImage(bmp, AutoScrollPosition);
                e.Graphics.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
                if (bRetangulo) e.Graphics.DrawRectangle(caneta, retCorte);
                if (bRetanguloAtual) e.Graphics.DrawRectangle(caneta, retAtual);
            }
        }

        private void VisualizarBMP_MouseMove(object sender, MouseEventArgs e)
        {
            if (bDesenhar)
            {
                CGerais.Evento(this, e, legenda, AutoScrollPosition, bmp);
                e = new MouseEventArgs(e.Button, e.Clicks, e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y, e.Delta);
                // Positions at 0 or past the bitmap edge are ignored, so the live rectangle stops
                // at the image border.
                if (bRetanguloAtual && e.X != 0 && e.X <= bmp.Width && e.Y != 0 && e.Y <= bmp.Height)
                {
                    // The four cases turn any drag direction into a top-left origin and a positive
                    // size, and the +1 counts both end pixels. Example: anchor (50,40) and pointer
                    // (30,60) give xD=-20 and yD=20, which is case 3, so the origin is (30,40) and
                    // the size 21x21.
                    Point ptIni = ptiLocalizacao;   // Ponto Inicial
                    int xD = e.X - ptIni.X;          // Delta X
                    int yD = e.Y - ptIni.Y;          // Delta Y
                    //
                    if (xD > 0 && yD > 0) sizeAtual = new Size(xD + 1, yD + 1);             // caso 1
                    else if (xD > 0 && yD <= 0)
                    {
                        sizeAtual = new Size(xD + 1, -yD + 1);                            // caso 2
                        ptIni.Y = e.Y;
                    }
                    else if (xD <= 0 && yD > 0)
                    {
                        sizeAtual = new Size(-xD + 1, yD + 1);                            // caso 3
                        ptIni.X = e.X;
                    }
                    else if (xD <= 0 && yD <= 0)
                    {
                        sizeAtual = new Size(-xD + 1, -yD + 1);                           // caso 4
                        ptIni.X = e.X;
                        ptIni.Y = e.Y;
                    }
                    //
                    retAtual = new Rectangle(ptIni, sizeAtual);
                    Invalidate();
                }
            }
        }

        private void VisualizarBMP_MouseDown(object sender, MouseEventArgs e)
        {   // Inicio do retangulo
            // Both flags go on, so Paint keeps showing the previous retCorte beside the live
            // rectangle until release.
            e = new MouseEventArgs(e.Button, e.Clicks, e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y, e.Delta);
            if (bDesenhar && e.X != 0 && e.X <= bmp.Width && e.Y != 0 && e.Y <= bmp.Height)
            {
                ptiLocalizacao = new Point(e.X, e.Y);
                bRetangulo = true;
                bRetanguloAtual = true;
            }
        }

        private void VisualizarBMP_MouseUp(object sender, MouseEventArgs e)
        {   // Fim do retangulo
            // Repeats the four-case normalisation into retCorte, then clears the live flag. A
            // release outside the bitmap is ignored and leaves bRetanguloAtual set, so the live
            // rectangle keeps following the pointer.
            e = new MouseEventArgs(e.Button, e.Clicks, e.X - AutoScrollPosition.X, e.Y - AutoScrollPosition.Y, e.Delta);
            if (bRetangulo && e.X != 0 && e.X <= bmp.Width && e.Y != 0 && e.Y <= bmp.Height)
            {
                Point ptIni = ptiLocalizacao;		// Ponto Inicial
                int xD = e.X - ptIni.X;             // Delta X
                int yD = e.Y - ptIni.Y;             // Delta Y
                //
                if (xD > 0 && yD > 0) sizeDimensoes = new Size(xD + 1, yD + 1);	  // caso 1
                else if (xD > 0 && yD <= 0) {
                    sizeDimensoes = new Size(xD + 1, -yD + 1);	// caso 2
                    ptIni.Y = e.Y;
                }
                else if (xD <= 0 && yD > 0)
                {
                    sizeDimensoes = new Size(-xD + 1, yD + 1);	// caso 3
                    ptIni.X = e.X;
                }
                else if (xD <= 0 && yD <= 0)
                {
                    sizeDimensoes = new Size(-xD + 1, -yD + 1);	// caso 4
                    ptIni.X = e.X;
                    ptIni.Y = e.Y;
                }
                //
                bRetanguloAtual = false;
                retCorte = new Rectangle(ptIni, sizeDimensoes);
                Invalidate(true);
            }
        }

        private void VisualizarBMP_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Drawing is switched off before the bitmap is disposed, so a later Paint or MouseMove
            // skips it.
            bDesenhar = false;
            if (bmp != null) bmp.Dispose();
            if (strNomeArquivo != null) strNomeArquivo = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.ClientSize = new Size(588, 430);
            this.Name = "VisualizarBMP";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Imagem 2D";
            this.MouseUp += new MouseEventHandler(this.VisualizarBMP_MouseUp);
            this.Paint += new PaintEventHandler(this.VisualizarBMP_Paint);
            this.MouseDown += new MouseEventHandler(this.VisualizarBMP_MouseDown);
            this.FormClosing += new FormClosingEventHandler(this.VisualizarBMP_FormClosing);
            this.MouseMove += new MouseEventHandler(this.VisualizarBMP_MouseMove);
            this.ResumeLayout(false);
        }
    }
}
