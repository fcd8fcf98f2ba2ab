/*
 * Lets the user choose a model, an exam, a projection and a field position, builds a key from
 * these choices, and uses it to find a line in the exam list held by kiti; the stored values on
 * that line are loaded into vtrDadosEntrada. The choices must come in order: the model fills the
 * exam combo, the exam sets the exam id and the side code, the projection sets its code, and only
 * the field position runs the lookup and enables the display button. That button overwrites six of
 * the values from the text boxes, hands the array and the picture box to
 * CGeraisCALDose.CriarImagemCampoFonte, and keeps the returned image. The form's Paint handler
 * draws that image only while bDesenhar is true, and every new choice clears the flag; the context
 * menu saves, prints or exits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;
using QualaLor;

namespace CLFormasSecundarias
{
    public class VisualizarPlanejar : Form
    {
        #region Variaveis globais

        /// <summary>
        /// bDesenhar gates the Paint handler: it is set only after an image was built, and every
        /// selection change clears it so that an image for older choices is not drawn.
        /// </summary>
        private bool bDesenhar, bLinguaPortuguesa;
        /// <summary>
        /// Last image returned by CriarImagemCampoFonte; it is painted on the form, saved and
        /// printed, and is assigned only when the display button succeeds.
        /// </summary>
        public Image imagemExame;
        private float arestaVoxel;
        /// <summary>
        /// Twelve planning values: the lookup fills them in file order, the text boxes overwrite
        /// slots 0, 1, 2, 6, 7 and 8, and slot 11 receives arestaVoxel before each lookup.
        /// </summary>
        float[] vtrDadosEntrada;
        /// <summary>
        /// Comma-separated exam lines taken from kiti for the standing or the supine models: field
        /// 0 is the id, field 1 the English name and field 2 the Portuguese name.
        /// </summary>
        List<string> strsListaIdExNomeExInglesPortugues;
        /// <summary>
        /// Combo texts in the form "id - name"; the selected text is matched back against this
        /// array.
        /// </summary>
        string[] strsExamesCombo;
        /// <summary>
        /// Parts of the lookup key: strFantoma is 1 to 4, strTipoExame is the two-character exam
        /// id, strProjecao is 1 to 8, strPosicaoCampo is 0 to 6, and the side code is "0", "1",
        /// "2", or "" when the side dialog was not confirmed.
        /// </summary>
        string legenda, strFantoma, strTipoExame,
               strProjecao, strPosicaoCampo, strNormal0Direita1Esquerda2;
        /// <summary>
        /// Decimal separator that replaces '.' in numeric text before Convert.ToSingle parses it.
        /// </summary>
        char separador;
        kitImagem kiti;
        private SaveFileDialog saveFileDialogJPG;
        #endregion Variaveis globais

        #region Construtor / Destrutor

        /// <summary>
        /// Disposes the designer container, which owns the context menu.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        #endregion Construtor / Destrutor

        #region Codigo gerado pelo Designer do VisualBasic 2003

        private IContainer components = null;
        private RadioButton radioButtonFASH_STA;
        private RadioButton radioButtonCampo6;
        private RadioButton radioButtonCampo5;
        private GroupBox groupBoxCampo;
        private RadioButton radioButtonCampo4;
        private RadioButton radioButtonCampo3;
        private RadioButton radioButtonCampo2;
        private RadioButton radioButtonCampo1;
        private RadioButton radioButtonCampo0;
        private RadioButton radioButtonOAD;
        private RadioButton radioButtonOPE;
        private PictureBox pictureBoxGrafico;
        private Button buttonCalcular;
        private RadioButton radioButtonOAE;
        private RadioButton radioButtonMASH_SUP;
        private GroupBox groupBoxProjecoes;
        private RadioButton radioButtonOPD;
        private RadioButton radioButtonLE;
        private RadioButton radioButtonLD;
        private RadioButton radioButtonPA;
        private RadioButton radioButtonAP;
        private ToolStripSeparator toolStripSeparator1;
        private RadioButton radioButtonMASH_STA;
        private ToolStripMenuItem salvarComoToolStripMenuItem;
        private ContextMenuStrip contextMenuStripVisualizar;
        private ToolStripMenuItem imprimirToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem fecharOCALDoseToolStripMenuItem;
        private RadioButton radioButtonFASH_SUP;
        private GroupBox groupBoxFantomas;
        private ComboBox comboBoxExames;
        private GroupBox groupBoxExames;
        private GroupBox groupBoxDadosPlanejamento;
        private TextBox textBoxFDD;
        private Label label6;
        private TextBox textBoxFH;
        private Label label5;
        private TextBox textBoxFW;
        private Label label4;
        private TextBox textBoxZS;
        private Label label3;
        private TextBox textBoxYS;
        private Label label2;
        private TextBox textBoxXS;
        private Label label1;

        // NOTA: o procedimento a seguir é exigido pelo Windows Form Designer
        // Pode ser modificado usando o Windows Form Designer.
        // Não o modifique usando o editor de códigos.
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radioButtonFASH_STA = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo6 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo5 = new System.Windows.Forms.RadioButton();
            this.groupBoxCampo = new System.Windows.Forms.GroupBox();
            this.radioButtonCampo4 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo3 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo2 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo1 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo0 = new System.Windows.Forms.RadioButton();
            this.radioButtonOAD = new System.Windows.Forms.RadioButton();
            this.radioButtonOPE = new System.Windows.Forms.RadioButton();
            this.pictureBoxGrafico = new System.Windows.Forms.PictureBox();
            this.buttonCalcular = new System.Windows.Forms.Button();
            this.radioButtonOAE = new System.Windows.Forms.RadioButton();
            this.radioButtonMASH_SUP = new System.Windows.Forms.RadioButton();
            this.groupBoxProjecoes = new System.Windows.Forms.GroupBox();
            this.radioButtonOPD = new System.Windows.Forms.RadioButton();
            this.radioButtonLE = new System.Windows.Forms.RadioButton();
            this.radioButtonLD = new System.Windows.Forms.RadioButton();
            this.radioButtonPA = new System.Windows.Forms.RadioButton();
            this.radioButtonAP = new System.Windows.Forms.RadioButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.radioButtonMASH_STA = new System.Windows.Forms.RadioButton();
            this.salvarComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripVisualizar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.fecharOCALDoseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.radioButtonFASH_SUP = new System.Windows.Forms.RadioButton();
            this.groupBoxFantomas = new System.Windows.Forms.GroupBox();
            this.comboBoxExames = new System.Windows.Forms.ComboBox();
            this.groupBoxExames = new System.Windows.Forms.GroupBox();
            this.groupBoxDadosPlanejamento = new System.Windows.Forms.GroupBox();
            this.textBoxFDD = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxFH = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxFW = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxZS = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxYS = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxXS = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxCampo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrafico)).BeginInit();
            this.groupBoxProjecoes.SuspendLayout();
            this.contextMenuStripVisualizar.SuspendLayout();
            this.groupBoxFantomas.SuspendLayout();
            this.groupBoxExames.SuspendLayout();
            this.groupBoxDadosPlanejamento.SuspendLayout();
            this.SuspendLayout();
            // 
            // radioButtonFASH_STA
            // 
            this.radioButtonFASH_STA.AutoSize = true;
            this.radioButtonFASH_STA.Location = new System.Drawing.Point(13, 19);
            this.radioButtonFASH_STA.Name = "radioButtonFASH_STA";
            this.radioButtonFASH_STA.Size = new System.Drawing.Size(179, 17);
            this.radioButtonFASH_STA.TabIndex = 0;
            this.radioButtonFASH_STA.Text = "Feminino em Posição Ortostática";
            this.radioButtonFASH_STA.UseVisualStyleBackColor = true;
            this.radioButtonFASH_STA.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
            // 
            // radioButtonCampo6
            // 
            this.radioButtonCampo6.AutoSize = true;
            this.radioButtonCampo6.Location = new System.Drawing.Point(20, 144);
            this.radioButtonCampo6.Name = "radioButtonCampo6";
            this.radioButtonCampo6.Size = new System.Drawing.Size(171, 17);
            this.radioButtonCampo6.TabIndex = 6;
            this.radioButtonCampo6.TabStop = true;
            this.radioButtonCampo6.Text = "Padrão + 2 cm para frente (YS)";
            this.radioButtonCampo6.UseVisualStyleBackColor = true;
            this.radioButtonCampo6.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo5
            // 
            this.radioButtonCampo5.AutoSize = true;
            this.radioButtonCampo5.Location = new System.Drawing.Point(20, 123);
            this.radioButtonCampo5.Name = "radioButtonCampo5";
            this.radioButtonCampo5.Size = new System.Drawing.Size(161, 17);
            this.radioButtonCampo5.TabIndex = 5;
            this.radioButtonCampo5.TabStop = true;
            this.radioButtonCampo5.Text = "Padrão + 2 cm para trás (YS)";
            this.radioButtonCampo5.UseVisualStyleBackColor = true;
            this.radioButtonCampo5.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // groupBoxCampo
            // 
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo6);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo5);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo4);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo3);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo2);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo1);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo0);
            this.groupBoxCampo.Location = new System.Drawing.Point(16, 405);
            this.groupBoxCampo.Name = "groupBoxCampo";
            this.groupBoxCampo.Size = new System.Drawing.Size(224, 177);
            this.groupBoxCampo.TabIndex = 3;
            this.groupBoxCampo.TabStop = false;
            this.groupBoxCampo.Text = "POSIÇÕES DO CAMPO";
            // 
            // radioButtonCampo4
            // 
            this.radioButtonCampo4.AutoSize = true;
            this.radioButtonCampo4.Location = new System.Drawing.Point(20, 102);
            this.radioButtonCampo4.Name = "radioButtonCampo4";
            this.radioButtonCampo4.Size = new System.Drawing.Size(181, 17);
            this.radioButtonCampo4.TabIndex = 4;
            this.radioButtonCampo4.TabStop = true;
            this.radioButtonCampo4.Text = "Padrão + 2 cm para a direita (XS)";
            this.radioButtonCampo4.UseVisualStyleBackColor = true;
            this.radioButtonCampo4.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo3
            // 
            this.radioButtonCampo3.AutoSize = true;
            this.radioButtonCampo3.Location = new System.Drawing.Point(20, 81);
            this.radioButtonCampo3.Name = "radioButtonCampo3";
            this.radioButtonCampo3.Size = new System.Drawing.Size(197, 17);
            this.radioButtonCampo3.TabIndex = 3;
            this.radioButtonCampo3.TabStop = true;
            this.radioButtonCampo3.Text = "Padrão + 2 cm para a esquerda (XS)";
            this.radioButtonCampo3.UseVisualStyleBackColor = true;
            this.radioButtonCampo3.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo2
            // 
            this.radioButtonCampo2.AutoSize = true;
            this.radioButtonCampo2.Location = new System.Drawing.Point(20, 60);
            this.radioButtonCampo2.Name = "radioButtonCampo2";
            this.radioButtonCampo2.Size = new System.Drawing.Size(169, 17);
            this.radioButtonCampo2.TabIndex = 2;
            this.radioButtonCampo2.TabStop = true;
            this.radioButtonCampo2.Text = "Padrão + 2 cm para baixo (ZS)";
            this.radioButtonCampo2.UseVisualStyleBackColor = true;
            this.radioButtonCampo2.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo1
            // 
            this.radioButtonCampo1.AutoSize = true;
            this.radioButtonCampo1.Location = new System.Drawing.Point(20, 39);
            this.radioButtonCampo1.Name = "radioButtonCampo1";
            this.radioButtonCampo1.Size = new System.Drawing.Size(166, 17);
            this.radioButtonCampo1.TabIndex = 1;
            this.radioButtonCampo1.TabStop = true;
            this.radioButtonCampo1.Text = "Padrão + 2 cm para cima (ZS)";
            this.radioButtonCampo1.UseVisualStyleBackColor = true;
            this.radioButtonCampo1.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo0
            // 
            this.radioButtonCampo0.AutoSize = true;
            this.radioButtonCampo0.Location = new System.Drawing.Point(20, 18);
            this.radioButtonCampo0.Name = "radioButtonCampo0";
            this.radioButtonCampo0.Size = new System.Drawing.Size(151, 17);
            this.radioButtonCampo0.TabIndex = 0;
            this.radioButtonCampo0.TabStop = true;
            this.radioButtonCampo0.Text = "Posição Padrão do Campo";
            this.radioButtonCampo0.UseVisualStyleBackColor = true;
            this.radioButtonCampo0.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonOAD
            // 
            this.radioButtonOAD.AutoSize = true;
            this.radioButtonOAD.Location = new System.Drawing.Point(20, 144);
            this.radioButtonOAD.Name = "radioButtonOAD";
            this.radioButtonOAD.Size = new System.Drawing.Size(167, 17);
            this.radioButtonOAD.TabIndex = 6;
            this.radioButtonOAD.TabStop = true;
            this.radioButtonOAD.Text = "Oblíqua Anterior Direita (RAO)";
            this.radioButtonOAD.UseVisualStyleBackColor = true;
            this.radioButtonOAD.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonOPE
            // 
            this.radioButtonOPE.AutoSize = true;
            this.radioButtonOPE.Location = new System.Drawing.Point(20, 123);
            this.radioButtonOPE.Name = "radioButtonOPE";
            this.radioButtonOPE.Size = new System.Drawing.Size(185, 17);
            this.radioButtonOPE.TabIndex = 5;
            this.radioButtonOPE.TabStop = true;
            this.radioButtonOPE.Text = "Oblíqua Posterior Esquerda (LPO)";
            this.radioButtonOPE.UseVisualStyleBackColor = true;
            this.radioButtonOPE.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // pictureBoxGrafico
            // 
            this.pictureBoxGrafico.Location = new System.Drawing.Point(257, 22);
            this.pictureBoxGrafico.Name = "pictureBoxGrafico";
            this.pictureBoxGrafico.Size = new System.Drawing.Size(730, 560);
            this.pictureBoxGrafico.TabIndex = 16;
            this.pictureBoxGrafico.TabStop = false;
            this.pictureBoxGrafico.Visible = false;
            // 
            // buttonCalcular
            // 
            this.buttonCalcular.Enabled = false;
            this.buttonCalcular.Location = new System.Drawing.Point(678, 599);
            this.buttonCalcular.Name = "buttonCalcular";
            this.buttonCalcular.Size = new System.Drawing.Size(309, 79);
            this.buttonCalcular.TabIndex = 5;
            this.buttonCalcular.Text = "Exibir Imagens...";
            this.buttonCalcular.UseVisualStyleBackColor = true;
            this.buttonCalcular.Click += new System.EventHandler(this.buttonCalcular_Click);
            // 
            // radioButtonOAE
            // 
            this.radioButtonOAE.AutoSize = true;
            this.radioButtonOAE.Location = new System.Drawing.Point(20, 165);
            this.radioButtonOAE.Name = "radioButtonOAE";
            this.radioButtonOAE.Size = new System.Drawing.Size(180, 17);
            this.radioButtonOAE.TabIndex = 7;
            this.radioButtonOAE.TabStop = true;
            this.radioButtonOAE.Text = "Oblíqua Anterior Esquerda (LAO)";
            this.radioButtonOAE.UseVisualStyleBackColor = true;
            this.radioButtonOAE.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonMASH_SUP
            // 
            this.radioButtonMASH_SUP.AutoSize = true;
            this.radioButtonMASH_SUP.Location = new System.Drawing.Point(13, 76);
            this.radioButtonMASH_SUP.Name = "radioButtonMASH_SUP";
            this.radioButtonMASH_SUP.Size = new System.Drawing.Size(167, 17);
            this.radioButtonMASH_SUP.TabIndex = 3;
            this.radioButtonMASH_SUP.Text = "Masculino em Posição Supina";
            this.radioButtonMASH_SUP.UseVisualStyleBackColor = true;
            this.radioButtonMASH_SUP.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
            // 
            // groupBoxProjecoes
            // 
            this.groupBoxProjecoes.Controls.Add(this.radioButtonOAE);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonOAD);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonOPE);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonOPD);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonLE);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonLD);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonPA);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonAP);
            this.groupBoxProjecoes.Location = new System.Drawing.Point(16, 202);
            this.groupBoxProjecoes.Name = "groupBoxProjecoes";
            this.groupBoxProjecoes.Size = new System.Drawing.Size(224, 197);
            this.groupBoxProjecoes.TabIndex = 2;
            this.groupBoxProjecoes.TabStop = false;
            this.groupBoxProjecoes.Text = "PROJEÇÕES";
            // 
            // radioButtonOPD
            // 
            this.radioButtonOPD.AutoSize = true;
            this.radioButtonOPD.Location = new System.Drawing.Point(20, 102);
            this.radioButtonOPD.Name = "radioButtonOPD";
            this.radioButtonOPD.Size = new System.Drawing.Size(172, 17);
            this.radioButtonOPD.TabIndex = 4;
            this.radioButtonOPD.TabStop = true;
            this.radioButtonOPD.Text = "Oblíqua Posterior Direita (RPO)";
            this.radioButtonOPD.UseVisualStyleBackColor = true;
            this.radioButtonOPD.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonLE
            // 
            this.radioButtonLE.AutoSize = true;
            this.radioButtonLE.Location = new System.Drawing.Point(20, 81);
            this.radioButtonLE.Name = "radioButtonLE";
            this.radioButtonLE.Size = new System.Drawing.Size(140, 17);
            this.radioButtonLE.TabIndex = 3;
            this.radioButtonLE.TabStop = true;
            this.radioButtonLE.Text = "Lateral Esquerda (LLAT)";
            this.radioButtonLE.UseVisualStyleBackColor = true;
            this.radioButtonLE.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonLD
            // 
            this.radioButtonLD.AutoSize = true;
            this.radioButtonLD.Location = new System.Drawing.Point(20, 60);
            this.radioButtonLD.Name = "radioButtonLD";
            this.radioButtonLD.Size = new System.Drawing.Size(127, 17);
            this.radioButtonLD.TabIndex = 2;
            this.radioButtonLD.TabStop = true;
            this.radioButtonLD.Text = "Lateral Direita (RLAT)";
            this.radioButtonLD.UseVisualStyleBackColor = true;
            this.radioButtonLD.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonPA
            // 
            this.radioButtonPA.AutoSize = true;
            this.radioButtonPA.Location = new System.Drawing.Point(20, 39);
            this.radioButtonPA.Name = "radioButtonPA";
            this.radioButtonPA.Size = new System.Drawing.Size(128, 17);
            this.radioButtonPA.TabIndex = 1;
            this.radioButtonPA.TabStop = true;
            this.radioButtonPA.Text = "Posterior-Anterior (PA)";
            this.radioButtonPA.UseVisualStyleBackColor = true;
            this.radioButtonPA.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonAP
            // 
            this.radioButtonAP.AutoSize = true;
            this.radioButtonAP.Location = new System.Drawing.Point(20, 18);
            this.radioButtonAP.Name = "radioButtonAP";
            this.radioButtonAP.Size = new System.Drawing.Size(128, 17);
            this.radioButtonAP.TabIndex = 0;
            this.radioButtonAP.TabStop = true;
            this.radioButtonAP.Text = "Anterior-Posterior (AP)";
            this.radioButtonAP.UseVisualStyleBackColor = true;
            this.radioButtonAP.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // radioButtonMASH_STA
            // 
            this.radioButtonMASH_STA.AutoSize = true;
            this.radioButtonMASH_STA.Location = new System.Drawing.Point(13, 57);
            this.radioButtonMASH_STA.Name = "radioButtonMASH_STA";
            this.radioButtonMASH_STA.Size = new System.Drawing.Size(185, 17);
            this.radioButtonMASH_STA.TabIndex = 2;
            this.radioButtonMASH_STA.Text = "Masculino em Posição Ortostática";
            this.radioButtonMASH_STA.UseVisualStyleBackColor = true;
            this.radioButtonMASH_STA.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
            // 
            // salvarComoToolStripMenuItem
            // 
            this.salvarComoToolStripMenuItem.Name = "salvarComoToolStripMenuItem";
            this.salvarComoToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.salvarComoToolStripMenuItem.Tag = "0";
            this.salvarComoToolStripMenuItem.Text = "&Salvar Como...";
            this.salvarComoToolStripMenuItem.Click += new System.EventHandler(this.visualizarToolStripMenuItem_Click);
            // 
            // contextMenuStripVisualizar
            // 
            this.contextMenuStripVisualizar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                    this.salvarComoToolStripMenuItem,
                    this.toolStripSeparator1,
                    this.imprimirToolStripMenuItem,
                    this.toolStripSeparator2,
                    this.fecharOCALDoseToolStripMenuItem});
            this.contextMenuStripVisualizar.Name = "contextMenuStripVisualizar";
            this.contextMenuStripVisualizar.Size = new System.Drawing.Size(171, 104);
            // 
            // imprimirToolStripMenuItem
            // 
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.imprimirToolStripMenuItem.Tag = "1";
            this.imprimirToolStripMenuItem.Text = "&Imprimir...";
            this.imprimirToolStripMenuItem.Click += new System.EventHandler(this.visualizarToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // fecharOCALDoseToolStripMenuItem
            // 
            this.fecharOCALDoseToolStripMenuItem.Name = "fecharOCALDoseToolStripMenuItem";
            this.fecharOCALDoseToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.fecharOCALDoseToolStripMenuItem.Tag = "2";
            this.fecharOCALDoseToolStripMenuItem.Text = "Fechar o CALDose";
            this.fecharOCALDoseToolStripMenuItem.Click += new System.EventHandler(this.visualizarToolStripMenuItem_Click);
            // 
            // radioButtonFASH_SUP
            // 
            this.radioButtonFASH_SUP.AutoSize = true;
            this.radioButtonFASH_SUP.Location = new System.Drawing.Point(13, 38);
            this.radioButtonFASH_SUP.Name = "radioButtonFASH_SUP";
            this.radioButtonFASH_SUP.Size = new System.Drawing.Size(161, 17);
            this.radioButtonFASH_SUP.TabIndex = 1;
            this.radioButtonFASH_SUP.Text = "Feminino em Posição Supina";
            this.radioButtonFASH_SUP.UseVisualStyleBackColor = true;
            this.radioButtonFASH_SUP.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
            // 
            // groupBoxFantomas
            // 
            this.groupBoxFantomas.Controls.Add(this.radioButtonMASH_SUP);
            this.groupBoxFantomas.Controls.Add(this.radioButtonMASH_STA);
            this.groupBoxFantomas.Controls.Add(this.radioButtonFASH_SUP);
            this.groupBoxFantomas.Controls.Add(this.radioButtonFASH_STA);
            this.groupBoxFantomas.Location = new System.Drawing.Point(16, 13);
            this.groupBoxFantomas.Name = "groupBoxFantomas";
            this.groupBoxFantomas.Size = new System.Drawing.Size(224, 109);
            this.groupBoxFantomas.TabIndex = 0;
            this.groupBoxFantomas.TabStop = false;
            this.groupBoxFantomas.Text = "PACIENTE ADULTO";
            // 
            // comboBoxExames
            // 
            this.comboBoxExames.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxExames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExames.ForeColor = System.Drawing.SystemColors.InfoText;
            this.comboBoxExames.FormattingEnabled = true;
            this.comboBoxExames.Location = new System.Drawing.Point(16, 24);
            this.comboBoxExames.MaxDropDownItems = 24;
            this.comboBoxExames.Name = "comboBoxExames";
            this.comboBoxExames.Size = new System.Drawing.Size(192, 21);
            this.comboBoxExames.TabIndex = 0;
            this.comboBoxExames.SelectedIndexChanged += new System.EventHandler(this.comboBoxExames_SelectedIndexChanged);
            // 
            // groupBoxExames
            // 
            this.groupBoxExames.Controls.Add(this.comboBoxExames);
            this.groupBoxExames.Location = new System.Drawing.Point(16, 128);
            this.groupBoxExames.Name = "groupBoxExames";
            this.groupBoxExames.Size = new System.Drawing.Size(224, 68);
            this.groupBoxExames.TabIndex = 1;
            this.groupBoxExames.TabStop = false;
            this.groupBoxExames.Text = "EXAMES";
            // 
            // groupBoxDadosPlanejamento
            // 
            this.groupBoxDadosPlanejamento.Controls.Add(this.textBoxFDD);
            this.groupBoxDadosPlanejamento.Controls.Add(this.label6);
            this.groupBoxDadosPlanejamento.Controls.Add(this.textBoxFH);
            this.groupBoxDadosPlanejamento.Controls.Add(this.label5);
            this.groupBoxDadosPlanejamento.Controls.Add(this.textBoxFW);
            this.groupBoxDadosPlanejamento.Controls.Add(this.label4);
            this.groupBoxDadosPlanejamento.Controls.Add(this.textBoxZS);
            this.groupBoxDadosPlanejamento.Controls.Add(this.label3);
            this.groupBoxDadosPlanejamento.Controls.Add(this.textBoxYS);
            this.groupBoxDadosPlanejamento.Controls.Add(this.label2);
            this.groupBoxDadosPlanejamento.Controls.Add(this.textBoxXS);
            this.groupBoxDadosPlanejamento.Controls.Add(this.label1);
            this.groupBoxDadosPlanejamento.Location = new System.Drawing.Point(17, 599);
            this.groupBoxDadosPlanejamento.Name = "groupBoxDadosPlanejamento";
            this.groupBoxDadosPlanejamento.Size = new System.Drawing.Size(627, 79);
            this.groupBoxDadosPlanejamento.TabIndex = 4;
            this.groupBoxDadosPlanejamento.TabStop = false;
            this.groupBoxDadosPlanejamento.Text = "Dados de Entrada (cm)";
            // 
            // textBoxFDD
            // 
            this.textBoxFDD.Location = new System.Drawing.Point(555, 37);
            this.textBoxFDD.Name = "textBoxFDD";
            this.textBoxFDD.Size = new System.Drawing.Size(61, 20);
            this.textBoxFDD.TabIndex = 5;
            this.textBoxFDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(575, 21);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "FDD";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxFH
            // 
            this.textBoxFH.Location = new System.Drawing.Point(446, 37);
            this.textBoxFH.Name = "textBoxFH";
            this.textBoxFH.Size = new System.Drawing.Size(61, 20);
            this.textBoxFH.TabIndex = 4;
            this.textBoxFH.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(466, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "FH";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxFW
            // 
            this.textBoxFW.Location = new System.Drawing.Point(337, 37);
            this.textBoxFW.Name = "textBoxFW";
            this.textBoxFW.Size = new System.Drawing.Size(61, 20);
            this.textBoxFW.TabIndex = 3;
            this.textBoxFW.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(357, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "FW";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxZS
            // 
            this.textBoxZS.Location = new System.Drawing.Point(228, 37);
            this.textBoxZS.Name = "textBoxZS";
            this.textBoxZS.Size = new System.Drawing.Size(61, 20);
            this.textBoxZS.TabIndex = 2;
            this.textBoxZS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(248, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "ZS";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxYS
            // 
            this.textBoxYS.Location = new System.Drawing.Point(119, 37);
            this.textBoxYS.Name = "textBoxYS";
            this.textBoxYS.Size = new System.Drawing.Size(61, 20);
            this.textBoxYS.TabIndex = 1;
            this.textBoxYS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(139, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "YS";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxXS
            // 
            this.textBoxXS.Location = new System.Drawing.Point(10, 37);
            this.textBoxXS.Name = "textBoxXS";
            this.textBoxXS.Size = new System.Drawing.Size(61, 20);
            this.textBoxXS.TabIndex = 0;
            this.textBoxXS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(30, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "XS";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // VisualizarPlanejar
            // 
            this.AcceptButton = this.buttonCalcular;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(1002, 691);
            this.ContextMenuStrip = this.contextMenuStripVisualizar;
            this.Controls.Add(this.groupBoxDadosPlanejamento);
            this.Controls.Add(this.groupBoxCampo);
            this.Controls.Add(this.pictureBoxGrafico);
            this.Controls.Add(this.buttonCalcular);
            this.Controls.Add(this.groupBoxProjecoes);
            this.Controls.Add(this.groupBoxFantomas);
            this.Controls.Add(this.groupBoxExames);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "VisualizarPlanejar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Visualizar Campo e Fonte Planejados";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VisualizarPlanejar_Paint);
            this.groupBoxCampo.ResumeLayout(false);
            this.groupBoxCampo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrafico)).EndInit();
            this.groupBoxProjecoes.ResumeLayout(false);
            this.groupBoxProjecoes.PerformLayout();
            this.contextMenuStripVisualizar.ResumeLayout(false);
            this.groupBoxFantomas.ResumeLayout(false);
            this.groupBoxFantomas.PerformLayout();
            this.groupBoxExames.ResumeLayout(false);
            this.groupBoxDadosPlanejamento.ResumeLayout(false);
            this.groupBoxDadosPlanejamento.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion Código gerado pelo Designer do VisualBasic 2003 ***

        #region Construtor
        /// <summary>
        /// Keeps the shared kiti and the save dialog for later use and reads the language flag from
        /// kiti; when the flag is false, every Portuguese label is replaced by English text, and
        /// legenda keeps the resulting caption.
        /// </summary>
        public VisualizarPlanejar(Icon icone,
                char separador, float arestaVoxel,
                          SaveFileDialog saveFileDialogJPG, kitImagem kiti)
        {
            InitializeComponent();//Necessario para suporte do Designer

            this.Icon = icone;
            this.separador = separador;
            this.arestaVoxel = arestaVoxel;
            this.saveFileDialogJPG = saveFileDialogJPG;
            this.kiti = kiti;
            bLinguaPortuguesa = kiti.bLinguaPortuguesa;
            vtrDadosEntrada = new float[12];
            legenda = this.Text;
            if (!bLinguaPortuguesa)
            {
                legenda = "Visualization Field and Source";
                this.Text = legenda;
                buttonCalcular.Text = "Display Image...";
                groupBoxDadosPlanejamento.Text = "Input Data (cm)";
                groupBoxFantomas.Text = "ADULT PATIENT";
                radioButtonFASH_STA.Text = "Female Standing";
                radioButtonFASH_SUP.Text = "Female Supine";
                radioButtonMASH_STA.Text = "Male Standing";
                radioButtonMASH_SUP.Text = "Male Supine";
                groupBoxExames.Text = "EXAMINATIONS";
                groupBoxProjecoes.Text = "PROJECTIONS";
                radioButtonLD.Text = "Right Lateral (RLAT)";
                radioButtonLE.Text = "Left Lateral (LLAT)";
                radioButtonOPD.Text = "Right Posterior Oblique (RPO)";
                radioButtonOPE.Text = "Left Posterior Oblique (LPO)";
                radioButtonOAD.Text = "Right Anterior Oblique (RAO)";
                radioButtonOAE.Text = "Left Anterior Oblique (LAO)";
                groupBoxCampo.Text = "FIELD POSITIONS";
                radioButtonCampo0.Text = "Standard Field Position";
                radioButtonCampo1.Text = "Standard + 2 cm up";
                radioButtonCampo2.Text = "Standard + 2 cm down";
                radioButtonCampo3.Text = "Standard + 2 cm towards left";
                radioButtonCampo4.Text = "Standard + 2 cm towards right";
                radioButtonCampo5.Text = "Standard + 2 cm towards back";
                radioButtonCampo6.Text = "Standard + 2 cm towards front";
                salvarComoToolStripMenuItem.Text = "Save As...";
                imprimirToolStripMenuItem.Text = "Print...";
                fecharOCALDoseToolStripMenuItem.Text = "Exit";
            }
        }
        #endregion Construtor

        #region Métodos

        #region visualizarToolStripMenuItem_Click
        /// <summary>
        /// Dispatches on the menu item's Tag string: "0" saves the current image through the shared
        /// dialog, "1" prints it, and "2" ends the application.
        /// </summary>
        private void visualizarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int nOpcao = Convert.ToInt16(((ToolStripMenuItem)sender).Tag);
            if (nOpcao == 0)//Salvar
            {
                if (imagemExame != null && saveFileDialogJPG.ShowDialog() == DialogResult.OK)
                    imagemExame.Save(saveFileDialogJPG.FileName);
            }
            else if (nOpcao == 1)//Imprimir
            {
                PrintDocument printDocument1 = new PrintDocument();
                PrintDialog printDialog1 = new PrintDialog();
                printDialog1.Document = printDocument1;
                //Permite que o usuário escolha sua impressora.
                if (printDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The page handler is attached only after the dialog is accepted; PrintPage
                    // leaves HasMorePages false, so Print produces one page.
                    printDocument1.PrintPage +=
                            new PrintPageEventHandler(this.Imprimir);
                    printDocument1.Print();
                }
                else MessageBox.Show("Impressão cancelada", "Informação");
            }
            else if (nOpcao == 2)//Sair
            {
                Application.Exit();
            }
        }
        #endregion visualizarToolStripMenuItem_Click

        #region Imprimir
        /// <summary>
        /// Fills the margin area with white, then draws the image at the top-left margin corner at
        /// its own size, without fitting it to the margins.
        /// </summary>
        private void Imprimir(object sender, PrintPageEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White, e.MarginBounds);
            if (imagemExame != null)
                e.Graphics.DrawImage(imagemExame, e.MarginBounds.Location);
        }
        #endregion Imprimir

        #region radioButtonFantomas_CheckedChanged
        /// <summary>
        /// Runs for both the button being unchecked and the one being checked; only the checked one
        /// acts.
        /// </summary>
        private void radioButtonFantomas_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton radioButtonAtivo = ((RadioButton)sender);
            if (radioButtonAtivo.Checked)
            {
                // TabIndex 0 to 3 gives "1" female standing, "2" female supine, "3" male standing
                // and "4" male supine, so odd codes take the standing exam list and even codes
                // take the supine one.
                strFantoma = (radioButtonAtivo.TabIndex + 1).ToString();
                if (strFantoma.Equals("1") || strFantoma.Equals("3"))
                    strsListaIdExNomeExInglesPortugues = kiti.strsListaIdExNomeExInglesPortugues_STA;
                else if (strFantoma.Equals("2") || strFantoma.Equals("4"))
                    strsListaIdExNomeExInglesPortugues = kiti.strsListaIdExNomeExInglesPortugues_SUP;
                // Each line is split on commas; a line "05,A,B" becomes "05 - B" in Portuguese and
                // "05 - A" in English.
                strsExamesCombo = new string[strsListaIdExNomeExInglesPortugues.Count];
                string[] strsSubLista;
                if (bLinguaPortuguesa)
                {
                    for (int i = 0; i < strsExamesCombo.Length; i++)
                    {
                        strsSubLista = strsListaIdExNomeExInglesPortugues[i].Split(
                                                                       new char[] { ',' });
                        strsExamesCombo[i] = string.Format(@"{0} - {1}",
                                                           strsSubLista[0],
                                                           strsSubLista[2]);
                    }
                }
                else
                {
                    for (int i = 0; i < strsExamesCombo.Length; i++)
                    {
                        strsSubLista = strsListaIdExNomeExInglesPortugues[i].Split(
                                                                       new char[] { ',' });
                        strsExamesCombo[i] = string.Format(@"{0} - {1}",
                                                           strsSubLista[0],
                                                           strsSubLista[1]);
                    }
                }
                // Refilling the combo drops the previous selection, so an exam must be chosen
                // again for the new model.
                comboBoxExames.Items.Clear();
                for (int i = 0; i < strsExamesCombo.Length; i++)
                    comboBoxExames.Items.Add(strsExamesCombo[i]);

                bDesenhar = false;
                this.Invalidate(true);
            }//fim if (radioButtonAtivo.Checked)
        }
        #endregion radioButtonFantomas_CheckedChanged

        #region funcaoExamesEsquerdaDireita
        /// <summary>
        /// Shows the modal side dialog and turns its result into a side code: "2" for left, "1" for
        /// right, and "" when bCalcular is false. No one-character substring in the lookup can
        /// equal "", so that result matches no stored line.
        /// </summary>
        private string funcaoExamesEsquerdaDireita()
        {
            ExamesEsquerdaDireita dlExamesEsquerdaDireita =
                                new ExamesEsquerdaDireita(
                                                         this.Icon, bLinguaPortuguesa);
            dlExamesEsquerdaDireita.ShowDialog();
            // This local hides the field of the same name; the caller assigns the returned value
            // to the field.
            string strNormal0Direita1Esquerda2 = "";
            if (dlExamesEsquerdaDireita.bCalcular)
            {
                if (dlExamesEsquerdaDireita.bExameEsquerda)
                    strNormal0Direita1Esquerda2 = "2";
                else strNormal0Direita1Esquerda2 = "1";
            }
            dlExamesEsquerdaDireita.Dispose();
            return strNormal0Direita1Esquerda2;
        }
        #endregion funcaoExamesEsquerdaDireita

        #region comboBoxExames_SelectedIndexChanged
        /// <summary>
        /// Finds the chosen text in strsExamesCombo, takes its first two characters as the exam id,
        /// and sets the side code: "0" by default, or the result of the side dialog for ids 01 to
        /// 04, 13 and 14.
        /// </summary>
        private void comboBoxExames_SelectedIndexChanged(object sender, EventArgs e)
        {
            bDesenhar = false;
            this.Invalidate(true);
            if (!comboBoxExames.Text.Equals(""))
            {
                for (int i = 0; i < strsExamesCombo.Length; i++)
                    if (comboBoxExames.Text.Equals(strsExamesCombo[i]))
                    {
                        strNormal0Direita1Esquerda2 = "0";
                        // Assumes every id has two characters, as in "05 - B".
                        strTipoExame = strsExamesCombo[i].Substring(0, 2);
                        if (strTipoExame.Equals("01") || strTipoExame.Equals("02") ||
                            strTipoExame.Equals("03") || strTipoExame.Equals("04") ||
                            strTipoExame.Equals("13") || strTipoExame.Equals("14"))
                            strNormal0Direita1Esquerda2 = funcaoExamesEsquerdaDireita();
                        break;
                    }
            }
            // Processes the pending repaint at once, so the old image disappears immediately.
            this.Update();
        }
        #endregion comboBoxExames_SelectedIndexChanged

        #region radioButtonProjecoes_CheckedChanged
        /// <summary>
        /// strProjecao runs from 1 for AP to 8 for LAO, following the buttons' TabIndex order.
        /// </summary>
        private void radioButtonProjecoes_CheckedChanged(object sender, EventArgs e)
        {
            bDesenhar = false;
            this.Invalidate(true);

            RadioButton radioButtonAtivo = ((RadioButton)sender);
            if (radioButtonAtivo.Checked)
                strProjecao = (1 + radioButtonAtivo.TabIndex).ToString();
        }
        #endregion radioButtonProjecoes_CheckedChanged

        #region radioButtonCampo_CheckedChanged
        /// <summary>
        /// Runs the lookup that the other selections prepare, so the field position should be
        /// picked last. Picking a model, exam or projection afterwards clears the image but keeps
        /// the old values until a field button is checked again.
        /// </summary>
        private void radioButtonCampo_CheckedChanged(object sender, EventArgs e)
        {
            bDesenhar = false;
            this.Invalidate(true);
            RadioButton radioButtonAtivo = ((RadioButton)sender);
            if (radioButtonAtivo.Checked)
            {
                // Unlike the other groups, the field code is the TabIndex itself, from 0 for the
                // standard position to 6.
                strPosicaoCampo = radioButtonAtivo.TabIndex.ToString();
                 // For example, model "1", exam "05" and projection "2" give the key "1052".
                 string str = String.Format(@"{0}{1}{2}",
                                            strFantoma, strTipoExame, strProjecao);
                 string strs, strNomeExame = "";
                 // Set before the loop, so slot 11 holds the voxel edge whenever the stored line
                 // has fewer values than slots.
                 vtrDadosEntrada[vtrDadosEntrada.Length - 1] = arestaVoxel;
                 string[] strsSubLista;
                for (int j = 0; j < kiti.strsListaDoArquivoNomesExames.Count; j++ )
                {
                    strs = kiti.strsListaDoArquivoNomesExames[j];
                    if (!String.IsNullOrEmpty(strs))
                    {
                        // A line qualifies when it starts with the key; for "1052", the characters
                        // at positions 6 and 7 must equal the field code and the side code, while
                        // positions 4 and 5 are not compared.
                        if (str.Equals(strs.Substring(0, str.Length)))
                        {
                            if (strs.Substring(str.Length + 2, 1).Equals(strPosicaoCampo) &&
                                 strs.Substring(str.Length + 3, 1).Equals(strNormal0Direita1Esquerda2))
                            {
                                // The line is split on single spaces: the first token is the exam
                                // name, and every later non-empty token is parsed into
                                // vtrDadosEntrada in order, so repeated spaces are skipped.
                                strsSubLista = strs.Split(new char[] { ' ' });
                                strNomeExame = strsSubLista[0];
                                int i1 = 0;
                                for (int i = 1; i < strsSubLista.Length; i++)
                                    if (!strsSubLista[i].Equals(""))
                                    {
                                        vtrDadosEntrada[i1] = Convert.ToSingle(
                                            strsSubLista[i].Replace('.', separador));
                                        i1++;
                                    }
                                // Only the first qualifying line is used.
                                break;
                            }
                        }
                    }
                }//fim for
                // An empty name means no line matched; in that case the display button keeps its
                // previous state.
                if (!strNomeExame.Equals(""))
                {
                    kiti.strNomeVisual = strNomeExame;
                    buttonCalcular.Enabled = true;
                    textBoxXS.Focus();
                }
                else
                {
                    // This message is in Portuguese whatever the language flag says; answering No
                    // leaves the form open with the previous values.
                    DialogResult dr = MessageBox.Show
                        ("O exame solicitado não existe no arquivo de dados." +
                         "\nDeseja fechar o programa?", "Atenção!",
                         MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        Application.Exit();
                    }
                }
            }//fim if (radioButtonAtivo.Checked)
        }
        #endregion radioButtonCampo_CheckedChanged

        #region buttonCalcular_Click
        /// <summary>
        /// Requires all six boxes to be filled. An empty box throws a message in the chosen
        /// language, and text that Convert.ToSingle cannot parse throws its own exception; the
        /// catch shows both. Slots 3 to 5 and 9 to 11 keep what the field lookup put there.
        /// </summary>
        private void buttonCalcular_Click(object sender, EventArgs e)
        {
            try
            {
                string strMsg = "Preencha as caixas com os dados de entrada!!!";
                if (!bLinguaPortuguesa)
                    strMsg = "Fill the text boxes with input data";
                string strTexto = textBoxXS.Text;
                if (strTexto.Equals("")) throw new Exception(strMsg);
                // With separador ',', the text "12.5" becomes "12,5" before it is parsed.
                vtrDadosEntrada[0] = Convert.ToSingle(strTexto.Replace('.', separador));

                strTexto = textBoxYS.Text;
                if (strTexto.Equals("")) throw new Exception(strMsg);
                vtrDadosEntrada[1] = Convert.ToSingle(strTexto.Replace('.', separador));

                strTexto = textBoxZS.Text;
                if (strTexto.Equals("")) throw new Exception(strMsg);
                vtrDadosEntrada[2] = Convert.ToSingle(strTexto.Replace('.', separador));

                strTexto = textBoxFW.Text;
                if (strTexto.Equals("")) throw new Exception(strMsg);
                vtrDadosEntrada[6] = Convert.ToSingle(strTexto.Replace('.', separador));

                strTexto = textBoxFH.Text;
                if (strTexto.Equals("")) throw new Exception(strMsg);
                vtrDadosEntrada[7] = Convert.ToSingle(strTexto.Replace('.', separador));

                strTexto = textBoxFDD.Text;
                if (strTexto.Equals("")) throw new Exception(strMsg);
                vtrDadosEntrada[8] = Convert.ToSingle(strTexto.Replace('.', separador));

                // kiti receives this array itself, not a copy, so later changes made in this form
                // are seen through kiti.
                kiti.vtrDadosEntrada = vtrDadosEntrada;
                kiti.pictureBoxGrafico = pictureBoxGrafico;
                imagemExame = CGeraisCALDose.CriarImagemCampoFonte(kiti);
                bDesenhar = true;
                this.Invalidate(true);
            }
            catch (Exception exep)
            {
                // A failed build leaves imagemExame and bDesenhar as they were.
                MessageBox.Show(exep.Message);
                textBoxXS.Focus();
            }
        }
        #endregion buttonCalcular_Click

        #region VisualizarPlanejar_Paint
        /// <summary>
        /// Draws on the form surface at the location of the hidden picture box, so the image fills
        /// the area that the box reserves.
        /// </summary>
        private void VisualizarPlanejar_Paint(object sender, PaintEventArgs e)
        {
            if (bDesenhar) e.Graphics.DrawImage(imagemExame,
                                                pictureBoxGrafico.Location);
        }
        #endregion VisualizarPlanejar_Paint
  
        #endregion Métodos
    }
}
