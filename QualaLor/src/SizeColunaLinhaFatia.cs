/*
 * A small input dialog that takes up to three text values and publishes them, converted to several
 * numeric forms, in public static fields. The constructors choose one, two or three visible fields
 * and set their captions and default values, while hidden boxes stay empty. Aplicar converts the
 * entries and closes. Any other close asks whether to exit the whole application. Because the
 * results are static, every instance writes the same fields and the last Aplicar wins.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QualaLor
{
    #region Class SizeColunaLinhaFatia
    /// <summary> 
    ///	Summary description for SizeColunaLinhaFatia.
    /// </summary>
    public class SizeColunaLinhaFatia : System.Windows.Forms.Form
	{
		/// <summary>
		/// True only when Aplicar closed the form, which also suppresses the exit question.
		/// </summary>
		public bool bCalcular;
        /// <summary>
        /// Set just before Application.Exit so the closing that Exit raises on this form does not
        /// ask a second time.
        /// </summary>
        public bool bFecharPrograma;
        /// <summary>
        /// Results of the last Aplicar, shared by every instance; when an entry contains a space
        /// only sizestr3d is refreshed and these keep older values.
        /// </summary>
        public static int valorI;
        public static uint valorUI;
        public static float valorF;
        public static Point pti2d;
        public static PointF ptr2d;
        public static Size sizei2d;
        public static SizeF sizer2d;
        public static ptint3D pti3d;
        public static ptreal3D ptr3d;
        public static sizebyte3D sizeb3d;
        public static sizeint3D sizei3d;
        public static sizereal3D sizer3d;
        public static sizestr3D sizestr3d;
        private System.Windows.Forms.Button buttonCalcular;
		public System.Windows.Forms.TextBox textBoxColunas;
		public System.Windows.Forms.TextBox textBoxLinhas;
		public System.Windows.Forms.TextBox textBoxFatias;
		private System.Windows.Forms.Label labelColunas;
        private System.Windows.Forms.Label labelLinhas;
        private System.Windows.Forms.Label labelFatias;
        private System.ComponentModel.IContainer components = null;
        #region Construtores da Classe SizeColunaLinhaFatia
        /// <summary>
		/// Construtor
		/// </summary>
		public SizeColunaLinhaFatia(System.Drawing.Icon icone)
		{

			InitializeComponent();
            if(icone != null)
                this.Icon = icone;   //definição do ícone	
		}

        /// <summary>
        /// Construtor
        /// </summary>
        public SizeColunaLinhaFatia(System.Drawing.Icon icone, string strLegendaJanela, string strLegendaColuna, string strValorColuna)
        {

            InitializeComponent();
            if (icone != null)
                this.Icon = icone;   //definição do ícone	
            this.Text = strLegendaJanela;
            labelColunas.Text = strLegendaColuna;
            // Only the first field is shown; the hidden Linhas and Fatias boxes stay empty and
            // Aplicar reads them as "0".
            labelLinhas.Visible = false;
            labelFatias.Visible = false;
            textBoxColunas.Text = strValorColuna;
            textBoxLinhas.Visible = false;
            textBoxFatias.Visible = false;
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public SizeColunaLinhaFatia(System.Drawing.Icon icone, string strLegendaJanela, ptstr2D ptstr2dLegendasColunaLinha, ptstr2D ptstr2dValoresColunaLinha)
        {

            InitializeComponent();
            if (icone != null)
                this.Icon = icone;   //definição do ícone	
            this.Text = strLegendaJanela;
            // Shows columns and rows only; the hidden Fatias box stays empty and reads as "0".
            labelColunas.Text = ptstr2dLegendasColunaLinha.STRX;
            labelLinhas.Text = ptstr2dLegendasColunaLinha.STRY;
            labelFatias.Visible = false; //Não utilizado nesse construtor
            textBoxColunas.Text = ptstr2dValoresColunaLinha.STRX;
            textBoxLinhas.Text = ptstr2dValoresColunaLinha.STRY;
            textBoxFatias.Visible = false; //Não utilizado nesse construtor
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public SizeColunaLinhaFatia(System.Drawing.Icon icone, string strLegendaJanela, ptstr3D ptstr3dLegendasColunaLinhaFatia, ptstr3D ptstr3dValoresColunaLinhaFatia)
        {

            InitializeComponent();
            if (icone != null)
                this.Icon = icone;   //definição do ícone	
            this.Text = strLegendaJanela;
            // All three fields are shown, each with the caller's caption and starting value.
            labelColunas.Text = ptstr3dLegendasColunaLinhaFatia.STRX;
            labelLinhas.Text = ptstr3dLegendasColunaLinhaFatia.STRY;
            labelFatias.Text = ptstr3dLegendasColunaLinhaFatia.STRZ;
            textBoxColunas.Text = ptstr3dValoresColunaLinhaFatia.STRX;
            textBoxLinhas.Text = ptstr3dValoresColunaLinhaFatia.STRY;
            textBoxFatias.Text = ptstr3dValoresColunaLinhaFatia.STRZ;
        }
        #endregion
        #region Método buttonCalcular_Click - clique no botão Aplicar
        /// <summary>
        /// Método buttonCalcular_Click depois do clique no botão Aplicar
        /// </summary>
        private void buttonCalcular_Click(object sender, System.EventArgs e)
        {
            // Empty boxes become "0", so a one-field dialog with "5" yields ("5", "0", "0").
            string strColunas, strLinhas, strFatias;
            //transfere para as strings
            if (textBoxColunas.Text.Equals(""))
                strColunas = "0";
            else
                strColunas = textBoxColunas.Text;
            if (textBoxLinhas.Text.Equals(""))
                strLinhas = "0";
            else
                strLinhas = textBoxLinhas.Text;
            if (textBoxFatias.Text.Equals(""))
                strFatias = "0";
            else
                strFatias = textBoxFatias.Text;
            // Assigned before any parsing, so it holds the raw strings even when conversion fails
            // below.
            sizestr3d = new sizestr3D(strColunas, strLinhas, strFatias);
            //Tratamento de casos incorretos equivalente a blocos
            string[] vtstrColunas, vtstrLinhas, vtstrFatias;
            // A space in any entry skips numeric conversion entirely: "10 20" splits into two
            // parts, the numeric statics keep their old values, and the dialog still closes as
            // applied.
            vtstrColunas = strColunas.Split(' ');
            vtstrLinhas = strLinhas.Split(' ');
            vtstrFatias = strFatias.Split(' ');
            if (vtstrColunas.Length == 1 && vtstrLinhas.Length == 1 && vtstrFatias.Length == 1)
            {
                // Each form is derived from the one before: the real 3D point from text, the
                // integer point from it, then 2D points and sizes from X and Y only, so the third
                // value never reaches the 2D fields.
                try
                {
                //entradas em pontos reais 3D
                ptr3d = new ptreal3D(strColunas, strLinhas, strFatias);
                //correspondente em pontos inteiros 3D
                pti3d = new ptint3D(ptr3d);
                //tipo byte 3D de pti3d
                sizeb3d = new sizebyte3D(pti3d); 
                //tipo inteiro 3D de pti3d
                sizei3d = new sizeint3D(pti3d);
                //tipo real 3D de sizestr3d
                sizer3d = new sizereal3D(sizestr3d);
                //ponto inteiro 2D correspondente a pti3d
                pti2d = new Point(pti3d.X, pti3d.Y);
                //ponto real 2D correspondente a ptr3d
                ptr2d = new PointF(ptr3d.X, ptr3d.Y);
                //tamanho inteiro 2D correspondente a pti2d
                sizei2d = new Size(pti2d);
                //tamanho real 2D correspondente a ptr2d
                sizer2d = new SizeF(ptr2d);
                //campos de apoio definidos na calse
                valorI = pti2d.X;
                // valorI, valorUI and valorF all come from the first field alone.
                valorUI = (uint)sizei2d.Width;
                valorF = ptr2d.X;
                }
                catch (FormatException)
                {
                    // Keeps the dialog open for correction; statics assigned before the failing
                    // statement keep their new values.
                    MessageBox.Show("Valor numérico inválido.", "Atenção!");
                    return;
                }
            }
            //Para emergência da janela
            bCalcular = true;
            // Close raises FormClosing, where bCalcular now skips the exit question.
            this.Close();
        }
        #endregion
        #region Método SizeColunaLinhaFatia_FormClosing - evento Closing
        /// <summary>
        /// Método SizeColunaLinhaFatia_FormClosing - evento Closing
        /// </summary>
        private void SizeColunaLinhaFatia_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Reached by the title-bar close or any Close other than Aplicar's; answering No lets
            // the form close with bCalcular still false.
            if (!bCalcular && !bFecharPrograma)
            {
                DialogResult result = MessageBox.Show("Deseja fecha o programa?","Atenção!",MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes)
                {
                    bFecharPrograma = true;
                    Application.Exit();
                }
            }
        }
        #endregion
        #region Inicialização da Classe SizeColunaLinhaFatia
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if ( disposing )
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
            this.buttonCalcular = new System.Windows.Forms.Button();
            this.labelColunas = new System.Windows.Forms.Label();
            this.textBoxColunas = new System.Windows.Forms.TextBox();
            this.textBoxLinhas = new System.Windows.Forms.TextBox();
            this.textBoxFatias = new System.Windows.Forms.TextBox();
            this.labelLinhas = new System.Windows.Forms.Label();
            this.labelFatias = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCalcular
            // 
            this.buttonCalcular.Location = new System.Drawing.Point(154, 111);
            this.buttonCalcular.Name = "buttonCalcular";
            this.buttonCalcular.Size = new System.Drawing.Size(191, 34);
            this.buttonCalcular.TabIndex = 3;
            this.buttonCalcular.Text = "&Aplicar";
            this.buttonCalcular.Click += new System.EventHandler(this.buttonCalcular_Click);
            // 
            // labelColunas
            // 
            this.labelColunas.Location = new System.Drawing.Point(91, 17);
            this.labelColunas.Name = "labelColunas";
            this.labelColunas.Size = new System.Drawing.Size(184, 16);
            this.labelColunas.TabIndex = 4;
            this.labelColunas.Text = "Colunas:";
            this.labelColunas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxColunas
            // 
            this.textBoxColunas.Location = new System.Drawing.Point(276, 15);
            this.textBoxColunas.Name = "textBoxColunas";
            this.textBoxColunas.Size = new System.Drawing.Size(191, 20);
            this.textBoxColunas.TabIndex = 0;
            this.textBoxColunas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxLinhas
            // 
            this.textBoxLinhas.Location = new System.Drawing.Point(276, 43);
            this.textBoxLinhas.Name = "textBoxLinhas";
            this.textBoxLinhas.Size = new System.Drawing.Size(191, 20);
            this.textBoxLinhas.TabIndex = 1;
            this.textBoxLinhas.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // textBoxFatias
            // 
            this.textBoxFatias.Location = new System.Drawing.Point(276, 71);
            this.textBoxFatias.Name = "textBoxFatias";
            this.textBoxFatias.Size = new System.Drawing.Size(191, 20);
            this.textBoxFatias.TabIndex = 2;
            this.textBoxFatias.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // labelLinhas
            // 
            this.labelLinhas.Location = new System.Drawing.Point(91, 45);
            this.labelLinhas.Name = "labelLinhas";
            this.labelLinhas.Size = new System.Drawing.Size(184, 16);
            this.labelLinhas.TabIndex = 5;
            this.labelLinhas.Text = "Linhas:";
            this.labelLinhas.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelFatias
            // 
            this.labelFatias.Location = new System.Drawing.Point(91, 73);
            this.labelFatias.Name = "labelFatias";
            this.labelFatias.Size = new System.Drawing.Size(184, 16);
            this.labelFatias.TabIndex = 6;
            this.labelFatias.Text = "Fatias:";
            this.labelFatias.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SizeColunaLinhaFatia
            // 
            this.AcceptButton = this.buttonCalcular;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(499, 160);
            this.Controls.Add(this.buttonCalcular);
            this.Controls.Add(this.labelColunas);
            this.Controls.Add(this.textBoxColunas);
            this.Controls.Add(this.textBoxLinhas);
            this.Controls.Add(this.textBoxFatias);
            this.Controls.Add(this.labelLinhas);
            this.Controls.Add(this.labelFatias);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SizeColunaLinhaFatia";
            this.Text = "Dimensões";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SizeColunaLinhaFatia_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		#endregion
	}
    #endregion
}
