namespace CLFormasSecundarias
{
    partial class FormularioDoses
    {
        private System.Collections.ArrayList listaSaida;

        private System.Windows.Forms.ContextMenuStrip contextMenuStripFormularioDoses;
        private System.Windows.Forms.SaveFileDialog saveFileDialogTXT;

        private System.Windows.Forms.DataGrid dataGridEntrada;

        private System.Windows.Forms.ToolStripMenuItem salvarComoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem imprimirToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem fecharToolStripMenuItem;
        private System.Windows.Forms.Button buttonFecharDialogo;
        private System.Windows.Forms.Button buttonImprimir;
        private System.Windows.Forms.Button buttonSalvarComo;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStripFormularioDoses = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.salvarComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.imprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.fecharToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialogTXT = new System.Windows.Forms.SaveFileDialog();
            this.dataGridEntrada = new System.Windows.Forms.DataGrid();
            this.buttonFecharDialogo = new System.Windows.Forms.Button();
            this.buttonImprimir = new System.Windows.Forms.Button();
            this.buttonSalvarComo = new System.Windows.Forms.Button();
            this.contextMenuStripFormularioDoses.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridEntrada)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripFormularioDoses
            // 
            this.contextMenuStripFormularioDoses.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salvarComoToolStripMenuItem,
            this.toolStripSeparator1,
            this.imprimirToolStripMenuItem,
            this.toolStripSeparator2,
            this.fecharToolStripMenuItem});
            this.contextMenuStripFormularioDoses.Name = "contextMenuStripFormularioDoses";
            this.contextMenuStripFormularioDoses.Size = new System.Drawing.Size(154, 104);
            // 
            // salvarComoToolStripMenuItem
            // 
            this.salvarComoToolStripMenuItem.Name = "salvarComoToolStripMenuItem";
            this.salvarComoToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.salvarComoToolStripMenuItem.Tag = "0";
            this.salvarComoToolStripMenuItem.Text = "Salvar Como...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // imprimirToolStripMenuItem
            // 
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.imprimirToolStripMenuItem.Tag = "1";
            this.imprimirToolStripMenuItem.Text = "Imprimir...";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(150, 6);
            // 
            // fecharToolStripMenuItem
            // 
            this.fecharToolStripMenuItem.Name = "fecharToolStripMenuItem";
            this.fecharToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.fecharToolStripMenuItem.Tag = "2";
            this.fecharToolStripMenuItem.Text = "Fechar a Janela";
            // 
            // saveFileDialogTXT
            // 
            this.saveFileDialogTXT.DefaultExt = "txt";
            this.saveFileDialogTXT.Filter = "Arquivos de Texto (*.txt) | *.txt | Todos os Arquivos (*.*) | *.*";
            this.saveFileDialogTXT.FilterIndex = 2;
            this.saveFileDialogTXT.Title = "Salvar Arquivo  *.TXT Como";
            // 
            // dataGridEntrada
            // 
            this.dataGridEntrada.CaptionBackColor = System.Drawing.SystemColors.AppWorkspace;
            this.dataGridEntrada.DataMember = "";
            this.dataGridEntrada.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridEntrada.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridEntrada.Location = new System.Drawing.Point(0, 0);
            this.dataGridEntrada.Name = "dataGridEntrada";
            this.dataGridEntrada.RowHeaderWidth = 15;
            this.dataGridEntrada.SelectionBackColor = System.Drawing.SystemColors.Window;
            this.dataGridEntrada.Size = new System.Drawing.Size(721, 624);
            this.dataGridEntrada.TabIndex = 1;
            // 
            // buttonFecharDialogo
            // 
            this.buttonFecharDialogo.Location = new System.Drawing.Point(481, 0);
            this.buttonFecharDialogo.Name = "buttonFecharDialogo";
            this.buttonFecharDialogo.Size = new System.Drawing.Size(241, 37);
            this.buttonFecharDialogo.TabIndex = 3;
            this.buttonFecharDialogo.Text = "Fechar a Janela";
            this.buttonFecharDialogo.UseVisualStyleBackColor = true;
            this.buttonFecharDialogo.Click += new System.EventHandler(this.buttonFecharDialogo_Click);
            // 
            // buttonImprimir
            // 
            this.buttonImprimir.Location = new System.Drawing.Point(240, 0);
            this.buttonImprimir.Name = "buttonImprimir";
            this.buttonImprimir.Size = new System.Drawing.Size(241, 37);
            this.buttonImprimir.TabIndex = 2;
            this.buttonImprimir.Text = "Imprimir...";
            this.buttonImprimir.UseVisualStyleBackColor = true;
            this.buttonImprimir.Click += new System.EventHandler(this.buttonImprimir_Click);
            // 
            // buttonSalvarComo
            // 
            this.buttonSalvarComo.Location = new System.Drawing.Point(-1, 0);
            this.buttonSalvarComo.Name = "buttonSalvarComo";
            this.buttonSalvarComo.Size = new System.Drawing.Size(241, 37);
            this.buttonSalvarComo.TabIndex = 0;
            this.buttonSalvarComo.Text = "Salvar Como...";
            this.buttonSalvarComo.UseVisualStyleBackColor = true;
            this.buttonSalvarComo.Click += new System.EventHandler(this.buttonSalvarComo_Click);
            // 
            // FormularioDoses
            // 
            this.AcceptButton = this.buttonSalvarComo;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(721, 624);
            this.Controls.Add(this.buttonFecharDialogo);
            this.Controls.Add(this.buttonImprimir);
            this.Controls.Add(this.buttonSalvarComo);
            this.Controls.Add(this.dataGridEntrada);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.Name = "FormularioDoses";
            this.Text = "Doses Absorvidas para Órgãos e Tecidos";
            this.contextMenuStripFormularioDoses.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridEntrada)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
