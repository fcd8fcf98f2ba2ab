/*
 * Shows the field-and-source picture of the exam chosen in DadosEntrada, made by
 * CGeraisCALDose.CriarImagemCampoFonte from the kitImagem with the exam caption printed under it.
 * Like Visualizar, its context menu saves the picture as JPG, prints it and closes, by Tag.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CLFormasSecundarias
{
    public class VisualizarGRAFICO : Form
    {
        /// <summary>
        /// The picture that Paint, Save As and Print use.
        /// </summary>
        public Image imagemExame;

        /// <summary>
        /// Supplied by the caller and reused on each Save As; it is not added to components, so
        /// Dispose leaves it alone.
        /// </summary>
        SaveFileDialog saveFileDialogJPG;

        ContextMenuStrip contextMenuStripVisualizar;

        ToolStripMenuItem salvarComoToolStripMenuItem, imprimirToolStripMenuItem, fecharToolStripMenuItem;

        private System.ComponentModel.IContainer components = null;

        public VisualizarGRAFICO(Icon icone, char separador, bool bLinguaPortuguesa, float arestaVoxel,
                                 SaveFileDialog saveFileDialogJPG, string titulo, int nTipo, object objDados,
                                 string strExameLegenda, kitImagem kiti)
        {
            InitializeComponent();

            Icon = icone;
            Text = titulo;
            this.saveFileDialogJPG = saveFileDialogJPG;

            imagemExame = CGeraisCALDose.CriarImagemCampoFonte(kiti, strExameLegenda);
            // The window opens with a client area exactly the size of the picture.
            ClientSize = imagemExame.Size;

            if (!bLinguaPortuguesa)
            {
                salvarComoToolStripMenuItem.Text = "Save As...";
                imprimirToolStripMenuItem.Text = "Print...";
                fecharToolStripMenuItem.Text = "Close";
            }
        }

        /// <summary>
        /// Convert.ToInt16 parses the Tag string; a value other than 0, 1 or 2 does nothing.
        /// </summary>
        void visualizarToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            // Tags "0", "1" and "2": save, print and close.
            int I_tag = Convert.ToInt16(((ToolStripMenuItem)sender).Tag);

            if (I_tag == 0)
            {
                // Written as JPEG whatever extension the chosen name has; a cancelled dialog saves
                // nothing.
                if (saveFileDialogJPG.ShowDialog() == DialogResult.OK)
                    imagemExame.Save(saveFileDialogJPG.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            else if (I_tag == 1)
            {
                PrintDocument imagemParaImprimir = new PrintDocument();
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = imagemParaImprimir;

                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // A new PrintDocument is made per request, so the page handler is attached
                    // once, and only after the user confirms the print dialog.
                    imagemParaImprimir.PrintPage += new PrintPageEventHandler(Imprimir);
                    imagemParaImprimir.Print();
                }
            }
            else if (I_tag == 2)
                Close();
        }

        private void Imprimir(object sender, PrintPageEventArgs e)
        {
            // Only the margin rectangle is whitened, and the picture is drawn from its top-left
            // corner without being fitted to it.
            e.Graphics.FillRectangle(Brushes.White, e.MarginBounds);

            e.Graphics.DrawImage(imagemExame, e.MarginBounds.Location);
        }

        private void VisualizarGRAFICO_Paint(object sender, PaintEventArgs e)
        {
            // AutoScrollPosition is zero or negative, so drawing at it shifts the picture by the
            // scroll offset.
            e.Graphics.DrawImage(imagemExame, AutoScrollPosition);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the context menu through components; imagemExame is not disposed here.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripVisualizar = new ContextMenuStrip(this.components);
            this.salvarComoToolStripMenuItem = new ToolStripMenuItem();
            this.imprimirToolStripMenuItem = new ToolStripMenuItem();
            this.fecharToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStripVisualizar.SuspendLayout();
            this.SuspendLayout();
            this.contextMenuStripVisualizar.Items.AddRange(new ToolStripItem[] {
                this.salvarComoToolStripMenuItem, new ToolStripSeparator(),
                this.imprimirToolStripMenuItem, new ToolStripSeparator(),
                this.fecharToolStripMenuItem });
            this.contextMenuStripVisualizar.Name = "contextMenuStripVisualizar";
            this.salvarComoToolStripMenuItem.Name = "salvarComoToolStripMenuItem";
            this.salvarComoToolStripMenuItem.Tag = "0";
            this.salvarComoToolStripMenuItem.Text = "&Salvar Como...";
            this.salvarComoToolStripMenuItem.Click += new EventHandler(this.visualizarToolStripMenuItem_Click);
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.Tag = "1";
            this.imprimirToolStripMenuItem.Text = "&Imprimir...";
            this.imprimirToolStripMenuItem.Click += new EventHandler(this.visualizarToolStripMenuItem_Click);
            this.fecharToolStripMenuItem.Name = "fecharToolStripMenuItem";
            this.fecharToolStripMenuItem.Tag = "2";
            this.fecharToolStripMenuItem.Text = "&Fechar";
            this.fecharToolStripMenuItem.Click += new EventHandler(this.visualizarToolStripMenuItem_Click);
            this.AutoScroll = true;
            this.ContextMenuStrip = this.contextMenuStripVisualizar;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "VisualizarGRAFICO";
            this.Paint += new PaintEventHandler(this.VisualizarGRAFICO_Paint);
            this.contextMenuStripVisualizar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
