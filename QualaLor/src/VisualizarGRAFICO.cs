/*
 * Shows one image file in a window sized to it, with scroll bars when it is large. AbreArquivos
 * loads the file and turns drawing on. Closing turns drawing off before disposing the bitmap, so
 * Paint never draws it afterwards.
 */
using System.Windows.Forms;
using System.Drawing;

namespace QualaLor
{
    public class VisualizarGRAFICO : Form
    {
        private Bitmap bmp;
        private bool bDesenhar;
        private System.ComponentModel.IContainer components = null;
        // /////////////// MEU CONSTRUTOR /////////////// //
        public VisualizarGRAFICO(Icon icone, string strNomeArquivo)
        {
            InitializeComponent();
            if (icone != null) 
                Icon = icone;
            AbreArquivos(strNomeArquivo);
        }
        // /////////////// AbreArquivos /////////////// //
        public void AbreArquivos(string nome)
        {
            bmp = new Bitmap(nome);
            ClientSize = bmp.Size;
            Size tamTela = SystemInformation.PrimaryMonitorSize;
            // Above 90% of the primary monitor in either direction, AutoScrollMinSize takes the
            // full image size so all of it can be scrolled into view; Paint offsets the image by
            // AutoScrollPosition to match.
            if (bmp.Width > 0.9 * tamTela.Width || bmp.Height > 0.9 * tamTela.Height)
                AutoScrollMinSize = bmp.Size;
            Text = nome;
            Update();
            bDesenhar = true;
            Invalidate(true);
        }

        private void VisualizarGRAFICO_Paint(object sender, PaintEventArgs e)
        {
            if (bDesenhar) e.Graphics.DrawImage(bmp, AutoScrollPosition);
        }

        private void VisualizarGRAFICO_FormClosing(object sender, FormClosingEventArgs e)
        {
            bDesenhar = false;
            if (bmp != null) bmp.Dispose();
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
            this.ClientSize = new Size(567, 460);
            this.Name = "VisualizarGRAFICO";
            this.Text = "Gráfico 2D";
            this.Paint += new PaintEventHandler(this.VisualizarGRAFICO_Paint);
            this.FormClosing += new FormClosingEventHandler(this.VisualizarGRAFICO_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
