/*
 * Turns a chosen exam and normalization quantity into a table of organ doses or conversion
 * coefficients, then opens the window that shows it. The constructor caches the parameter ranges,
 * the patient lines and the exam code. The two groups of radio buttons then decide between doses
 * and coefficients, and which file extension (strExtAtual) to use; the calculate button appears
 * only after both choices. On click, the blocks of the four result files are cut from the
 * twelve-exam text and interpolated into one per-organ array by kVp, detector distance and skin
 * distance. That array is written as English lines and, for Portuguese, rewritten from those
 * lines. The lists and the array are shared fields, so funcaoObtemListaDados4Exames must run
 * before either list builder, and the English builder before the Portuguese one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QualaLor;
using System.Windows.Forms;

namespace CLFormasSecundarias
{
    /// <summary>
    /// A fixed dialog whose inputs come only through the constructor; each calculation starts from
    /// new lists built from those cached inputs, so choices made on earlier clicks do not leak into
    /// later tables.
    /// </summary>
    public class CalculosSaida : Form
    {        
        private GroupBox groupBoxCalculos;
        private RadioButton radioButtonCCS;
        private RadioButton radioButtonDoses;
        private GroupBox groupBoxINAK_ESAK_KAP;
        private TextBox textBoxNormalizacaoKAP;
        private RadioButton radioButtonNormalizacaoKAP;
        private TextBox textBoxNormalizacaoESAK;
        private RadioButton radioButtonNormalizacaoESAK;
        private TextBox textBoxNormalizacaoINAK;
        private RadioButton radioButtonNormalizacaoINAK;
        private Button buttonCalcular;

        private System.ComponentModel.IContainer components = null;

        private bool bLinguaPortuguesa;
        private float idade, mas, filtragemAluminio, grandezaNormalizacao;
        private FormularioCCS formularioCCS;
        private FormularioDoses formularioDose;
        private kitImagem kiti;

        /// <summary>
        /// Final per-organ pairs, in the row order of the organ table: X is the value under the
        /// Gy/Gy column (mGy/Gy*cm**2 for KAP), Y the percentage column. The English builder fills
        /// it and the Portuguese builder reads it back.
        /// </summary>
        private PointF[] vtptrDadosExameAtualCCCVFDD;

        /// <summary>
        /// Indices 0, 1 and 2 hold kVp, source-to-detector distance and source-to-skin distance,
        /// each as X minimum, Y user value and Z maximum; of indices 3 and 4 only Y is read, as the
        /// stored INAK and ESAK values.
        /// </summary>
        private ptreal3D[] vtptr3dDoseMinUsuarioMax;
        /// <summary>
        /// Entry n-1 belongs to projection digit n of the exam code; its STRY is the Portuguese
        /// projection text.
        /// </summary>
        private ptstr2D[] vtptstr2dIDsNomesProjecoes;
        /// <summary>
        /// Pairs of English and Portuguese organ labels, searched in order by substring when the
        /// Portuguese table is built.
        /// </summary>
        private ptstr2D[] vtstr2dNomesOrgaosSaidaInglesPortugues;
        
        private List<string> strsListaIdExNomeExInglesPortugues;
        private List<string> strsListaCCSInglesSaida;
        private List<string> strsListaCCSPortuguesSaida;
        /// <summary>
        /// For each of the four result files, the lines copied from strsListaDados12Exames, from
        /// the header line containing the file name through the first line containing MORTALITY.
        /// </summary>
        private List<string> strsListaDados4Exames;
        private List<string> strsListaDados12Exames;

        private string legenda, 
                       strExtAtual, strFantomaAtual, strIDExameAtual, strIDProjecaoAtual, strPosicaoCampoAtual,
                       strGrandezaNormalizacao, strKVP, strKVPMin, strKVPMax, strFDD, strFDDMin, strFDDMax, strFSD, strFSDMin, strFSDMax;

        /// <summary>
        /// Four result-file names without extension; index 0 carries the exam code read by the
        /// constructor, and the index order decides which block plays which role in the
        /// interpolation.
        /// </summary>
        private string[] strsHospitalPaciente, strsHospitalPacienteCCS,
                         strsNomeSemExt4Exames, strsNomeComExt4Exames, strsExt;
        /// <summary>
        /// Character put in place of '.' before text is parsed with Convert.ToSingle, so the parse
        /// works when it is the current culture's decimal mark; the Portuguese builder also pads
        /// numbers with it.
        /// </summary>
        private char separador;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts with the normalization radios disabled, their text boxes hidden and the calculate
        /// button hidden. radioButtonDosesCCS_CheckedChanged enables the radios and
        /// radioButtonNormalizacaoINAKESAKKAP_CheckedChanged reveals the button, so the user must
        /// pick in that order. Texts are set in Portuguese here and the constructor replaces them
        /// for English.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxCalculos = new GroupBox();
            this.radioButtonCCS = new RadioButton();
            this.radioButtonDoses = new RadioButton();
            this.groupBoxINAK_ESAK_KAP = new GroupBox();
            this.textBoxNormalizacaoKAP = new TextBox();
            this.radioButtonNormalizacaoKAP = new RadioButton();
            this.textBoxNormalizacaoESAK = new TextBox();
            this.radioButtonNormalizacaoESAK = new RadioButton();
            this.textBoxNormalizacaoINAK = new TextBox();
            this.radioButtonNormalizacaoINAK = new RadioButton();
            this.buttonCalcular = new Button();
            this.groupBoxCalculos.SuspendLayout();
            this.groupBoxINAK_ESAK_KAP.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCalculos
            // 
            this.groupBoxCalculos.Controls.Add(this.radioButtonCCS);
            this.groupBoxCalculos.Controls.Add(this.radioButtonDoses);
            this.groupBoxCalculos.Location = new Point(9, 8);
            this.groupBoxCalculos.Name = "groupBoxCalculos";
            this.groupBoxCalculos.Size = new Size(453, 53);
            this.groupBoxCalculos.TabIndex = 0;
            this.groupBoxCalculos.TabStop = false;
            this.groupBoxCalculos.Text = "ESCOLHA UMA OPÇÃO DE CÁLCULO";
            // 
            // radioButtonCCS
            // 
            this.radioButtonCCS.AutoSize = true;
            this.radioButtonCCS.Location = new Point(287, 21);
            this.radioButtonCCS.Name = "radioButtonCCS";
            this.radioButtonCCS.Size = new Size(141, 17);
            this.radioButtonCCS.TabIndex = 1;
            this.radioButtonCCS.Text = "CC (INAK, ESAK, AKAP)";
            this.radioButtonCCS.UseVisualStyleBackColor = true;
            this.radioButtonCCS.CheckedChanged += new EventHandler(this.radioButtonDosesCCS_CheckedChanged);
            // 
            // radioButtonDoses
            // 
            this.radioButtonDoses.AutoSize = true;
            this.radioButtonDoses.Location = new Point(32, 21);
            this.radioButtonDoses.Name = "radioButtonDoses";
            this.radioButtonDoses.Size = new Size(222, 17);
            this.radioButtonDoses.TabIndex = 0;
            this.radioButtonDoses.Text = "DOSE ABSORVIDA (INAK, ESAK, AKAP)";
            this.radioButtonDoses.UseVisualStyleBackColor = true;
            this.radioButtonDoses.CheckedChanged += new EventHandler(this.radioButtonDosesCCS_CheckedChanged);
            // 
            // groupBoxINAK_ESAK_KAP
            // 
            this.groupBoxINAK_ESAK_KAP.Controls.Add(this.textBoxNormalizacaoKAP);
            this.groupBoxINAK_ESAK_KAP.Controls.Add(this.radioButtonNormalizacaoKAP);
            this.groupBoxINAK_ESAK_KAP.Controls.Add(this.textBoxNormalizacaoESAK);
            this.groupBoxINAK_ESAK_KAP.Controls.Add(this.radioButtonNormalizacaoESAK);
            this.groupBoxINAK_ESAK_KAP.Controls.Add(this.textBoxNormalizacaoINAK);
            this.groupBoxINAK_ESAK_KAP.Controls.Add(this.radioButtonNormalizacaoINAK);
            this.groupBoxINAK_ESAK_KAP.Location = new Point(9, 72);
            this.groupBoxINAK_ESAK_KAP.Name = "groupBoxINAK_ESAK_KAP";
            this.groupBoxINAK_ESAK_KAP.Size = new Size(453, 106);
            this.groupBoxINAK_ESAK_KAP.TabIndex = 1;
            this.groupBoxINAK_ESAK_KAP.TabStop = false;
            this.groupBoxINAK_ESAK_KAP.Text = "ESCOLHA UMA GRANDEZA DE NORMALIZAÇÃO";
            // 
            // textBoxNormalizacaoKAP
            // 
            this.textBoxNormalizacaoKAP.Enabled = false;
            this.textBoxNormalizacaoKAP.Location = new Point(321, 70);
            this.textBoxNormalizacaoKAP.Name = "textBoxNormalizacaoKAP";
            this.textBoxNormalizacaoKAP.Size = new Size(100, 20);
            this.textBoxNormalizacaoKAP.TabIndex = 5;
            this.textBoxNormalizacaoKAP.TextAlign = HorizontalAlignment.Center;
            this.textBoxNormalizacaoKAP.Visible = false;
            // 
            // radioButtonNormalizacaoKAP
            // 
            this.radioButtonNormalizacaoKAP.AutoSize = true;
            this.radioButtonNormalizacaoKAP.Enabled = false;
            this.radioButtonNormalizacaoKAP.Location = new Point(32, 74);
            this.radioButtonNormalizacaoKAP.Name = "radioButtonNormalizacaoKAP";
            this.radioButtonNormalizacaoKAP.Size = new Size(250, 17);
            this.radioButtonNormalizacaoKAP.TabIndex = 2;
            this.radioButtonNormalizacaoKAP.TabStop = true;
            this.radioButtonNormalizacaoKAP.Text = "AKAP - Produto KERMA no Ar x Área (Gy * cm²)";
            this.radioButtonNormalizacaoKAP.UseVisualStyleBackColor = true;
            this.radioButtonNormalizacaoKAP.CheckedChanged += new EventHandler(this.radioButtonNormalizacaoINAKESAKKAP_CheckedChanged);
            // 
            // textBoxNormalizacaoESAK
            // 
            this.textBoxNormalizacaoESAK.Enabled = false;
            this.textBoxNormalizacaoESAK.Location = new Point(321, 46);
            this.textBoxNormalizacaoESAK.Name = "textBoxNormalizacaoESAK";
            this.textBoxNormalizacaoESAK.Size = new Size(100, 20);
            this.textBoxNormalizacaoESAK.TabIndex = 4;
            this.textBoxNormalizacaoESAK.TextAlign = HorizontalAlignment.Center;
            this.textBoxNormalizacaoESAK.Visible = false;
            // 
            // radioButtonNormalizacaoESAK
            // 
            this.radioButtonNormalizacaoESAK.AutoSize = true;
            this.radioButtonNormalizacaoESAK.Enabled = false;
            this.radioButtonNormalizacaoESAK.Location = new Point(32, 48);
            this.radioButtonNormalizacaoESAK.Name = "radioButtonNormalizacaoESAK";
            this.radioButtonNormalizacaoESAK.Size = new Size(252, 17);
            this.radioButtonNormalizacaoESAK.TabIndex = 1;
            this.radioButtonNormalizacaoESAK.TabStop = true;
            this.radioButtonNormalizacaoESAK.Text = "ESAK - KERMA na Superfície de Entrada (mGy)";
            this.radioButtonNormalizacaoESAK.UseVisualStyleBackColor = true;
            this.radioButtonNormalizacaoESAK.CheckedChanged += new EventHandler(this.radioButtonNormalizacaoINAKESAKKAP_CheckedChanged);
            // 
            // textBoxNormalizacaoINAK
            // 
            this.textBoxNormalizacaoINAK.Enabled = false;
            this.textBoxNormalizacaoINAK.Location = new Point(321, 22);
            this.textBoxNormalizacaoINAK.Name = "textBoxNormalizacaoINAK";
            this.textBoxNormalizacaoINAK.Size = new Size(100, 20);
            this.textBoxNormalizacaoINAK.TabIndex = 3;
            this.textBoxNormalizacaoINAK.TextAlign = HorizontalAlignment.Center;
            this.textBoxNormalizacaoINAK.Visible = false;
            // 
            // radioButtonNormalizacaoINAK
            // 
            this.radioButtonNormalizacaoINAK.AutoSize = true;
            this.radioButtonNormalizacaoINAK.Enabled = false;
            this.radioButtonNormalizacaoINAK.Location = new Point(32, 22);
            this.radioButtonNormalizacaoINAK.Name = "radioButtonNormalizacaoINAK";
            this.radioButtonNormalizacaoINAK.Size = new Size(202, 17);
            this.radioButtonNormalizacaoINAK.TabIndex = 0;
            this.radioButtonNormalizacaoINAK.TabStop = true;
            this.radioButtonNormalizacaoINAK.Text = "INAK - KERMA Incidente no Ar (mGy)";
            this.radioButtonNormalizacaoINAK.UseVisualStyleBackColor = true;
            this.radioButtonNormalizacaoINAK.CheckedChanged += new EventHandler(this.radioButtonNormalizacaoINAKESAKKAP_CheckedChanged);
            // 
            // buttonCalcular
            // 
            this.buttonCalcular.Location = new Point(9, 189);
            this.buttonCalcular.Name = "buttonCalcular";
            this.buttonCalcular.Size = new Size(453, 32);
            this.buttonCalcular.TabIndex = 2;
            this.buttonCalcular.Text = "Calcular...";
            this.buttonCalcular.UseVisualStyleBackColor = true;
            this.buttonCalcular.Visible = false;
            this.buttonCalcular.Click += new EventHandler(this.buttonCalcular_Click);
            // 
            // CalculosSaida
            // 
            this.AcceptButton = this.buttonCalcular;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(470, 228);
            this.Controls.Add(this.buttonCalcular);
            this.Controls.Add(this.groupBoxINAK_ESAK_KAP);
            this.Controls.Add(this.groupBoxCalculos);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CalculosSaida";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Cálculos de Dose";
            this.groupBoxCalculos.ResumeLayout(false);
            this.groupBoxCalculos.PerformLayout();
            this.groupBoxINAK_ESAK_KAP.ResumeLayout(false);
            this.groupBoxINAK_ESAK_KAP.PerformLayout();
            this.ResumeLayout(false);
        }
                                            
        /// <summary>
        /// Preconditions: vtptr3dDoseMinUsuarioMax has at least five entries, strsExt has three,
        /// strsNomeSemExt4Exames[0] has at least seven characters, and strsHospitalPaciente[3] has
        /// at least two space-separated words.
        /// </summary>
        public CalculosSaida(Icon icone, char separador, float mas, float filtragemAluminio, ptstr2D[] vtptstr2dIDsNomesProjecoes, ptreal3D[] vtptr3dDoseMinUsuarioMax, string[] strsHospitalPaciente, string[] strsHospitalPacienteCCS, string[] strsExt, string[] strsNomeSemExt4Exames, List<string> strsListaDados12Exames, kitImagem kiti)
        {
            InitializeComponent();

            this.Icon = icone;
            this.separador = separador;
            this.mas = mas; this.filtragemAluminio = filtragemAluminio;

            this.vtptstr2dIDsNomesProjecoes = vtptstr2dIDsNomesProjecoes;

            this.vtptr3dDoseMinUsuarioMax = vtptr3dDoseMinUsuarioMax;
            // Kept as text because the English builder both compares the user value with the
            // bounds by string equality and substitutes these strings inside result lines.
            strKVPMin = this.vtptr3dDoseMinUsuarioMax[0].X.ToString(); strKVP = this.vtptr3dDoseMinUsuarioMax[0].Y.ToString(); strKVPMax = this.vtptr3dDoseMinUsuarioMax[0].Z.ToString();
            strFDDMin = this.vtptr3dDoseMinUsuarioMax[1].X.ToString(); strFDD = this.vtptr3dDoseMinUsuarioMax[1].Y.ToString(); strFDDMax = this.vtptr3dDoseMinUsuarioMax[1].Z.ToString();
            // Convert.ToInt32 on a float rounds to the nearest whole number with ties to even, so
            // 84.5 gives "84"; the English builder later rewrites strFSD again, rounded to one
            // decimal.
            strFSDMin = this.vtptr3dDoseMinUsuarioMax[2].X.ToString(); strFSD = Convert.ToInt32(this.vtptr3dDoseMinUsuarioMax[2].Y).ToString(); strFSDMax = this.vtptr3dDoseMinUsuarioMax[2].Z.ToString();

            // Repeated spaces are collapsed and the second-to-last word is taken, so text ending
            // in "35 years" yields 35.
            this.strsHospitalPaciente = strsHospitalPaciente; idade = Convert.ToSingle(CGerais.StrComApenasUmEspaco(this.strsHospitalPaciente[3]).Split(' ')[CGerais.StrComApenasUmEspaco(this.strsHospitalPaciente[3]).Split(' ').Length - 2]);
            this.strsHospitalPacienteCCS = strsHospitalPacienteCCS;
            
            this.strsExt = strsExt;
            this.strsNomeSemExt4Exames = strsNomeSemExt4Exames;
            // Fixed character positions of the exam code: 0 is the phantom, 1 and 2 the exam ID, 3
            // the projection digit, 6 the field position.
            strFantomaAtual = this.strsNomeSemExt4Exames[0].Substring(0, 1); strIDExameAtual = this.strsNomeSemExt4Exames[0].Substring(1, 2); strIDProjecaoAtual = this.strsNomeSemExt4Exames[0].Substring(3, 1); strPosicaoCampoAtual = this.strsNomeSemExt4Exames[0].Substring(6, 1);
            
            this.strsListaDados12Exames = strsListaDados12Exames;

            this.kiti = kiti; bLinguaPortuguesa = kiti.bLinguaPortuguesa;
            // Phantoms 1 and 3 use one exam-name list and 2 and 4 the other; any other character
            // leaves strsListaIdExNomeExInglesPortugues unset.
            if (strFantomaAtual.Equals("1") || strFantomaAtual.Equals("3"))
                strsListaIdExNomeExInglesPortugues = kiti.strsListaIdExNomeExInglesPortugues_STA;
            else if (strFantomaAtual.Equals("2") || strFantomaAtual.Equals("4"))
                strsListaIdExNomeExInglesPortugues = kiti.strsListaIdExNomeExInglesPortugues_SUP;

            // Only English needs overriding, since the designer texts are Portuguese; the CC radio
            // text is the same in both languages and is left as set.
            if (!bLinguaPortuguesa)
            {
                legenda = "Calculations"; Text = legenda;

                groupBoxCalculos.Text = "OPTIONS";
                radioButtonDoses.Text = "ABSORBED DOSE (INAK, ESAK, AKAP)";
                groupBoxINAK_ESAK_KAP.Text = "SELECT A NORMALIZATION QUANTITY";
                radioButtonNormalizacaoINAK.Text = "INAK - Incident Air KERMA (mGy)";
                radioButtonNormalizacaoESAK.Text = "ESAK - Entrance Surface Air KERMA (mGy)";
                radioButtonNormalizacaoKAP.Text = "AKAP - Air KERMA Area Product (Gy * cm²)";

                buttonCalcular.Text = "Calculations...";
            }

            // Order matters: the Portuguese builder takes the first entry whose trimmed English
            // text contains the organ label, so repeated keys resolve to the earlier entry, and
            // the leading spaces of the WEIGHTED entries are removed by Trim before comparison.
            vtstr2dNomesOrgaosSaidaInglesPortugues = new ptstr2D[]
            {
                new ptstr2D("ADRENALS", "Glândulas Adrenais"),
                new ptstr2D("BLADDER WALL", "Bexiga"),
                new ptstr2D("BRAIN", "Cérebro"),
                new ptstr2D("BREASTS, glandular", "Seios, glândulas"),
                new ptstr2D("BREASTS,glandular", "Seios, glândulas"),
                new ptstr2D("COLON WALL", "Parede do Cólon"),
                new ptstr2D("ESAK/ESAK", "ESAK/ESAK"),
                new ptstr2D("ESAK/INAK (BACKSCATTER FACTOR)", "ESAK/INAK (Fator de Retroespalhamento)"),
                new ptstr2D("ESAK/AKAP", "ESAK/AKAP"),
                new ptstr2D("ESAK/AKAP", "ESAK/AKAP"),
                new ptstr2D("EXTRATHORARCIC AIRWAYS", "Vias Aéreas Extratorácicas"),
                new ptstr2D("EYES", "Olhos"),
                new ptstr2D("GALL BLADDER WALL", "Parede da Vesícula Biliar"),
                new ptstr2D("HEART WALL", "Parede do Coração"),
                new ptstr2D("KIDNEYS", "Rins"),
                new ptstr2D("LIVER", "Fígado"),
                new ptstr2D("LUNGS", "Pulmões"),
                new ptstr2D("LYMPHATIC NODES", "Nodos Linfáticos"),
                new ptstr2D("MAXIMUM BSC ABSORBED DOSE", "Máxima Dose Absorvida na BSC"),                
                new ptstr2D("MAXIMUM RBM ABSORBED DOSE", "Máxima Dose Absorvida na RBM"),
                new ptstr2D("OESOPHAGUS", "Esôfago"),
                new ptstr2D("ORAL MUCOSA", "Mucosa Oral"),
                new ptstr2D("OVARIES", "Ovários"),
                new ptstr2D("PANCREAS", "Pâncreas"),
                new ptstr2D("PROSTATE", "Próstata"),
                new ptstr2D("SALIVARY GLANDS", "Glândulas Salivares"),
                new ptstr2D("SKELETON AVERAGE", "Média no Esqueleto"),
                new ptstr2D("SKIN ENTRANCE 7.2cm X 7.2cm", "Entrada da Pele 7,2cm x 7,2cm"),
                new ptstr2D("SMALL INTESTINE WALL", "Parede do Intestino Delgado"),
                new ptstr2D("SPLEEN", "Baço"),
                new ptstr2D("STOMACH WALL", "Parede do Estômago"),
                new ptstr2D("TESTES", "Testículos"),
                new ptstr2D("THYMUS", "Timo"),
                new ptstr2D("THYROID", "Tireóide"),
                new ptstr2D("UTERUS", "Útero"),
                new ptstr2D(" WEIGHTED FASH DOSE", "Dose Feminina Ponderada no Corpo Inteiro"),
                new ptstr2D(" WEIGHTED MASH DOSE", "Dose Masculina Ponderada no Corpo Inteiro")
            };            
        }

        /// <summary>
        /// Both main radios share this handler, and it fires for the button being unchecked as
        /// well, so only the checked one acts. Unchecking the normalization radios fires their own
        /// handler, which hides the calculate button; after switching mode the user has to choose a
        /// normalization again.
        /// </summary>
        private void radioButtonDosesCCS_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton; bool bHabilitaCaixas = false;
            if (rb.Checked)
            {
                radioButtonNormalizacaoINAK.Enabled = true; radioButtonNormalizacaoESAK.Enabled = true;radioButtonNormalizacaoKAP.Enabled = true;
                radioButtonNormalizacaoINAK.Checked = false; radioButtonNormalizacaoESAK.Checked = false; radioButtonNormalizacaoKAP.Checked = false;

                if (rb == radioButtonDoses)
                {
                    buttonCalcular.Text = bLinguaPortuguesa ? "Calcular Doses Absorvidas em Órgãos e Tecidos..." : "Calculate Organ and Tissue Absorbed Doses...";
                    bHabilitaCaixas = true;
                }
                else if (rb == radioButtonCCS)
                {
                    buttonCalcular.Text = bLinguaPortuguesa ? "Mostrar Coeficientes de Conversão" : "Display Conversion Coefficients";
                    bHabilitaCaixas = false;
                }
                
                // Clearing stops a value typed in dose mode from surviving into the other mode; in
                // CC mode the boxes are also hidden, since coefficients need no absolute value.
                textBoxNormalizacaoINAK.Clear(); textBoxNormalizacaoESAK.Clear(); textBoxNormalizacaoKAP.Clear();

                textBoxNormalizacaoINAK.Enabled = bHabilitaCaixas; textBoxNormalizacaoESAK.Enabled = bHabilitaCaixas; textBoxNormalizacaoKAP.Enabled = bHabilitaCaixas;
                textBoxNormalizacaoINAK.Visible = bHabilitaCaixas; textBoxNormalizacaoESAK.Visible = bHabilitaCaixas; textBoxNormalizacaoKAP.Visible = bHabilitaCaixas;
            }
        }
                                             
        /// <summary>
        /// The button is hidden first and shown again only if the branch for the checked radio
        /// finishes without throwing. In dose mode the matching box is enabled, prefilled where
        /// possible and focused; in CC mode all boxes stay disabled and empty.
        /// </summary>
        private void radioButtonNormalizacaoINAKESAKKAP_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton; buttonCalcular.Visible = false;
            if (rb.Checked)
            {
                try
                {
                    string legendaMensagem = bLinguaPortuguesa ? "Escolha Dose Absoluta ou CC!!!" : "Choose Absorbed Dose or CC";
                    if (rb == radioButtonNormalizacaoINAK)
                    {
                        // INAK maps to strsExt[1], ESAK to strsExt[0] and KAP to strsExt[2];
                        // buttonCalcular_Click and the Portuguese heading test the same mapping.
                        strExtAtual = strsExt[1];
                        if (radioButtonDoses.Checked)
                        {
                            grandezaNormalizacao = vtptr3dDoseMinUsuarioMax[3].Y; strGrandezaNormalizacao = grandezaNormalizacao.ToString();
                            textBoxNormalizacaoINAK.Enabled = true; textBoxNormalizacaoESAK.Enabled = false; textBoxNormalizacaoKAP.Enabled = false;
                            // A stored value of zero counts as absent and leaves the box for the
                            // user to fill; a stored 1.236 is shown as 1.24.
                            if (grandezaNormalizacao != 0) textBoxNormalizacaoINAK.Text = Convert.ToString(Math.Round(grandezaNormalizacao, 2));
                            textBoxNormalizacaoESAK.Clear(); textBoxNormalizacaoKAP.Clear(); textBoxNormalizacaoINAK.Focus();
                        }
                        else if (radioButtonCCS.Checked)
                        {
                            textBoxNormalizacaoINAK.Enabled = false; textBoxNormalizacaoESAK.Enabled = false; textBoxNormalizacaoKAP.Enabled = false;
                            textBoxNormalizacaoINAK.Clear(); textBoxNormalizacaoESAK.Clear(); textBoxNormalizacaoKAP.Clear(); buttonCalcular.Focus();
                        }
                        else throw new Exception(legendaMensagem);
                    }
                    else if (rb == radioButtonNormalizacaoESAK)
                    {
                        strExtAtual = strsExt[0];
                        if (radioButtonDoses.Checked)
                        {
                            grandezaNormalizacao = vtptr3dDoseMinUsuarioMax[4].Y; strGrandezaNormalizacao = grandezaNormalizacao.ToString();
                            textBoxNormalizacaoINAK.Enabled = false; textBoxNormalizacaoESAK.Enabled = true; textBoxNormalizacaoKAP.Enabled = false;
                            if (grandezaNormalizacao != 0) textBoxNormalizacaoESAK.Text = Convert.ToString(Math.Round(grandezaNormalizacao, 2));
                            textBoxNormalizacaoINAK.Clear(); textBoxNormalizacaoKAP.Clear(); textBoxNormalizacaoESAK.Focus();					
                        }
                        else if (radioButtonCCS.Checked)
                        {
                            textBoxNormalizacaoINAK.Enabled = false; textBoxNormalizacaoESAK.Enabled = false; textBoxNormalizacaoKAP.Enabled = false;
                            textBoxNormalizacaoINAK.Clear(); textBoxNormalizacaoESAK.Clear(); textBoxNormalizacaoKAP.Clear(); buttonCalcular.Focus();
                        }
                        else throw new Exception(legendaMensagem);
                    }
                    else if (rb == radioButtonNormalizacaoKAP)
                    {
                        strExtAtual = strsExt[2];
                        if (radioButtonDoses.Checked)
                        {
                            textBoxNormalizacaoINAK.Enabled = false; textBoxNormalizacaoESAK.Enabled = false; textBoxNormalizacaoKAP.Enabled = true;
                            // No stored KAP value exists, so only text already in the box is
                            // taken; non-numeric text makes Convert.ToSingle throw, and the catch
                            // below shows the message.
                            if (!textBoxNormalizacaoKAP.Text.Equals("")) grandezaNormalizacao = Convert.ToSingle(textBoxNormalizacaoKAP.Text);
                            textBoxNormalizacaoESAK.Clear(); textBoxNormalizacaoINAK.Clear(); textBoxNormalizacaoKAP.Focus();
                        }
                        else if (radioButtonCCS.Checked)
                        {
                            textBoxNormalizacaoINAK.Enabled = false; textBoxNormalizacaoESAK.Enabled = false; textBoxNormalizacaoKAP.Enabled = false;
                            textBoxNormalizacaoINAK.Clear(); textBoxNormalizacaoESAK.Clear(); textBoxNormalizacaoKAP.Clear(); buttonCalcular.Focus();						
                        }
                        else throw new Exception(legendaMensagem);
                    }
                    buttonCalcular.Visible = true;
                }
                catch (Exception ex)
                {
                    // Any failure leaves the button hidden, so a calculation cannot start from a
                    // half-made choice.
                    MessageBox.Show(ex.Message); groupBoxCalculos.Focus();
                }
            }
        }

        /// <summary>
        /// Appends the current extension to the four names, extracts their blocks, builds the table
        /// in the UI language, and opens a non-modal result window; each click creates a new
        /// window, and every failure is shown as a message box.
        /// </summary>
        private void buttonCalcular_Click(object sender, EventArgs e)
        {
            try
            {
                // strExtAtual is set only by the normalization handler, so the button being
                // visible guarantees it holds one of the three extensions.
                strsNomeComExt4Exames = CGeraisCALDose.AdicionaExtNomesArquivos(strsNomeSemExt4Exames, strExtAtual);
                
                List<string> strsListaCCSInglesPortuguesSaida;
                strsListaDados4Exames = new List<string>();
                // Must run before the list builders, which read strsListaDados4Exames.
                funcaoObtemListaDados4Exames(strsListaDados4Exames);

                if (bLinguaPortuguesa)
                {
                    // The Portuguese builder builds the English list itself and works from it, so
                    // only the English branch calls the English builder directly.
                    funcaoObtemListaCCSPortuguesSaida();
                    strsListaCCSInglesPortuguesSaida = strsListaCCSPortuguesSaida;
                }
                else
                {
                    strsListaCCSInglesSaida = new List<string>();
                    funcaoObtemListaCCSInglesSaida(strsListaCCSInglesSaida);
                    strsListaCCSInglesPortuguesSaida = strsListaCCSInglesSaida;
                }
                    
                if (radioButtonDoses.Checked)
                {
                    string legendaMensagem = bLinguaPortuguesa ? "Informe o valor da grandeza de normalização!!!" : "Enter the value of the normalization quantity!";
                    // The value is read again from the box tied to the current extension, so edits
                    // made after the prefill count; an empty box stops the calculation with the
                    // prompt message.
                    if (strExtAtual.Equals(strsExt[0]))
                        if (!textBoxNormalizacaoESAK.Text.Equals("")) grandezaNormalizacao = Convert.ToSingle(textBoxNormalizacaoESAK.Text);
                        else throw new Exception(legendaMensagem);					
                    else if (strExtAtual.Equals(strsExt[1]))
                        if (!textBoxNormalizacaoINAK.Text.Equals("")) grandezaNormalizacao = Convert.ToSingle(textBoxNormalizacaoINAK.Text);
                        else throw new Exception(legendaMensagem);
                    else if (strExtAtual.Equals(strsExt[2]))
                        if (!textBoxNormalizacaoKAP.Text.Equals("")) grandezaNormalizacao = Convert.ToSingle(textBoxNormalizacaoKAP.Text);
                        else throw new Exception(legendaMensagem);
                    else throw new Exception(legendaMensagem);

                    formularioDose = new FormularioDoses(Icon, separador, bLinguaPortuguesa, mas, grandezaNormalizacao, strFantomaAtual, strsHospitalPaciente, strsListaCCSInglesPortuguesSaida);
                    formularioDose.Show();						
                }
                else if (radioButtonCCS.Checked)
                {
                    formularioCCS = new FormularioCCS(Icon, separador, bLinguaPortuguesa, strFantomaAtual, strsListaCCSInglesPortuguesSaida); formularioCCS.Show();					
                }
                else throw new Exception(bLinguaPortuguesa ? "Escolha Dose Absoluta ou CC!!!" : "Choose Absorbed Dose or CC");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message); groupBoxCalculos.Focus();
            }
        }

        /// <summary>
        /// Scans the twelve-exam lines and, for each header line that contains one of the four
        /// extended names, copies that block through its MORTALITY line. Blocks are stored in the
        /// order they appear in the source, not in name order. A block with no MORTALITY line runs
        /// the index past the list, and the exception reaches the click handler's message box.
        /// </summary>
        private void funcaoObtemListaDados4Exames(List<string> strsListaDados4ExamesSaida)
        {
            string strTemp;
            string strAuxiliar = "MORTALITY";
            int iContaQuatroArquivos = 0, iContadorGeral = 0;
            
            while (iContadorGeral < strsListaDados12Exames.Count)
            {
                strTemp = strsListaDados12Exames[iContadorGeral];
                for (int i = 0; i < strsNomeComExt4Exames.Length; i++)
                    if (!String.IsNullOrEmpty(strTemp) && strTemp.Contains(strsNomeComExt4Exames[i]))
                    {
                        do
                        {
                            strsListaDados4ExamesSaida.Add(strTemp);
                            // The pre-increment moves to the next line before the check, so the
                            // header is added once and the MORTALITY line that ends the loop is
                            // added after it.
                            strTemp = strsListaDados12Exames[++iContadorGeral];
                        }
                        while (!strTemp.Contains(strAuxiliar));

                        strsListaDados4ExamesSaida.Add(strTemp);

                        iContaQuatroArquivos++; break;
                    }

                // After a block the index sits on its MORTALITY line and the increment moves past
                // it; the scan returns once four blocks are collected, or ends at the list's end
                // with whatever was found.
                if (iContaQuatroArquivos == strsNomeComExt4Exames.Length) return; else iContadorGeral++;
            }
        }

        /// <summary>
        /// Writes the English table: header lines, a heading, the exposure lines of block 0 and the
        /// organ rows, with vtptrDadosExameAtualCCCVFDD filled on the way. When kVp and detector
        /// distance have no range, the lines are copied as they are; otherwise the four blocks are
        /// aligned and interpolated.
        /// </summary>
        private void funcaoObtemListaCCSInglesSaida(List<string> strsListaCCSInglesSaida)
        {
            for (int i = 0; i < strsHospitalPacienteCCS.Length; i++) strsListaCCSInglesSaida.Add(strsHospitalPacienteCCS[i]);
			strsListaCCSInglesSaida.Add(bLinguaPortuguesa ? "CONDIÇÕES DE EXPOSIÇÃO" : "EXPOSURE CONDITIONS");

			int iContaLinhasUteisMesmoExtEKVPeFDD = 0;
            string strExtTemp2MinutosPorExecucao = "ESAK/";
			// No interpolation runs when the user kVp and detector distance each equal both bounds
			// as text; the skin distance is not part of this test.
			if (strKVP.Equals(strKVPMin) && strKVP.Equals(strKVPMax) && strFDD.Equals(strFDDMin) && strFDD.Equals(strFDDMax))
			{
				for (int i = 1; i < strsListaDados4Exames.Count; i++)
				{
					if (!strsListaDados4Exames[i].Contains("AGE:")) strsListaCCSInglesSaida.Add(strsListaDados4Exames[i]);
                    // The count is set again at every ESAK/ line, so the last one wins. With 40
                    // lines and that line at index 10, the count is 40 - 10 - 3 = 27, covering
                    // indices 10 to 36 and leaving out the final three lines.
                    if (strsListaDados4Exames[i].Contains(strExtTemp2MinutosPorExecucao)) iContaLinhasUteisMesmoExtEKVPeFDD = strsListaDados4Exames.Count - i - 3;					
				}
             
				vtptrDadosExameAtualCCCVFDD = new PointF[iContaLinhasUteisMesmoExtEKVPeFDD];
				for (int i = 0; i < vtptrDadosExameAtualCCCVFDD.Length; i++)
				{
                    // With the example above, i from 0 to 26 reads indices 10 to 36; the last two
                    // words of each row become X and Y.
                    string[] strsTemp = CGerais.StrComApenasUmEspaco(strsListaDados4Exames[strsListaDados4Exames.Count - iContaLinhasUteisMesmoExtEKVPeFDD - 3 + i]).Split(' ');
					vtptrDadosExameAtualCCCVFDD[i] = new PointF(Convert.ToSingle(strsTemp[strsTemp.Length - 2].Replace('.', separador)), Convert.ToSingle(strsTemp[strsTemp.Length - 1].Replace('.', separador)));
				}
				// Rows whose X is 0 are left out of the table, as in the interpolation path.
				int iPrimeiraLinhaOrgao = strsListaCCSInglesSaida.Count - vtptrDadosExameAtualCCCVFDD.Length - 3;
				for (int i = vtptrDadosExameAtualCCCVFDD.Length - 1; i >= 0; i--)
					if (vtptrDadosExameAtualCCCVFDD[i].X == 0) strsListaCCSInglesSaida.RemoveAt(iPrimeiraLinhaOrgao + i);
			}
			else
			{
				// Interpolation path: block 0 supplies the descriptive lines with the user's kVp
				// and distances put in, then the organ rows of all four blocks are aligned, parsed
				// and interpolated.
				string strTemp;
				PointF ptrkVpMinLinhaSpectral = new PointF(0.0F, 0.0F), ptrkVpMaxLinhaSpectral = new PointF(0.0F, 0.0F), ptrfddMinLinhaSpectral = new PointF(0.0F, 0.0F), ptrfddMaxLinhaSpectral = new PointF(0.0F, 0.0F);
				PointF ptrPontoInterpoladoLinhaSpectral = new PointF(0.0F, 0.0F), ptrPontoInterpoladoTemp = new PointF(0.0F, 0.0F), ptrPontoInterpoladoTemp2 = new PointF(0.0F, 0.0F);
				string strSpectralMinEnergyAuxiliarAntigo = "", strSpectralMinEnergyAuxiliarNovo = "";
				int iLinhaTermino = 0;
				string strAuxiliar = "MORTALITY", strContinuaLeitura = "ORGAN/TISSUE";
				for (int i = 0; i < strsListaDados4Exames.Count; i++)
				{
					strTemp = strsListaDados4Exames[i];
					if (!String.IsNullOrEmpty(strTemp) && strTemp.Contains(strsNomeComExt4Exames[0]))
					{
						do
						{
							strTemp = strsListaDados4Exames[++i];
							// Only the tube-voltage line gets the user kVp, so the same digits
							// elsewhere in the block are left alone.
							if (strTemp.Contains(strKVPMin) && strTemp.Contains("kVcp")) strTemp = strTemp.Replace(strKVPMin, strKVP);
							if (strTemp.Contains("MEAN SPECTRAL ENERGY"))
							{
                                string[] strsTemp = CGerais.StrComApenasUmEspaco(strTemp.Replace('.', separador)).Split(' ');
								// Both texts are kept with '.' so they can be found later in the
								// copied line and replaced by the interpolated values; the PointF
								// holds the same two numbers parsed.
								strSpectralMinEnergyAuxiliarAntigo = strsTemp[3].Replace(',', '.'); strSpectralMinEnergyAuxiliarNovo = strsTemp[strsTemp.Length - 1].Replace(',', '.');
								ptrkVpMinLinhaSpectral = new PointF(Convert.ToSingle(strsTemp[3]), Convert.ToSingle(strsTemp[strsTemp.Length - 1]));								
							}
							if (strTemp.Contains("SOURCE-TO-DETECTOR")) strTemp = strTemp.Replace(strFDDMin, strFDD);
							if (strTemp.Contains("SOURCE-TO-SKIN"))
							{
								// strFSD is rewritten with one decimal and the line rebuilt as
								// "label: value cm": 85 becomes "85.0 cm", and a comma-culture
								// "85,3" becomes "85.3 cm".
								strFSD = Math.Round(Convert.ToSingle(strFSD), 1).ToString();
								string[] strsTemp = strTemp.Split(':');
								if (strFSD.Contains(".") || strFSD.Contains(",")) strTemp = String.Format("{0}: {1} cm", strsTemp[0], strFSD).Replace(',', '.');
								else strTemp = String.Format("{0}: {1}.0 cm", strsTemp[0], strFSD);
							}
							// The ORGAN/TISSUE heading is added before the loop test ends the
							// block, so the English table keeps its column heading.
							if (!strTemp.Contains("AGE:")) strsListaCCSInglesSaida.Add(strTemp);
						} while (!strTemp.Contains(strContinuaLeitura));

						break;
					}
				}
                
				List<string> strsListaLinhasExameInstKVPMinFDD = new List<string>();
				for (int i = 0; i < strsListaDados4Exames.Count; i++)
				{
					strTemp = strsListaDados4Exames[i];
					if (!String.IsNullOrEmpty(strTemp) && strTemp.Contains(strsNomeComExt4Exames[0]))
						while (true)
						{							
							strTemp = strsListaDados4Exames[++i];
							if (strTemp.Contains(strContinuaLeitura))
							{
								// The position of "Gy/Gy" in the heading marks where the organ
								// label column ends; one less than it is used as the label width
								// for every block.
								iLinhaTermino = strTemp.IndexOf("Gy/Gy");

								do
								{
									strTemp = strsListaDados4Exames[++i];
									strsListaLinhasExameInstKVPMinFDD.Add(strTemp);
								} while (!strTemp.Contains(strAuxiliar)); i = strsListaDados4Exames.Count;

								break;
							}
						}
				}

				iLinhaTermino = iLinhaTermino - 1;
				List<string> strsListaLinhasExameInstKVPMaxFDD = new List<string>();				
				for (int i = 0; i < strsListaDados4Exames.Count; i++)
				{
					strTemp = strsListaDados4Exames[i];
					// The same walk as for block 0, except that the MEAN SPECTRAL ENERGY test
					// comes before advancing; the header line is tested too, which it does not
					// match. Blocks 1, 2 and 3 supply their own spectral pair and organ rows.
					if (!String.IsNullOrEmpty(strTemp) && strTemp.Contains(strsNomeComExt4Exames[1]))
						while (true)
						{
							if (strTemp.Contains("MEAN SPECTRAL ENERGY"))
							{
                                string[] strsTemp = CGerais.StrComApenasUmEspaco(strTemp.Replace('.', separador)).Split(' ');
								ptrkVpMaxLinhaSpectral = new PointF(Convert.ToSingle(strsTemp[3]), Convert.ToSingle(strsTemp[strsTemp.Length - 1]));								
							}
							strTemp = strsListaDados4Exames[++i];
							if (strTemp.Contains(strContinuaLeitura))
							{
								do
								{
									strTemp = strsListaDados4Exames[++i];
									strsListaLinhasExameInstKVPMaxFDD.Add(strTemp);
								} while (!strTemp.Contains(strAuxiliar)); i = strsListaDados4Exames.Count;
								break;								
							}
						}
				}
				List<string> strsListaLinhasExameInstKVPMinFDDMax = new List<string>();
				for (int i = 0; i < strsListaDados4Exames.Count; i++)
				{
					strTemp = strsListaDados4Exames[i];
					if (!String.IsNullOrEmpty(strTemp) && strTemp.Contains(strsNomeComExt4Exames[2]))
						while (true)
						{
							if (strTemp.Contains("MEAN SPECTRAL ENERGY"))
							{
                                string[] strsTemp = CGerais.StrComApenasUmEspaco(strTemp.Replace('.', separador)).Split(' ');
								ptrfddMinLinhaSpectral = new PointF(Convert.ToSingle(strsTemp[3]), Convert.ToSingle(strsTemp[strsTemp.Length - 1]));								
							}
							strTemp = strsListaDados4Exames[++i];
							if (strTemp.Contains(strContinuaLeitura))
							{
								do
								{
									strTemp = strsListaDados4Exames[++i];
									strsListaLinhasExameInstKVPMinFDDMax.Add(strTemp);
								} while (!strTemp.Contains(strAuxiliar)); i = strsListaDados4Exames.Count;
								break;
							}
						}
				}
				List<string> strsListaLinhasExameInstKVPMinFDDMin = new List<string>();
				for (int i = 0; i < strsListaDados4Exames.Count; i++)
				{
					strTemp = strsListaDados4Exames[i];
					if (!String.IsNullOrEmpty(strTemp) && strTemp.Contains(strsNomeComExt4Exames[3]))
						while (true)
						{
							if (strTemp.Contains("MEAN SPECTRAL ENERGY"))
							{
                                string[] strsTemp = CGerais.StrComApenasUmEspaco(strTemp.Replace('.', separador)).Split(' ');
								ptrfddMaxLinhaSpectral = new PointF(Convert.ToSingle(strsTemp[3]), Convert.ToSingle(strsTemp[strsTemp.Length - 1]));								
							}
							strTemp = strsListaDados4Exames[++i];
							if (strTemp.Contains(strContinuaLeitura))
							{
								do
								{
									strTemp = strsListaDados4Exames[++i];
									strsListaLinhasExameInstKVPMinFDDMin.Add(strTemp);
								} while (!strTemp.Contains(strAuxiliar)); i = strsListaDados4Exames.Count;
								break;
							}
						}
				}

				// Filler numbers for an organ row missing from one block: X of 0 and a percentage
				// of 10.0.
				string strZeroPontoZeroDezLinhaTrabalho = String.Format("{0} {1}", "0.000", "10.0");

				List<string> strsListaLinhasExameInstKVPMinFDDMinMedia = new List<string>();
				// The three trailing lines of each list are not organ rows. Lists of 30, 30, 29
				// and 28 lines give a count of 27, and the first list with 30 lines, block 0's,
				// becomes the reference.
				iContaLinhasUteisMesmoExtEKVPeFDD = CGerais.Maximo(new int[] { strsListaLinhasExameInstKVPMinFDD.Count, strsListaLinhasExameInstKVPMaxFDD.Count, strsListaLinhasExameInstKVPMinFDDMax.Count, strsListaLinhasExameInstKVPMinFDDMin.Count }) - 3;
				vtptrDadosExameAtualCCCVFDD = new PointF[iContaLinhasUteisMesmoExtEKVPeFDD];
				if (strsListaLinhasExameInstKVPMinFDD.Count - 3 == iContaLinhasUteisMesmoExtEKVPeFDD) strsListaLinhasExameInstKVPMinFDDMinMedia = strsListaLinhasExameInstKVPMinFDD;
				else if (strsListaLinhasExameInstKVPMaxFDD.Count - 3 == iContaLinhasUteisMesmoExtEKVPeFDD) strsListaLinhasExameInstKVPMinFDDMinMedia = strsListaLinhasExameInstKVPMaxFDD;
				else if (strsListaLinhasExameInstKVPMinFDDMax.Count - 3 == iContaLinhasUteisMesmoExtEKVPeFDD) strsListaLinhasExameInstKVPMinFDDMinMedia = strsListaLinhasExameInstKVPMinFDDMax;
				else if (strsListaLinhasExameInstKVPMinFDDMin.Count - 3 == iContaLinhasUteisMesmoExtEKVPeFDD) strsListaLinhasExameInstKVPMinFDDMinMedia = strsListaLinhasExameInstKVPMinFDDMin;
				
				// Aligns the four lists row by row to the reference labels. If block 2 lacks the
				// organ on reference row 20, a copy of the reference label plus the filler is
				// inserted at 20, pushing its later rows down, so row i names the same organ in
				// every list.
				for (int i = 0; i < iContaLinhasUteisMesmoExtEKVPeFDD; i++)
				{
					strAuxiliar = strsListaLinhasExameInstKVPMinFDDMinMedia[i].Substring(0, iLinhaTermino);
					if (!strsListaLinhasExameInstKVPMinFDD[i].Substring(0, iLinhaTermino).Equals(strAuxiliar)) strsListaLinhasExameInstKVPMinFDD.Insert(i, strsListaLinhasExameInstKVPMinFDDMinMedia[i].Substring(0, iLinhaTermino) + strZeroPontoZeroDezLinhaTrabalho);
					if (!strsListaLinhasExameInstKVPMinFDDMin[i].Substring(0, iLinhaTermino).Equals(strAuxiliar)) strsListaLinhasExameInstKVPMinFDDMin.Insert(i, strsListaLinhasExameInstKVPMinFDDMinMedia[i].Substring(0, iLinhaTermino) + strZeroPontoZeroDezLinhaTrabalho);					
					if (!strsListaLinhasExameInstKVPMaxFDD[i].Substring(0, iLinhaTermino).Equals(strAuxiliar)) strsListaLinhasExameInstKVPMaxFDD.Insert(i, strsListaLinhasExameInstKVPMinFDDMinMedia[i].Substring(0, iLinhaTermino) + strZeroPontoZeroDezLinhaTrabalho);
					if (!strsListaLinhasExameInstKVPMinFDDMax[i].Substring(0, iLinhaTermino).Equals(strAuxiliar)) strsListaLinhasExameInstKVPMinFDDMax.Insert(i, strsListaLinhasExameInstKVPMinFDDMinMedia[i].Substring(0, iLinhaTermino) + strZeroPontoZeroDezLinhaTrabalho);
				}

				// Each aligned row gives its last two words as X and Y, with '.' replaced by
				// separador for parsing.
				PointF[] vtptrkVpMinFDDminOrgan = new PointF[iContaLinhasUteisMesmoExtEKVPeFDD];
				for (int i = 0; i < iContaLinhasUteisMesmoExtEKVPeFDD; i++)
				{                    
                    string[] strsTemp = CGerais.StrComApenasUmEspaco(strsListaLinhasExameInstKVPMinFDD[i]).Split(' ');
					vtptrkVpMinFDDminOrgan[i] = new PointF(Convert.ToSingle(strsTemp[strsTemp.Length - 2].Replace('.', separador)), Convert.ToSingle(strsTemp[strsTemp.Length - 1].Replace('.', separador)));
				}

				PointF[] vtptrkVpMinFDDmaxOrgan = new PointF[iContaLinhasUteisMesmoExtEKVPeFDD];
                for (int i = 0; i < iContaLinhasUteisMesmoExtEKVPeFDD; i++)
				{                    
					string[] strsTemp = CGerais.StrComApenasUmEspaco(strsListaLinhasExameInstKVPMaxFDD[i]).Split(' ');
					vtptrkVpMinFDDmaxOrgan[i] = new PointF(Convert.ToSingle(strsTemp[strsTemp.Length - 2].Replace('.', separador)), Convert.ToSingle(strsTemp[strsTemp.Length - 1].Replace('.', separador)));
				}

				PointF[] vtptrkVpMaxFDDminOrgan = new PointF[iContaLinhasUteisMesmoExtEKVPeFDD];
				for (int i = 0; i < iContaLinhasUteisMesmoExtEKVPeFDD; i++)
				{                 
					string[] strsTemp = CGerais.StrComApenasUmEspaco(strsListaLinhasExameInstKVPMinFDDMax[i]).Split(' ');
					vtptrkVpMaxFDDminOrgan[i] = new PointF(Convert.ToSingle(strsTemp[strsTemp.Length - 2].Replace('.', separador)), Convert.ToSingle(strsTemp[strsTemp.Length - 1].Replace('.', separador)));
				}

				PointF[] vtptrkVpMaxFDDmaxOrgan = new PointF[iContaLinhasUteisMesmoExtEKVPeFDD];
				for (int i = 0; i < iContaLinhasUteisMesmoExtEKVPeFDD; i++)
				{
					string[] strsTemp = CGerais.StrComApenasUmEspaco(strsListaLinhasExameInstKVPMinFDDMin[i]).Split(' ');
					vtptrkVpMaxFDDmaxOrgan[i] = new PointF(Convert.ToSingle(strsTemp[strsTemp.Length - 2].Replace('.', separador)), Convert.ToSingle(strsTemp[strsTemp.Length - 1].Replace('.', separador)));
				}

				//Interpolação em duas etapas; primeiro interpola em função do kVp p/ achar energias espectrais; depois interpola em função da FDD com as energias espectrais resultantes
				float kVpMin = Convert.ToSingle(strKVPMin), kVp = Convert.ToSingle(strKVP), kVpMax = Convert.ToSingle(strKVPMax);
				float fddMin = Convert.ToSingle(strFDDMin), fdd = Convert.ToSingle(strFDD), fddMax = Convert.ToSingle(strFDDMax);
				// Three cases: with a fixed kVp only the detector distance is interpolated,
				// between blocks 0 and 2; with a fixed detector distance only kVp is interpolated,
				// between blocks 0 and 1; otherwise kVp first, for blocks 0 to 1 and 2 to 3, and
				// then the detector distance across both results.
				if (strKVP.Equals(strKVPMin) && strKVP.Equals(strKVPMax)) ptrPontoInterpoladoLinhaSpectral = new PointF(ptrkVpMinLinhaSpectral.X, CGerais.InterpolacaoLinear(fdd, new PointF(fddMin, ptrkVpMinLinhaSpectral.Y), new PointF(fddMax, ptrfddMinLinhaSpectral.Y)));
				else
					if (strFDD.Equals(strFDDMin) && strFDD.Equals(strFDDMax)) ptrPontoInterpoladoLinhaSpectral = new PointF(CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, ptrkVpMinLinhaSpectral.X), new PointF(kVpMax, ptrkVpMaxLinhaSpectral.X)), CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, ptrkVpMinLinhaSpectral.Y), new PointF(kVpMax, ptrkVpMaxLinhaSpectral.Y)));
					else
					{
						// With kVpMin 60, kVp 70 and kVpMax 80 the point lies halfway, so spectral
						// energies of 40.0 from block 0 and 46.0 from block 1 give 43.0 for a
						// straight-line InterpolacaoLinear.
						ptrPontoInterpoladoTemp = new PointF(CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, ptrkVpMinLinhaSpectral.X), new PointF(kVpMax, ptrkVpMaxLinhaSpectral.X)), CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, ptrkVpMinLinhaSpectral.Y), new PointF(kVpMax, ptrkVpMaxLinhaSpectral.Y)));
						ptrPontoInterpoladoTemp2 = new PointF(CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, ptrfddMinLinhaSpectral.X), new PointF(kVpMax, ptrfddMaxLinhaSpectral.X)), CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, ptrfddMinLinhaSpectral.Y), new PointF(kVpMax, ptrfddMaxLinhaSpectral.Y)));
						ptrPontoInterpoladoLinhaSpectral = new PointF(CGerais.InterpolacaoLinear(fdd, new PointF(fddMin, ptrPontoInterpoladoTemp.X), new PointF(fddMax, ptrPontoInterpoladoTemp2.X)), CGerais.InterpolacaoLinear(fdd, new PointF(fddMin, ptrPontoInterpoladoTemp.Y), new PointF(fddMax, ptrPontoInterpoladoTemp2.Y)));
					}
                
				// Only the first MEAN SPECTRAL ENERGY line, the one copied from block 0, is
				// rewritten with the interpolated pair.
				for (int i = 0; i < strsListaCCSInglesSaida.Count; i++) 
					if (strsListaCCSInglesSaida[i].Contains("MEAN SPECTRAL ENERGY"))
					{
						// X gets one decimal with '.', so 43 becomes "43.0"; Y gets two, so 0.5
						// becomes "0.50" and 1 becomes "1.00".
						string strAuxiliarSpectralMinEnergyNovo = Math.Round(ptrPontoInterpoladoLinhaSpectral.X, 1).ToString().Replace(',', '.');
						if (!strAuxiliarSpectralMinEnergyNovo.Contains(".")) strAuxiliarSpectralMinEnergyNovo += ".0";
                        
                        string strValorAuxiliarOrgan = Math.Round(ptrPontoInterpoladoLinhaSpectral.Y, 2).ToString().Replace(',', '.');
						if (!strValorAuxiliarOrgan.Contains(".")) strValorAuxiliarOrgan += ".00";
                        else
						{
							string[] strsTemp = strValorAuxiliarOrgan.Split('.'); if (strsTemp[1].Length == 1) strValorAuxiliarOrgan += "0";
						}
                        
						// String.Replace swaps every occurrence in the line, first of the old
						// energy text, then of the old last value, with the second replace working
						// on the already-changed line.
						strsListaCCSInglesSaida[i] = strsListaCCSInglesSaida[i].Replace(strSpectralMinEnergyAuxiliarAntigo, strAuxiliarSpectralMinEnergyNovo);
						strsListaCCSInglesSaida[i] = strsListaCCSInglesSaida[i].Replace(strSpectralMinEnergyAuxiliarNovo, strValorAuxiliarOrgan);
						
						break;
					}

				// First stage per organ: kVp interpolation for the pairs from blocks 0 and 1 and
				// from blocks 2 and 3; with a fixed kVp, blocks 0 and 2 are taken as they are.
				PointF[] vtptrFDDminTemp = new PointF[iContaLinhasUteisMesmoExtEKVPeFDD]; PointF[] vtptrFDDmaxTemp = new PointF[iContaLinhasUteisMesmoExtEKVPeFDD];
				for (int i = 0; i < vtptrFDDminTemp.Length; i++)
				{
					if (strKVP.Equals(strKVPMin) && strKVP.Equals(strKVPMax))
					{
						vtptrFDDminTemp[i] = vtptrkVpMinFDDminOrgan[i]; vtptrFDDmaxTemp[i] = vtptrkVpMaxFDDminOrgan[i];
					}
					else
					{
						vtptrFDDminTemp[i] = new PointF(CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, vtptrkVpMinFDDminOrgan[i].X), new PointF(kVpMax, vtptrkVpMinFDDmaxOrgan[i].X)), CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, vtptrkVpMinFDDminOrgan[i].Y), new PointF(kVpMax, vtptrkVpMinFDDmaxOrgan[i].Y)));
						// With a fixed detector distance both intermediate arrays hold the same
						// points, which lets the next step take them directly.
						if (strFDD.Equals(strFDDMin) && strFDD.Equals(strFDDMax)) vtptrFDDmaxTemp[i] = vtptrFDDminTemp[i];						
						else vtptrFDDmaxTemp[i] = new PointF(CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, vtptrkVpMaxFDDminOrgan[i].X), new PointF(kVpMax, vtptrkVpMaxFDDmaxOrgan[i].X)), CGerais.InterpolacaoLinear(kVp, new PointF(kVpMin, vtptrkVpMaxFDDminOrgan[i].Y), new PointF(kVpMax, vtptrkVpMaxFDDmaxOrgan[i].Y)));
					}
                }

				vtptrDadosExameAtualCCCVFDD = new PointF[iContaLinhasUteisMesmoExtEKVPeFDD];
				// The last stage runs over the source-to-skin range held at index 2, using strFSD
				// as rounded earlier.
				float fddMinSpectrum = Convert.ToSingle(strFSDMin), fddMaxSpectrum = Convert.ToSingle(strFSDMax), fddSpectrum = Convert.ToSingle(strFSD);
				for (int i = 0; i < vtptrDadosExameAtualCCCVFDD.Length; i++)
				{
					// Equal intermediate points mean there is nothing to interpolate, so the first
					// is used as it is.
					if (vtptrFDDminTemp[i] == vtptrFDDmaxTemp[i]) vtptrDadosExameAtualCCCVFDD[i] = vtptrFDDminTemp[i];
					else
						vtptrDadosExameAtualCCCVFDD[i] = new PointF(CGerais.InterpolacaoLinear(fddSpectrum, new PointF(fddMinSpectrum, vtptrFDDminTemp[i].X), new PointF(fddMaxSpectrum, vtptrFDDmaxTemp[i].X)), CGerais.InterpolacaoLinear(fddSpectrum, new PointF(fddMinSpectrum, vtptrFDDminTemp[i].Y), new PointF(fddMaxSpectrum, vtptrFDDmaxTemp[i].Y)));					
				}

				// The reference rows give each organ its label and positions; their numbers are
				// replaced by the interpolated ones.
				for (int i = 0; i < strsListaLinhasExameInstKVPMinFDDMinMedia.Count; i++)
				{
					string strOrgao = strsListaLinhasExameInstKVPMinFDDMinMedia[i];
					if (i < iContaLinhasUteisMesmoExtEKVPeFDD)
					{
						string[] strsTemp = CGerais.StrComApenasUmEspaco(strOrgao).Split(' ');
						if (vtptrDadosExameAtualCCCVFDD[i].X != 0)
						{
							string strAuxiliar1 = Convert.ToString(Math.Round(vtptrDadosExameAtualCCCVFDD[i].X, 3)).Replace(',', '.'), strAuxiliar2 = Convert.ToString(Math.Round(vtptrDadosExameAtualCCCVFDD[i].Y, 2)).Replace(',', '.');
							// X is padded to five characters and Y to four: 0.12 becomes "0.120",
							// 0.1 becomes "0.100", 1 becomes "1.000", while 5.3 becomes "5.30" and
							// 5 becomes "5.00".
							if (strAuxiliar1.Length != 5)
							{
								if (strAuxiliar1.Length == 4) strAuxiliar1 += "0"; else if (strAuxiliar1.Length == 3) strAuxiliar1 += "00"; else if (strAuxiliar1.Length == 2) strAuxiliar1 += "000"; else strAuxiliar1 += ".000";
							}
							if (strAuxiliar2.Length != 4)
							{
								if (strAuxiliar2.Length == 3) strAuxiliar2 += "0"; else strAuxiliar2 += ".00";
							}
							// Replace swaps every occurrence of the old number text in the row,
							// label included. Rows whose interpolated X is exactly 0 are left out
							// of the table.
							strOrgao = strOrgao.Replace(strsTemp[strsTemp.Length - 2], strAuxiliar1); strOrgao = strOrgao.Replace(strsTemp[strsTemp.Length - 1], strAuxiliar2);
							
                            strsListaCCSInglesSaida.Add(strOrgao);
						}
					} else strsListaCCSInglesSaida.Add(strOrgao);
				}
			}
		}

		/// <summary>
		/// Builds the English table first, then rewrites it line by line at fixed positions into
		/// Portuguese, using the exam-name list, the projection names and the organ table. An
		/// unknown image-position or field-position text returns early with a partial table.
		/// </summary>
		private void funcaoObtemListaCCSPortuguesSaida()
		{
            funcaoObtemListaCCSInglesSaida(strsListaCCSInglesSaida = new List<string>());
			strsListaCCSPortuguesSaida = new List<string>();
			// The first six English lines are kept as they are.
			for (int i = 0; i < 6; i++) strsListaCCSPortuguesSaida.Add(strsListaCCSInglesSaida[i]);
			string[] strsTemp1EM;
			for (int i = 0; i < strsListaIdExNomeExInglesPortugues.Count; i++)
			{
				strsTemp1EM = strsListaIdExNomeExInglesPortugues[i].Split(new char[1] { ',' });
				// Each entry is comma-separated: field 0 is the exam ID and field 2 the Portuguese
				// exam name; the English line at the current Portuguese position gives the label
				// before ':'.
				if (strsTemp1EM[0].Equals(strIDExameAtual))
				{
					string[] strsTemp2EM = strsListaCCSInglesSaida[strsListaCCSPortuguesSaida.Count].Split(new char[1] { ':' });
					strsListaCCSPortuguesSaida.Add(String.Format("{0}: {1}, {2}", strsTemp2EM[0], strsTemp1EM[2], vtptstr2dIDsNomesProjecoes[Convert.ToInt32(strIDProjecaoAtual) - 1].STRY));
					break;
				}
			}
            
			// The image-position line is matched against eight fixed English phrases; any other
			// text ends the build here.
			string strAuxiliar3EM = strsListaCCSInglesSaida[7], str4EM = "";
			if (strAuxiliar3EM.Contains("IMAGE BEHIND THE BODY")) str4EM = "Imagem atrás do corpo";
			else if (strAuxiliar3EM.Contains("IMAGE IN FRONT OF THE BODY")) str4EM = "Imagem em frente ao corpo";
			else if (strAuxiliar3EM.Contains("IMAGE ON LEFT SIDE OF THE BODY")) str4EM = "Imagem do lado esquerdo do corpo";
			else if (strAuxiliar3EM.Contains("IMAGE ON RIGHT SIDE OF THE BODY")) str4EM = "Imagem do lado direito do corpo";
			else if (strAuxiliar3EM.Contains("IMAGE ON RIGHT REAR SIDE OF BODY")) str4EM = "Imagem do lado direito posterior-oblíquo, próxima ao corpo";
			else if (strAuxiliar3EM.Contains("IMAGE ON LEFT REAR SIDE OF BODY")) str4EM = "Imagem do lado esquerdo posterior-oblíquo, próxima ao corpo";
			else if (strAuxiliar3EM.Contains("IMAGE ON RIGHT FRONT SIDE OF BODY")) str4EM = "Imagem do lado direito anterior-oblíquo, próxima ao corpo";
			else if (strAuxiliar3EM.Contains("IMAGE ON LEFT FRONT SIDE OF BODY")) str4EM = "Imagem do lado esquerdo anterior-oblíquo, próxima ao corpo";
			else return;
            strsListaCCSPortuguesSaida.Add(str4EM);

			// Number lines switch to a decimal comma before their labels are translated.
			str4EM = strsListaCCSInglesSaida[8].Replace('.', ',');
            str4EM = str4EM.Replace(" Deg", "º");
            str4EM = str4EM.Replace("Tungsten", "Tungstênio");            
            strsListaCCSPortuguesSaida.Add(str4EM);

            str4EM = strsListaCCSInglesSaida[9].Replace('.', ',');
			str4EM = str4EM.Replace("MEAN SPECTRAL ENERGY", "Energia espectral média");
			str4EM = str4EM.Replace("ABSORBED FRACTION", "Fração absorvida");
            strsListaCCSPortuguesSaida.Add(str4EM);

            str4EM = strsListaCCSInglesSaida[10].Replace('.', ',');
			str4EM = str4EM.Replace("SOURCE-TO-DETECTOR (FILM)", "Distância Foco-Detector (Filme)");
			strsListaCCSPortuguesSaida.Add(str4EM);

            str4EM = strsListaCCSInglesSaida[11].Replace('.', ',');
			str4EM = str4EM.Replace("SOURCE-TO-SKIN", "Distância Foco-Pele");
			strsListaCCSPortuguesSaida.Add(str4EM);

			str4EM = strsListaCCSInglesSaida[12].Replace("FIELD SIZE IN DETECTOR PLANE", "Campo no plano do detector");
			strsListaCCSPortuguesSaida.Add(str4EM);

			str4EM = strsListaCCSInglesSaida[13].Replace("FIELD POSITION", "Posição do campo");
			// Field position code 0, 1 or 2 chooses the replacement; any other code ends the
			// build. Posture follows the phantom group used in the constructor.
			if (strPosicaoCampoAtual.Equals("0")) str4EM = str4EM.Replace("STANDARD", "Padrão");
			else if (strPosicaoCampoAtual.Equals("1")) str4EM = str4EM.Replace("STANDARD +2CM UP", "Padrão + 2 cm para cima");
			else if (strPosicaoCampoAtual.Equals("2")) str4EM = str4EM.Replace("STANDARD -2CM DOWN", "Padrão + 2 cm para baixo");
			else return;
			str4EM = str4EM.Replace("POSTURE", "Postura");
			if (strFantomaAtual.Equals("1") || strFantomaAtual.Equals("3")) str4EM = str4EM.Replace("STANDING", "Ortostática");
			else if (strFantomaAtual.Equals("2") || strFantomaAtual.Equals("4")) str4EM = str4EM.Replace("SUPINE", "Supina");
			strsListaCCSPortuguesSaida.Add(str4EM);

			// "FEMALE ADULT" contains "MALE ADULT", so the female case is tested first; otherwise
			// only the tail of a female line would be replaced.
			if (strsListaCCSInglesSaida[14].Contains("FEMALE")) str4EM = strsListaCCSInglesSaida[14].Replace("FEMALE ADULT", "Adulto Feminino");
			else str4EM = strsListaCCSInglesSaida[14].Replace("MALE ADULT", "Adulto Masculino");
            strsListaCCSPortuguesSaida.Add(str4EM);

            str4EM = strsListaCCSInglesSaida[15].Replace('.', ',');
			str4EM = str4EM.Replace("BODY MASS", "Massa Corporal");
			str4EM = str4EM.Replace("STANDING HEIGHT", "Altura Padrão");
			strsListaCCSPortuguesSaida.Add(str4EM);
            
			strsListaCCSPortuguesSaida.Add("");
			// The heading follows the same extension-to-quantity mapping as the normalization
			// radios.
			if (strExtAtual.Equals(strsExt[0])) str4EM = "DOSE ABSORVIDA POR KERMA NO AR NA SUPERFÍCIE DE ENTRADA";
			else if (strExtAtual.Equals(strsExt[1])) str4EM = "DOSE ABSORVIDA POR KERMA INCIDENTE NO AR";
			else if (strExtAtual.Equals(strsExt[2])) str4EM = "DOSE ABSORVIDA PELO PRODUTO KERMA NO AR x ÁREA";
			strsListaCCSPortuguesSaida.Add(str4EM);
            
			strsListaCCSPortuguesSaida.Add("");
			// Columns are separated by ';' here, and the KAP unit differs from the Gy/Gy of INAK
			// and ESAK.
			if (strExtAtual.Equals(strsExt[2])) strsListaCCSPortuguesSaida.Add(String.Format("{0};{1};{2}", "ÓRGÃO/TECIDO", "mGy/Gy*cm**2", "%"));
			else strsListaCCSPortuguesSaida.Add(String.Format("{0};{1};{2}", "ÓRGÃO/TECIDO", "Gy/Gy", "%"));

			List<string> strsDadosDosesMgyGyPorcentagemTemp = new List<string>();
			int iTamanho;
			// Numbers are formatted in the current culture without '.' conversion and padded with
			// separador; with a comma, 0.1 gives "0,1" and then "0,100". As in the English table,
			// zero-X entries are skipped.
			for (int i = 0; i < vtptrDadosExameAtualCCCVFDD.Length; i++)
			{
				if (vtptrDadosExameAtualCCCVFDD[i].X != 0)
				{
					string strAuxiliar4EM1 = Convert.ToString(Math.Round(vtptrDadosExameAtualCCCVFDD[i].X, 3));
					iTamanho = strAuxiliar4EM1.Length;
					if (iTamanho != 5)
					{
						if (iTamanho == 4) strAuxiliar4EM1 += "0";
						else if (iTamanho == 3) strAuxiliar4EM1 += "00";
						else if (iTamanho == 2) strAuxiliar4EM1 += "000";
						else strAuxiliar4EM1 += String.Format("{0}000", separador.ToString());
					}

                    string strAuxiliar4EM2 = Convert.ToString(Math.Round(vtptrDadosExameAtualCCCVFDD[i].Y, 2));
					iTamanho = strAuxiliar4EM2.Length;
					if (iTamanho != 4)
					{
						if (iTamanho == 3) strAuxiliar4EM2 += "0";
						else strAuxiliar4EM2 += String.Format("{0}00", separador.ToString());
					}
                    
					strsDadosDosesMgyGyPorcentagemTemp.Add(String.Format("{0} {1}", strAuxiliar4EM1, strAuxiliar4EM2));
				}
			}
            
			string strOrgaoTemp;
			int iIndiceEspaco; string strKeyWord2EMTemp;

			for (int i = 0; i < strsDadosDosesMgyGyPorcentagemTemp.Count; i++)
			{
				// The n formatted values pair with the n English rows just before the final three
				// lines: with 50 lines and 25 values, value i pairs with row 22 + i. The organ
				// label is the text before the first double space, trimmed.
				strOrgaoTemp = strsListaCCSInglesSaida[strsListaCCSInglesSaida.Count - strsDadosDosesMgyGyPorcentagemTemp.Count - 3 + i];
				iIndiceEspaco = strOrgaoTemp.IndexOf("  "); strOrgaoTemp = strOrgaoTemp.Substring(0, iIndiceEspaco).Trim();
				for (int j = 0; j < vtstr2dNomesOrgaosSaidaInglesPortugues.Length; j++)
				{
					strKeyWord2EMTemp = vtstr2dNomesOrgaosSaidaInglesPortugues[j].STRX.Trim();
					// Matches when the trimmed table key contains the label, so "LIVER" finds
					// "LIVER"; the first hit wins, and a label with no hit leaves its row out.
					if (strKeyWord2EMTemp.Contains(strOrgaoTemp))
					{
						string[] strsTemp = strsDadosDosesMgyGyPorcentagemTemp[i].Split(new char[1] { ' ' });
						strsListaCCSPortuguesSaida.Add(String.Format("{0};{1};{2}", vtstr2dNomesOrgaosSaidaInglesPortugues[j].STRY, strsTemp[0], strsTemp[1]));
						break;
					}
				}
			}

			strsListaCCSPortuguesSaida.Add("");
			// The second-to-last and last English lines are the incidence and mortality risk
			// lines; they are translated with a decimal comma.
			str4EM = strsListaCCSInglesSaida[strsListaCCSInglesSaida.Count - 2].Replace('.', ',');
			str4EM = str4EM.Replace("RISK OF CANCER INCIDENCE", "Risco de Incidência de Câncer");
			str4EM = str4EM.Replace("CASES PER", "Casos por");
            strsListaCCSPortuguesSaida.Add(str4EM);

			str4EM = strsListaCCSInglesSaida[strsListaCCSInglesSaida.Count - 1].Replace('.', ',');
			str4EM = str4EM.Replace("RISK OF CANCER MORTALITY", "Risco de Mortalidade por Câncer");
			str4EM = str4EM.Replace("CASES PER", "Casos por");
            strsListaCCSPortuguesSaida.Add(str4EM);
        }
    }
}
