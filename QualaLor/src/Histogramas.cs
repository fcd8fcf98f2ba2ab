/*
 * Loads an image, counts its 256 gray levels, turns the counts into relative frequencies and plots
 * them beside a scaled copy of the image. Opening a file stores its path and calls
 * AbreArquivoHist, which fills bmpEntrada, bmpExibeEntrada, vtptrNovo and kitgr and then sets
 * bDesenhar. Paint and MouseMove do nothing until that flag is set. Aplicar reruns the whole load
 * on the same path so edited label offsets and steps take effect. Saving redraws the chart through
 * the same drawing routine used on screen. The two picture boxes stay hidden and only give the
 * rectangles where the drawings are placed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QualaLor
{
	/// <summary>
	/// Summary description for Histogramas.
	/// </summary>
	public class Histogramas : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonFecharPrograma;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxDY;
		private System.Windows.Forms.TextBox textBoxDX;
		private System.Windows.Forms.TextBox textBoxY0;
		private System.Windows.Forms.Button buttonFecharDialogo;
		private System.Windows.Forms.Button buttonCalcular;
		private System.Windows.Forms.TextBox textBoxX0;
		private System.Windows.Forms.MainMenu mainMenuHist;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemAbrir;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItemSalvarComo;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItemFecharDialogo;
		private System.Windows.Forms.MenuItem menuItemFecharPrograma;
		private System.Windows.Forms.GroupBox groupBoxXY0;
		private System.Windows.Forms.PictureBox pictureBoxGrafico;
		private System.Windows.Forms.PictureBox pictureBoxImagem;
		/// <summary>
		/// Full-size bitmap the gray-level counts are taken from.
		/// </summary>
		private System.Drawing.Bitmap bmpEntrada;
		/// <summary>
		/// Copy of bmpEntrada scaled to fit pictureBoxImagem, drawn by Paint and sampled by
		/// MouseMove.
		/// </summary>
		private System.Drawing.Bitmap bmpExibeEntrada;
		/// <summary>
		/// bDesenhar turns on after the first successful load; bHistFundo true divides counts by
		/// the pixel total, false excludes the sizeFundo gray range; bBMP picks both the loader and
		/// the file dialog.
		/// </summary>
		private bool bDesenhar, bHistFundo, bBMP;
		private kitGraficos kitgr;
		private kitGraficos kitgrPaint;
		/// <summary>
		/// Raw counts for gray levels 0 to 255 as filled by CGerais.ContaCT.
		/// </summary>
		private vtptreal2D vtptr;
		/// <summary>
		/// Normalized points actually plotted, with zero-count levels removed.
		/// </summary>
		private vtptreal2D vtptrNovo;
		private System.Windows.Forms.OpenFileDialog openFileDialogJPG;
		private System.Windows.Forms.OpenFileDialog openFileDialogSGI;
		/// <summary>
		/// Inclusive range of excluded gray levels, Width as the low end and Height as the high
		/// end; the first constructor leaves it at (0, 0), which makes level 0 the only excluded
		/// one.
		/// </summary>
		private System.Drawing.Size sizeFundo;
		/// <summary>
		/// Window title restored after progress messages and when the mouse leaves the image.
		/// </summary>
		private string legenda;
		private string nomeArquivo;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonFecharPrograma = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxDY = new System.Windows.Forms.TextBox();
			this.textBoxDX = new System.Windows.Forms.TextBox();
			this.textBoxY0 = new System.Windows.Forms.TextBox();
			this.buttonFecharDialogo = new System.Windows.Forms.Button();
			this.buttonCalcular = new System.Windows.Forms.Button();
			this.textBoxX0 = new System.Windows.Forms.TextBox();
			this.mainMenuHist = new System.Windows.Forms.MainMenu(this.components);
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemAbrir = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemSalvarComo = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemFecharDialogo = new System.Windows.Forms.MenuItem();
			this.menuItemFecharPrograma = new System.Windows.Forms.MenuItem();
			this.groupBoxXY0 = new System.Windows.Forms.GroupBox();
			this.pictureBoxGrafico = new System.Windows.Forms.PictureBox();
			this.pictureBoxImagem = new System.Windows.Forms.PictureBox();
			this.groupBoxXY0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrafico)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImagem)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonFecharPrograma
			// 
			this.buttonFecharPrograma.Location = new System.Drawing.Point(253, 368);
			this.buttonFecharPrograma.Name = "buttonFecharPrograma";
			this.buttonFecharPrograma.Size = new System.Drawing.Size(217, 40);
			this.buttonFecharPrograma.TabIndex = 3;
			this.buttonFecharPrograma.Text = "Fechar o &Programa";
			this.buttonFecharPrograma.Click += new System.EventHandler(this.buttonFecharPrograma_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(182, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 23);
			this.label3.TabIndex = 5;
			this.label3.Text = "Incrementos (Δx, Δy)";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(10, 20);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(152, 23);
			this.label9.TabIndex = 4;
			this.label9.Text = "Ponto Inicial (x0, y0)";
			this.label9.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			// 
			// textBoxDY
			// 
			this.textBoxDY.Location = new System.Drawing.Point(256, 45);
			this.textBoxDY.Name = "textBoxDY";
			this.textBoxDY.Size = new System.Drawing.Size(64, 20);
			this.textBoxDY.TabIndex = 3;
			this.textBoxDY.Text = "0,02";
			this.textBoxDY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxDX
			// 
			this.textBoxDX.Location = new System.Drawing.Point(184, 45);
			this.textBoxDX.Name = "textBoxDX";
			this.textBoxDX.Size = new System.Drawing.Size(64, 20);
			this.textBoxDX.TabIndex = 2;
			this.textBoxDX.Text = "32";
			this.textBoxDX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// textBoxY0
			// 
			this.textBoxY0.Location = new System.Drawing.Point(91, 45);
			this.textBoxY0.Name = "textBoxY0";
			this.textBoxY0.Size = new System.Drawing.Size(64, 20);
			this.textBoxY0.TabIndex = 1;
			this.textBoxY0.Text = "0";
			this.textBoxY0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// buttonFecharDialogo
			// 
			this.buttonFecharDialogo.Location = new System.Drawing.Point(13, 368);
			this.buttonFecharDialogo.Name = "buttonFecharDialogo";
			this.buttonFecharDialogo.Size = new System.Drawing.Size(217, 40);
			this.buttonFecharDialogo.TabIndex = 2;
			this.buttonFecharDialogo.Text = "Fechar o &Diálogo";
			this.buttonFecharDialogo.Click += new System.EventHandler(this.buttonFecharDialogo_Click);
			// 
			// buttonCalcular
			// 
			this.buttonCalcular.Enabled = false;
			this.buttonCalcular.Location = new System.Drawing.Point(492, 368);
			this.buttonCalcular.Name = "buttonCalcular";
			this.buttonCalcular.Size = new System.Drawing.Size(217, 40);
			this.buttonCalcular.TabIndex = 1;
			this.buttonCalcular.Text = "&Aplicar";
			this.buttonCalcular.Click += new System.EventHandler(this.buttonCalcular_Click);
			// 
			// textBoxX0
			// 
			this.textBoxX0.Location = new System.Drawing.Point(19, 45);
			this.textBoxX0.Name = "textBoxX0";
			this.textBoxX0.Size = new System.Drawing.Size(64, 20);
			this.textBoxX0.TabIndex = 0;
			this.textBoxX0.Text = "0";
			this.textBoxX0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// mainMenuHist
			// 
			this.mainMenuHist.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItemAbrir,
																					  this.menuItem2,
																					  this.menuItemSalvarComo,
																					  this.menuItem4,
																					  this.menuItemFecharDialogo,
																					  this.menuItemFecharPrograma});
			this.menuItem1.Text = "&Arquivos";
			// 
			// menuItemAbrir
			// 
			this.menuItemAbrir.Index = 0;
			this.menuItemAbrir.Text = "&Abrir...";
			this.menuItemAbrir.Click += new System.EventHandler(this.menuItemAbrir_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.Text = "-";
			// 
			// menuItemSalvarComo
			// 
			this.menuItemSalvarComo.Index = 2;
			this.menuItemSalvarComo.Text = "Salvar Histograma &Como..";
			this.menuItemSalvarComo.Click += new System.EventHandler(this.menuItemSalvarComo_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 3;
			this.menuItem4.Text = "-";
			// 
			// menuItemFecharDialogo
			// 
			this.menuItemFecharDialogo.Index = 4;
			this.menuItemFecharDialogo.Text = "Fechar o &Diálogo";
			this.menuItemFecharDialogo.Click += new System.EventHandler(this.buttonFecharDialogo_Click);
			// 
			// menuItemFecharPrograma
			// 
			this.menuItemFecharPrograma.Index = 5;
			this.menuItemFecharPrograma.Text = "Fechar o &Programa";
			this.menuItemFecharPrograma.Click += new System.EventHandler(this.buttonFecharPrograma_Click);
			// 
			// groupBoxXY0
			// 
			this.groupBoxXY0.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.label3,
																					  this.label9,
																					  this.textBoxDY,
																					  this.textBoxDX,
																					  this.textBoxY0,
																					  this.textBoxX0});
			this.groupBoxXY0.Location = new System.Drawing.Point(373, 8);
			this.groupBoxXY0.Name = "groupBoxXY0";
			this.groupBoxXY0.Size = new System.Drawing.Size(336, 80);
			this.groupBoxXY0.TabIndex = 0;
			this.groupBoxXY0.TabStop = false;
			this.groupBoxXY0.Text = "Ajustes nos Rótulos do Gráfico";
			// 
			// pictureBoxGrafico
			// 
			this.pictureBoxGrafico.Location = new System.Drawing.Point(373, 96);
			this.pictureBoxGrafico.Name = "pictureBoxGrafico";
			this.pictureBoxGrafico.Size = new System.Drawing.Size(336, 264);
			this.pictureBoxGrafico.TabIndex = 6;
			this.pictureBoxGrafico.TabStop = false;
			this.pictureBoxGrafico.Visible = false;
			// 
			// pictureBoxImagem
			// 
			this.pictureBoxImagem.Location = new System.Drawing.Point(13, 12);
			this.pictureBoxImagem.Name = "pictureBoxImagem";
			this.pictureBoxImagem.Size = new System.Drawing.Size(336, 348);
			this.pictureBoxImagem.TabIndex = 4;
			this.pictureBoxImagem.TabStop = false;
			this.pictureBoxImagem.Visible = false;
			// 
			// Histogramas
			// 
			this.AcceptButton = this.buttonCalcular;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(722, 417);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonFecharPrograma,
																		  this.buttonFecharDialogo,
																		  this.buttonCalcular,
																		  this.groupBoxXY0,
																		  this.pictureBoxGrafico,
																		  this.pictureBoxImagem});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Menu = this.mainMenuHist;
			this.Name = "Histogramas";
			this.Text = "Histogramas";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Histogramas_Paint);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Histogramas_FormClosing);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Histogramas_MouseMove);
			this.groupBoxXY0.ResumeLayout(false);
			this.groupBoxXY0.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrafico)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxImagem)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves sizeFundo at (0, 0); use the other constructor when bHistFundo is false and a
        /// wider range must be excluded.
        /// </summary>
        public Histogramas(bool bBMP, bool bHistFundo, System.Drawing.Icon icone,
            System.Windows.Forms.OpenFileDialog openFileDialogJPG,
            System.Windows.Forms.OpenFileDialog openFileDialogSGI)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            if (icone != null)
                this.Icon = icone;   //definição do ícone	
			this.bBMP = bBMP;
			this.bHistFundo = bHistFundo;
			this.openFileDialogJPG = openFileDialogJPG;
			this.openFileDialogSGI = openFileDialogSGI;
			// Read after InitializeComponent so it holds the designer title.
			legenda = this.Text;
		}
		
		public Histogramas(bool bBMP, bool bHistFundo, System.Drawing.Icon icone,
            System.Windows.Forms.OpenFileDialog openFileDialogJPG,
            System.Windows.Forms.OpenFileDialog openFileDialogSGI, Size sizeFundoMinMax)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            if (icone != null)
                this.Icon = icone;   //definição do ícone	
			this.bBMP = bBMP;
			this.bHistFundo = bHistFundo;
			this.openFileDialogJPG = openFileDialogJPG;
			this.openFileDialogSGI = openFileDialogSGI;
			sizeFundo = sizeFundoMinMax;
			legenda = this.Text;
		}
		
		private void buttonFecharDialogo_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void buttonFecharPrograma_Click(object sender, System.EventArgs e)
		{
			Application.Exit();
		}
		
		/// <summary>
		/// Only the dialog matching bBMP is used; cancelling leaves the current histogram
		/// untouched.
		/// </summary>
		private void menuItemAbrir_Click(object sender, System.EventArgs e)
		{
			if(bBMP) 
			{
				if(openFileDialogJPG.ShowDialog() == DialogResult.OK)	
				{                    
					// Repaints the area under the closed dialog before the possibly slow load
					// begins.
					this.Update();
					nomeArquivo = openFileDialogJPG.FileName;
					AbreArquivoHist(nomeArquivo);
					openFileDialogJPG.Dispose();
				}
			}
			else
			{
				if(openFileDialogSGI.ShowDialog() == DialogResult.OK)	
				{                    
					this.Update();
					nomeArquivo = openFileDialogSGI.FileName;
					AbreArquivoHist(nomeArquivo);
					openFileDialogSGI.Dispose();
				}
			}	
		}
		
		private void AbreArquivoHist(string nome)
		{
			Image image;									//para leitura da imagem 
			CFantoma img;
			if(bBMP) 
			{
				image = Image.FromFile(nome);				//carregar o arquivo para modificações			
				bmpEntrada = new Bitmap(image, image.Size);	//redimensionar a imagem de entrada: igual ao de Image
				image.Dispose();
			}
			else
			{
				img = new CFantoma(nome);
				// Sizes the bitmap from img.Colunas and img.Linhas and lets CGerais.Media fill it,
				// with the title and cursor showing progress meanwhile.
				bmpEntrada = new Bitmap((int)img.Colunas, (int)img.Linhas);	//redimensionar a imagem de entrada: igual ao de Image
				this.Cursor = Cursors.WaitCursor;
				this.Text = "Obtendo a imagem média...";
				CGerais.Media(img, bmpEntrada);
				this.Text = legenda;
				this.Cursor = Cursors.Default;
			}
			Size sizeImagemExibida;							//tamanho de exibição da imagem com a mesma dimensão
			sizeImagemExibida = new Size();
			// Fits the longer side to the box and scales the other to keep the aspect ratio: a
			// 512x256 image shows at 336x168, a 200x400 image at 174x348.
			if(bmpEntrada.Width >= bmpEntrada.Height) 
			{
				sizeImagemExibida.Width = pictureBoxImagem.Size.Width;
				sizeImagemExibida.Height = (int)(((double)pictureBoxImagem.Width/
					(double)bmpEntrada.Width)*bmpEntrada.Height);
			}
			else 
			{
				sizeImagemExibida.Height = pictureBoxImagem.Size.Height;
				sizeImagemExibida.Width = (int)(((double)pictureBoxImagem.Height/
					(double)bmpEntrada.Height)*bmpEntrada.Width);
			}
			bmpExibeEntrada = new Bitmap(bmpEntrada, sizeImagemExibida);
			vtptr = new vtptreal2D(256);
			CGerais.ContaCT(vtptr, bmpEntrada);
			// Two passes: the first counts nonzero bins to size temp, the second copies them in
			// order, so temp holds only gray levels that occur.
			int i;									//contador para retirar pontos com Y=0 do histograma
			int itemp = 0;							//contador para retirar pontos com Y=0 do histograma
			for(i=0; i<vtptr.VTPTR2D.Length; i++)
				if(vtptr.VTPTR2D[i].Y != 0) itemp++;
			vtptreal2D temp = new vtptreal2D(itemp);
			int j = 0;								//outro contador para retirar pontos com Y=0 do histograma
			for(i=0; i<vtptr.VTPTR2D.Length; i++) 
			{
				if(vtptr.VTPTR2D[i].Y != 0)
				{
					temp.VTPTR2D[j].X = vtptr.VTPTR2D[i].X;
					temp.VTPTR2D[j].Y = vtptr.VTPTR2D[i].Y;
					j++;
				}
			}
			// Divides each count by width times height, so the values sum to one over the whole
			// image.
			if(bHistFundo) 
			{
				vtptrNovo = new vtptreal2D(itemp);
				int total;								//total de pixels na imagem
				total = bmpEntrada.Height*bmpEntrada.Width;
				for(i=0; i<temp.VTPTR2D.Length; i++) 
				{
					vtptrNovo.VTPTR2D[i].X = temp.VTPTR2D[i].X;
					vtptrNovo.VTPTR2D[i].Y = temp.VTPTR2D[i].Y/total;
				}
			}
			else 
			{
				int[] vtfundo;
				// Lists every level from sizeFundo.Width to sizeFundo.Height inclusive; with (240,
				// 255) that is 16 levels.
				vtfundo = new int[sizeFundo.Height - sizeFundo.Width +1];
				for(i=0; i<vtfundo.Length; i++) vtfundo[i] = sizeFundo.Width + i; 
				// Counts how many listed levels actually occur in temp, comparing X after an int
				// cast.
				int icontafundo = 0;
				i = 0;
				while(i < vtfundo.Length)
				{
					int j1 = 0;
					while(j1 < temp.VTPTR2D.Length)
					{
						if((int)temp.VTPTR2D[j1].X == vtfundo[i])
						{
							icontafundo++;
							break;
						}
						j1++;
					}
					i++;
				}
				// Something is left to plot only when some occurring level lies outside the range;
				// otherwise the message shows and the previous chart, flags and buttons stay as
				// they were.
				if(icontafundo < itemp) 
				{
					vtptrNovo = new vtptreal2D(itemp - icontafundo);
					int contaVtptrNovo = 0;
					// Normalizes by the sum of the kept counts, not the pixel count, so the
					// excluded levels do not shrink the rest: kept counts 30 and 10 give 0.75 and
					// 0.25.
					float total = 0.0f;
					for(i=0; i<temp.VTPTR2D.Length; i++) 
					{
						int j1 = 0;
						while(j1 < vtfundo.Length)
						{
							if((int)temp.VTPTR2D[i].X == vtfundo[j1]) break;
							j1++;
						}
						if(j1 == vtfundo.Length)
						{
							vtptrNovo.VTPTR2D[contaVtptrNovo].X = temp.VTPTR2D[i].X;
							vtptrNovo.VTPTR2D[contaVtptrNovo].Y = temp.VTPTR2D[i].Y;
							total += vtptrNovo.VTPTR2D[contaVtptrNovo].Y;
							contaVtptrNovo++;
						}
					}
					for(i=0; i<vtptrNovo.VTPTR2D.Length; i++) vtptrNovo.VTPTR2D[i].Y /= total;
				}
				else 
				{
					MessageBox.Show("Todos os tons de cinza da imagem fazem parte do fundo!!!");
					return;
				}
			}
			// Static, so it applies to every kitGraficos, not just the one built next.
			kitGraficos.tomFundo = 245;
			kitgr = new kitGraficos(vtptrNovo);
			kitgr.gr = this.CreateGraphics();
			kitgr.retGraphics = new Rectangle(pictureBoxGrafico.Location, pictureBoxGrafico.Size);
			// Convert.ToSingle uses the current culture, so the default "0,02" means 0.02 only
			// where the comma is the decimal separator; text that does not parse throws out of
			// this method. The zero size is filled in by AjustaRetrMundo below.
			kitgr.retrMundo = new RectangleF(new PointF(Convert.ToSingle(textBoxX0.Text), Convert.ToSingle(textBoxY0.Text)), new SizeF(0.0f, 0.0f));
			kitgr.sizerdxy = new SizeF(Convert.ToSingle(textBoxDX.Text), Convert.ToSingle(textBoxDY.Text));
			kitgr.pti2dNRotulosSecudarios = new Point(3, 1);
			kitgr.pti2dNCasasDecimais = new Point(0, 2);
			kitgr.tituloGraf = "Histograma de Imagem Digital";
			kitgr.tituloX = "\t\tTons de Cinza da Imagem";
			kitgr.tituloY = "Contagem Relativa";
			kitgr.strTipo = "Histograma";
			kitgr.corFundo = this.BackColor;
			kitgr.fonteBase = new Font("Times New Roman", 10.0f);
			// Runs after every other field is set, since it receives the whole kit.
			kitgr.retrMundo = CGraficos.AjustaRetrMundo(kitgr);
			bDesenhar = true;
			buttonCalcular.Enabled = true;
			menuItemSalvarComo.Enabled = true;
			// Passing true also invalidates child controls; the resulting Paint draws the new
			// data.
			this.Invalidate(true);									//para repintar a janela atual
		}

		/// <summary>
		/// The chart is drawn on the form itself with the paint event's Graphics, not the one from
		/// CreateGraphics, then the scaled image goes at the hidden box's corner.
		/// </summary>
		private void Histogramas_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if(bDesenhar)
			{
				kitgrPaint = kitgr;
				kitgrPaint.gr = e.Graphics;
				CGraficos.DesenhaGraficoHist(kitgrPaint);
				kitgrPaint.gr.DrawImage(bmpExibeEntrada, pictureBoxImagem.Location);
			}
		}

		private void Histogramas_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(bDesenhar) 
			{
				// Converts the cursor to coordinates in the scaled display copy, so the tone read
				// comes from bmpExibeEntrada, not the full-size bitmap.
				int x = e.X - pictureBoxImagem.Location.X;
				int y = e.Y - pictureBoxImagem.Location.Y;
				if((x >= 0 && x < bmpExibeEntrada.Width) && (y >= 0 && y < bmpExibeEntrada.Height)) 
				{
					byte nct = CGerais.Converte(bmpExibeEntrada.GetPixel(x, y));
					// The pair is written with y first, then x.
					this.Text = string.Format("nct = {0} em (x, y) = ({1}, {2})", nct.ToString(), y.ToString(), x.ToString());
				}
				else this.Text = legenda;
			}
		}

		/// <summary>
		/// Reloading from nomeArquivo also rereads the four label fields; the button is enabled
		/// only after a load reaches its end.
		/// </summary>
		private void buttonCalcular_Click(object sender, System.EventArgs e)
		{
			AbreArquivoHist(nomeArquivo);	
		}

		private void menuItemSalvarComo_Click(object sender, System.EventArgs e)
		{
			// Draws the chart again into an image of the graph box's size through the same
			// CGraficos.DesenhaGraficoHist used on screen.
			CGerais.SalvaImagem(pictureBoxGrafico.Size, kitgr, new fSalvaImagem(CGraficos.DesenhaGraficoHist));
		}

		/// <summary>
		/// Releases the bitmaps this form created.
		/// </summary>
		private void Histogramas_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if(openFileDialogJPG != null) openFileDialogJPG.Dispose();
			if(bmpEntrada != null) bmpEntrada.Dispose();
			if(bmpExibeEntrada != null) bmpExibeEntrada.Dispose();
		}
		
	}
}
