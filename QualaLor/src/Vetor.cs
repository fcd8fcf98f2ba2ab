/*
 * Collects a list of integers typed as comma-separated text. The second constructor prefills the
 * box with a fixed list when the name it receives contains one of three markers. Pressing Apply,
 * or Enter through AcceptButton, parses the text into vt, sets bCalcular and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QualaLor
{
    public class Vetor : Form
    {
        // variaveis de controle
        public bool bCalcular;
        /// <summary>
        /// Filled only by a complete Apply, so it holds data only when bCalcular is true.
        /// </summary>
        public int[] vt;
        private Button buttonCalcular;
        public TextBox textBoxVetor;
        public Label labelVetor;
        private System.ComponentModel.IContainer components = null;
        //
        public Vetor(Icon icone, string legenda)
        {
            InitializeComponent();
            if (icone != null) Icon = icone;
            this.Text = legenda;
        }

        public Vetor(Icon icone, string legenda, string strNomeFantoma)
        {
            InitializeComponent();
            if (icone != null)
                Icon = icone;
            this.Text = legenda;

            // One marker found in strNomeFantoma is enough; with none, the box keeps the text
            // InitializeComponent loaded from resources.
            string[] strFloresta ={ "_aa_", "_sup_", "_sta_" };
            bool bFloresta = false;
            for (int i = 0; i < strFloresta.Length; i++)	// Cria o Viet Inicial
            {
                if (strNomeFantoma.Contains(strFloresta[i]))
                {
                    bFloresta = true;
                    break;
                }
            }
            //
            if (bFloresta) 
                textBoxVetor.Text = "5,9,4,20,21,22,23,18,49,40,39,7,100,131,101,132,102,17,25,24,19,38,28,15,27,90,14,16,12,46,26,91,97,89,93,95,13,99,10,133,103,141,139,140,109,110,111,8,134,104,174,143,113,135,105,136,106,137,107,138,108,161,162,163,164,165,166,167,168,144,145,146,147,148,149,150,151,152,153,154,155,156,157,114,115,116,117,118,119,120,121,122,123,124,125,126,127,170,180,182,184,186,42,6,2,1"; // ajuste por com. (Torre, Gordura, etc - 2015)
        }
        private void buttonCalcular_Click(object sender, EventArgs e)
        {
            // Each piece must parse as an Int32. An empty piece, as in "1,,2" or a trailing comma,
            // shows Convert.ToInt32's message and leaves the window open, with bCalcular false.
            // Example: "5,9,4" gives vt = {5, 9, 4}.
            try
            {
                string[] v5_real = textBoxVetor.Text.Split(new char[] { ',' });
                vt = new int[v5_real.Length];
                for (int i = 0; i < v5_real.Length; i++)
                    vt[i] = Convert.ToInt32(v5_real[i]);
                bCalcular = true;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Vetor));
            this.buttonCalcular = new Button();
            this.textBoxVetor = new TextBox();
            this.labelVetor = new Label();
            this.SuspendLayout();
            // 
            // buttonCalcular
            // 
            this.buttonCalcular.Location = new Point(217, 75);
            this.buttonCalcular.Name = "buttonCalcular";
            this.buttonCalcular.Size = new Size(264, 31);
            this.buttonCalcular.TabIndex = 1;
            this.buttonCalcular.Text = "&Aplicar...";
            this.buttonCalcular.Click += new EventHandler(this.buttonCalcular_Click);
            // 
            // textBoxVetor
            // 
            this.textBoxVetor.Location = new Point(25, 43);
            this.textBoxVetor.Name = "textBoxVetor";
            this.textBoxVetor.Size = new Size(648, 20);
            this.textBoxVetor.TabIndex = 0;
            this.textBoxVetor.Text = resources.GetString("textBoxVetor.Text");
            this.textBoxVetor.TextAlign = HorizontalAlignment.Center;
            // 
            // labelVetor
            // 
            this.labelVetor.Location = new Point(217, 14);
            this.labelVetor.Name = "labelVetor";
            this.labelVetor.Size = new Size(264, 23);
            this.labelVetor.TabIndex = 2;
            this.labelVetor.Text = "Digite Valores Separados por Vírgula (Ex.: 1,2,3)";
            this.labelVetor.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Vetor
            // 
            this.AcceptButton = this.buttonCalcular;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(698, 121);
            this.Controls.Add(this.buttonCalcular);
            this.Controls.Add(this.textBoxVetor);
            this.Controls.Add(this.labelVetor);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Vetor";
            this.Text = "Vetor de dados";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
