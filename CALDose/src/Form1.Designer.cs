namespace CALDose
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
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
            this.buttonEntrar = new System.Windows.Forms.Button();
            this.buttonFecharPrograma = new System.Windows.Forms.Button();
            this.arquivoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.criarArquivoDadosTABToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.criarArquivoDadosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.criarNomesExamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.criarArquivoImagensFantomasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.criarArquivoCurvasRendimentoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.visualizarExameDoArquivoDadosTXTToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualizarExamePlanejadoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.sairToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ajudaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sobreOCALDoseXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openFileDialogTXT = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialogJPG = new System.Windows.Forms.SaveFileDialog();
            this.menuStripCALDose = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItemArquivo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemTAB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemArquivoDados = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemNomesExames = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemBIN = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemCurvaRendimento = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemVisualizar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemVisualizarPlanejar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemFecharPrograma = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAjuda = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemAjudaSobre = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStripCALDose.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonEntrar
            // 
            this.buttonEntrar.Location = new System.Drawing.Point(87, 440);
            this.buttonEntrar.Name = "buttonEntrar";
            this.buttonEntrar.Size = new System.Drawing.Size(219, 60);
            this.buttonEntrar.TabIndex = 1;
            this.buttonEntrar.Text = "&Calcular Dose";
            this.buttonEntrar.UseVisualStyleBackColor = true;
            this.buttonEntrar.Click += new System.EventHandler(this.buttonEntrar_Click);
            // 
            // buttonFecharPrograma
            // 
            this.buttonFecharPrograma.Location = new System.Drawing.Point(464, 440);
            this.buttonFecharPrograma.Name = "buttonFecharPrograma";
            this.buttonFecharPrograma.Size = new System.Drawing.Size(219, 60);
            this.buttonFecharPrograma.TabIndex = 2;
            this.buttonFecharPrograma.Text = "&Sair";
            this.buttonFecharPrograma.UseVisualStyleBackColor = true;
            this.buttonFecharPrograma.Click += new System.EventHandler(this.buttonFecharPrograma_Click);
            // 
            // arquivoToolStripMenuItem
            // 
            this.arquivoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.criarArquivoDadosTABToolStripMenuItem,
            this.criarArquivoDadosToolStripMenuItem,
            this.toolStripSeparator1,
            this.criarNomesExamesToolStripMenuItem,
            this.toolStripSeparator2,
            this.criarArquivoImagensFantomasToolStripMenuItem,
            this.toolStripSeparator3,
            this.criarArquivoCurvasRendimentoToolStripMenuItem,
            this.toolStripSeparator4,
            this.visualizarExameDoArquivoDadosTXTToolStripMenuItem,
            this.visualizarExamePlanejadoToolStripMenuItem,
            this.toolStripSeparator5,
            this.sairToolStripMenuItem});
            this.arquivoToolStripMenuItem.Name = "arquivoToolStripMenuItem";
            this.arquivoToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.arquivoToolStripMenuItem.Text = "&Arquivo";
            // 
            // criarArquivoDadosTABToolStripMenuItem
            // 
            this.criarArquivoDadosTABToolStripMenuItem.Name = "criarArquivoDadosTABToolStripMenuItem";
            this.criarArquivoDadosTABToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.criarArquivoDadosTABToolStripMenuItem.Tag = "0";
            this.criarArquivoDadosTABToolStripMenuItem.Text = "Criar Novo ArquivosDadosTAB.txt...";
            this.criarArquivoDadosTABToolStripMenuItem.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // criarArquivoDadosToolStripMenuItem
            // 
            this.criarArquivoDadosToolStripMenuItem.Name = "criarArquivoDadosToolStripMenuItem";
            this.criarArquivoDadosToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.criarArquivoDadosToolStripMenuItem.Tag = "1";
            this.criarArquivoDadosToolStripMenuItem.Text = "Criar Novo ArquivoDados.txt...";
            this.criarArquivoDadosToolStripMenuItem.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(299, 6);
            // 
            // criarNomesExamesToolStripMenuItem
            // 
            this.criarNomesExamesToolStripMenuItem.Name = "criarNomesExamesToolStripMenuItem";
            this.criarNomesExamesToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.criarNomesExamesToolStripMenuItem.Tag = "2";
            this.criarNomesExamesToolStripMenuItem.Text = "Criar Novo ArquivoNomesExames.txt...";
            this.criarNomesExamesToolStripMenuItem.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(299, 6);
            // 
            // criarArquivoImagensFantomasToolStripMenuItem
            // 
            this.criarArquivoImagensFantomasToolStripMenuItem.Name = "criarArquivoImagensFantomasToolStripMenuItem";
            this.criarArquivoImagensFantomasToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.criarArquivoImagensFantomasToolStripMenuItem.Tag = "3";
            this.criarArquivoImagensFantomasToolStripMenuItem.Text = "Criar Novo ArquivoImagensFantomas.bin...";
            this.criarArquivoImagensFantomasToolStripMenuItem.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(299, 6);
            // 
            // criarArquivoCurvasRendimentoToolStripMenuItem
            // 
            this.criarArquivoCurvasRendimentoToolStripMenuItem.Name = "criarArquivoCurvasRendimentoToolStripMenuItem";
            this.criarArquivoCurvasRendimentoToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.criarArquivoCurvasRendimentoToolStripMenuItem.Tag = "4";
            this.criarArquivoCurvasRendimentoToolStripMenuItem.Text = "Criar Novo ArquivoCurvasRendimento.txt...";
            this.criarArquivoCurvasRendimentoToolStripMenuItem.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(299, 6);
            // 
            // visualizarExameDoArquivoDadosTXTToolStripMenuItem
            // 
            this.visualizarExameDoArquivoDadosTXTToolStripMenuItem.Name = "visualizarExameDoArquivoDadosTXTToolStripMenuItem";
            this.visualizarExameDoArquivoDadosTXTToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.visualizarExameDoArquivoDadosTXTToolStripMenuItem.Tag = "5";
            this.visualizarExameDoArquivoDadosTXTToolStripMenuItem.Text = "Visualizar Exame do ArquivoDados.txt...";
            this.visualizarExameDoArquivoDadosTXTToolStripMenuItem.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // visualizarExamePlanejadoToolStripMenuItem
            // 
            this.visualizarExamePlanejadoToolStripMenuItem.Name = "visualizarExamePlanejadoToolStripMenuItem";
            this.visualizarExamePlanejadoToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.visualizarExamePlanejadoToolStripMenuItem.Tag = "6";
            this.visualizarExamePlanejadoToolStripMenuItem.Text = "Visualizar Exame Planejado...";
            this.visualizarExamePlanejadoToolStripMenuItem.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(299, 6);
            // 
            // sairToolStripMenuItem
            // 
            this.sairToolStripMenuItem.Name = "sairToolStripMenuItem";
            this.sairToolStripMenuItem.Size = new System.Drawing.Size(302, 22);
            this.sairToolStripMenuItem.Text = "&Sair";
            this.sairToolStripMenuItem.Click += new System.EventHandler(this.buttonFecharPrograma_Click);
            // 
            // ajudaToolStripMenuItem
            // 
            this.ajudaToolStripMenuItem.Name = "ajudaToolStripMenuItem";
            this.ajudaToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
            this.ajudaToolStripMenuItem.Text = "Ajuda";
            // 
            // sobreOCALDoseXToolStripMenuItem
            // 
            this.sobreOCALDoseXToolStripMenuItem.Name = "sobreOCALDoseXToolStripMenuItem";
            this.sobreOCALDoseXToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.sobreOCALDoseXToolStripMenuItem.Text = "Sobre o CALDose_X...";
            this.sobreOCALDoseXToolStripMenuItem.Click += new System.EventHandler(this.sobreOCALDoseXToolStripMenuItem_Click);
            // 
            // openFileDialogTXT
            // 
            this.openFileDialogTXT.DefaultExt = "txt";
            this.openFileDialogTXT.Filter = "Arquivos de Texto (*.*) | *.txt; *.dat; *.doc; *.data";
            this.openFileDialogTXT.Title = "Abrir Arquivos de Texto...";
            // 
            // saveFileDialogJPG
            // 
            this.saveFileDialogJPG.DefaultExt = "jpg";
            this.saveFileDialogJPG.Filter = "Arquivos de Imagem (*.jpg) | *.jpg | Todos os Arquivos (*.*) | *.jpg";
            this.saveFileDialogJPG.FilterIndex = 2;
            this.saveFileDialogJPG.Title = "Salvar Arquivo  JPEG Como...";
            // 
            // menuStripCALDose
            // 
            this.menuStripCALDose.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemArquivo,
            this.toolStripMenuItemAjuda});
            this.menuStripCALDose.Location = new System.Drawing.Point(0, 0);
            this.menuStripCALDose.Name = "menuStripCALDose";
            this.menuStripCALDose.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStripCALDose.Size = new System.Drawing.Size(770, 24);
            this.menuStripCALDose.TabIndex = 3;
            this.menuStripCALDose.Text = "menuStrip1";
            // 
            // toolStripMenuItemArquivo
            // 
            this.toolStripMenuItemArquivo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemTAB,
            this.toolStripMenuItemArquivoDados,
            this.toolStripSeparator6,
            this.toolStripMenuItemNomesExames,
            this.toolStripSeparator7,
            this.toolStripMenuItemBIN,
            this.toolStripSeparator8,
            this.toolStripMenuItemCurvaRendimento,
            this.toolStripSeparator9,
            this.toolStripMenuItemVisualizar,
            this.toolStripMenuItemVisualizarPlanejar,
            this.toolStripSeparator10,
            this.toolStripMenuItemFecharPrograma});
            this.toolStripMenuItemArquivo.Name = "toolStripMenuItemArquivo";
            this.toolStripMenuItemArquivo.Size = new System.Drawing.Size(61, 20);
            this.toolStripMenuItemArquivo.Text = "&Arquivo";
            // 
            // toolStripMenuItemTAB
            // 
            this.toolStripMenuItemTAB.Name = "toolStripMenuItemTAB";
            this.toolStripMenuItemTAB.Size = new System.Drawing.Size(302, 22);
            this.toolStripMenuItemTAB.Tag = "0";
            this.toolStripMenuItemTAB.Text = "Criar Novo ArquivosDadosTAB.txt...";
            this.toolStripMenuItemTAB.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripMenuItemArquivoDados
            // 
            this.toolStripMenuItemArquivoDados.Name = "toolStripMenuItemArquivoDados";
            this.toolStripMenuItemArquivoDados.Size = new System.Drawing.Size(302, 22);
            this.toolStripMenuItemArquivoDados.Tag = "1";
            this.toolStripMenuItemArquivoDados.Text = "Criar Novo ArquivoDados.txt...";
            this.toolStripMenuItemArquivoDados.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(299, 6);
            // 
            // toolStripMenuItemNomesExames
            // 
            this.toolStripMenuItemNomesExames.Name = "toolStripMenuItemNomesExames";
            this.toolStripMenuItemNomesExames.Size = new System.Drawing.Size(302, 22);
            this.toolStripMenuItemNomesExames.Tag = "2";
            this.toolStripMenuItemNomesExames.Text = "Criar Novo ArquivoNomesExames.txt...";
            this.toolStripMenuItemNomesExames.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(299, 6);
            // 
            // toolStripMenuItemBIN
            // 
            this.toolStripMenuItemBIN.Name = "toolStripMenuItemBIN";
            this.toolStripMenuItemBIN.Size = new System.Drawing.Size(302, 22);
            this.toolStripMenuItemBIN.Tag = "3";
            this.toolStripMenuItemBIN.Text = "Criar Novo ArquivoImagensFantomas.bin...";
            this.toolStripMenuItemBIN.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(299, 6);
            // 
            // toolStripMenuItemCurvaRendimento
            // 
            this.toolStripMenuItemCurvaRendimento.Name = "toolStripMenuItemCurvaRendimento";
            this.toolStripMenuItemCurvaRendimento.Size = new System.Drawing.Size(302, 22);
            this.toolStripMenuItemCurvaRendimento.Tag = "4";
            this.toolStripMenuItemCurvaRendimento.Text = "Criar Novo ArquivoCurvasRendimento.txt...";
            this.toolStripMenuItemCurvaRendimento.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(299, 6);
            // 
            // toolStripMenuItemVisualizar
            // 
            this.toolStripMenuItemVisualizar.Name = "toolStripMenuItemVisualizar";
            this.toolStripMenuItemVisualizar.Size = new System.Drawing.Size(302, 22);
            this.toolStripMenuItemVisualizar.Tag = "5";
            this.toolStripMenuItemVisualizar.Text = "Visualizar Exame do ArquivoDados.txt...";
            this.toolStripMenuItemVisualizar.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripMenuItemVisualizarPlanejar
            // 
            this.toolStripMenuItemVisualizarPlanejar.Name = "toolStripMenuItemVisualizarPlanejar";
            this.toolStripMenuItemVisualizarPlanejar.Size = new System.Drawing.Size(302, 22);
            this.toolStripMenuItemVisualizarPlanejar.Tag = "6";
            this.toolStripMenuItemVisualizarPlanejar.Text = "Visualizar Exame Planejado...";
            this.toolStripMenuItemVisualizarPlanejar.Click += new System.EventHandler(this.arquivosToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(299, 6);
            // 
            // toolStripMenuItemFecharPrograma
            // 
            this.toolStripMenuItemFecharPrograma.Name = "toolStripMenuItemFecharPrograma";
            this.toolStripMenuItemFecharPrograma.Size = new System.Drawing.Size(302, 22);
            this.toolStripMenuItemFecharPrograma.Text = "&Sair";
            this.toolStripMenuItemFecharPrograma.Click += new System.EventHandler(this.buttonFecharPrograma_Click);
            // 
            // toolStripMenuItemAjuda
            // 
            this.toolStripMenuItemAjuda.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAjudaSobre});
            this.toolStripMenuItemAjuda.Name = "toolStripMenuItemAjuda";
            this.toolStripMenuItemAjuda.Size = new System.Drawing.Size(50, 20);
            this.toolStripMenuItemAjuda.Text = "Ajuda";
            // 
            // toolStripMenuItemAjudaSobre
            // 
            this.toolStripMenuItemAjudaSobre.Name = "toolStripMenuItemAjudaSobre";
            this.toolStripMenuItemAjudaSobre.Size = new System.Drawing.Size(186, 22);
            this.toolStripMenuItemAjudaSobre.Text = "Sobre o CALDose_X...";
            this.toolStripMenuItemAjudaSobre.Click += new System.EventHandler(this.sobreOCALDoseXToolStripMenuItem_Click);
            // 
            // Form1
            // 
            this.AcceptButton = this.buttonEntrar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::CALDose.Properties.Resources.CaldosePT;
            this.ClientSize = new System.Drawing.Size(770, 553);
            this.Controls.Add(this.menuStripCALDose);
            this.Controls.Add(this.buttonFecharPrograma);
            this.Controls.Add(this.buttonEntrar);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "CALDose_X - Cálculo de Dose Absorvida em Exames de Radiodiagnóstico";
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.menuStripCALDose.ResumeLayout(false);
            this.menuStripCALDose.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonEntrar;
        private System.Windows.Forms.Button buttonFecharPrograma;
        private System.Windows.Forms.ToolStripMenuItem arquivoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem criarArquivoDadosTABToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem criarNomesExamesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem criarArquivoImagensFantomasToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem criarArquivoCurvasRendimentoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem visualizarExameDoArquivoDadosTXTToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem visualizarExamePlanejadoToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem sairToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ajudaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem sobreOCALDoseXToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialogTXT;
        private System.Windows.Forms.ToolStripMenuItem criarArquivoDadosToolStripMenuItem;
        private System.Windows.Forms.SaveFileDialog saveFileDialogJPG;
        private System.Windows.Forms.MenuStrip menuStripCALDose;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemArquivo;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemTAB;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemArquivoDados;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNomesExames;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemBIN;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCurvaRendimento;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVisualizar;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVisualizarPlanejar;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemFecharPrograma;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAjuda;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAjudaSobre;
    }
}
