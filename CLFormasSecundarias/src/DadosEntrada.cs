/*
 * Collects an adult X-ray examination step by step: phantom, exam, projection, field position,
 * then charge, tube voltage and FDD. Each group box is enabled only after the previous choice has
 * been made. Exam names are fixed-position character keys (phantom, exam, projection, spectrum,
 * field, side, FDD). They are matched against kiti.strsListaDoArquivoNomesExames to find up to
 * four stored data sets that bracket the user's kV and FDD. When INAK is requested, an output
 * curve is loaded, typed or pasted, fitted as a power law and turned into INAK, ESAK and BSF, then
 * plotted in Paint and optionally written back to the curve file. The handlers share string fields
 * and vtptr3dDoseMinUsuarioMax, so each one depends on earlier handlers having filled them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using QualaLor;

namespace CLFormasSecundarias {
  /// <summary>
  /// Form whose event handlers run in a fixed order: phantom, exam, projection, field, INAK choice,
  /// then curve, image or dose; every handler reads the fields left by the previous ones.
  /// </summary>
  public class DadosEntrada : Form {

    /// <summary>
    /// Rows of CLinha bound to dataGridEntrada; the code uses its Capacity as the intended row
    /// count, because the list is created with that capacity before rows are added.
    /// </summary>
    private System.Collections.ArrayList listaEntrada;

    /// <summary>
    /// Last checked phantom button; its text is copied into the patient header line built for the
    /// dose window.
    /// </summary>
    private RadioButton radioButtonFantomaAtual;

    /// <summary>
    /// bDesenhar gates drawing in Paint; bTemValorNoVetorDaCurva becomes true only when the grid
    /// had a data source. The three curve flags are set together from the CurvaDeRendimento dialog
    /// so that exactly one of them is true.
    /// </summary>
    private bool bLinguaPortuguesa, bDigitar, bDesenhar, bTemValorNoVetorDaCurva,
                 bAdicionarCurvaRendimento, bMostrarCurvaRendimento, bSubstituirCurvaRendimento;

    private CalculosSaida csLimpar;

    private char separador;

    private float filtragemAluminio, arestaVoxel;

    /// <summary>
    /// Count of curves already stored under the current filter header; the save routine also uses
    /// it to know after which stored curve a new one is appended.
    /// </summary>
    private int nCurvasDisponiveis;

    /// <summary>
    /// kitgr is built by the INAK calculation; Paint reuses it through kitgrPaint with the paint
    /// event's Graphics.
    /// </summary>
    private kitGraficos kitgr, kitgrPaint;

    private kitImagem kiti;

    /// <summary>
    /// strsListaChave6KVPminmaxFDDminmax lines are "key kVmin kVmax FDDmin FDDmax" with a
    /// six-character key. strsListaDados4Exames keeps only the INAK blocks of the four exam names;
    /// strsListaDados12Exames keeps their ESAK, INAK and KAP blocks.
    /// </summary>
    private List<string> strsListaIdExNomeExInglesPortugues,
                         strsListaChave6KVPminmaxFDDminmax, strsListaDoArquivoCurvasDeRendimento, strsListaDoArquivoDeDados, strsListaDados4Exames, strsListaDados12Exames;

    /// <summary>
    /// Output curve points: X is tube voltage in kV, Y is air kerma in μGy/mAs at 1 m.
    /// </summary>
    private PointF[] vtptr2dCurvaDeRendimento;

    /// <summary>
    /// Each point stores a lower bound or stored value in X, the user's value in Y and an upper
    /// bound or stored value in Z; later slots depend on earlier ones being filled.
    /// </summary>
    private ptreal3D[] vtptr3dDoseMinUsuarioMax;

    private SaveFileDialog saveFileDialogJPG;

    /// <summary>
    /// Enabled state of every control, captured once in the constructor and restored by
    /// buttonLimpar_Click.
    /// </summary>
    private SortedList<string, bool> sortedListControlesIniciais;

    /// <summary>
    /// Maps a two-character spectrum key to its kV. SortedList orders by key, and here the keys
    /// rise with the kV, so Values is ascending, which the bracket search in
    /// funcaoObtemFddMasKvpUsuario depends on.
    /// </summary>
    private SortedList<string, float> sortedListEspectrosVersão4;

    /// <summary>
    /// strNormal0Direita1Esquerda2 holds "0" for exams without a side, "1" for right and "2" for
    /// left. strPosicaoCampo holds "0" to "2" from the field button's TabIndex. strNumeroEspectro
    /// is a key of sortedListEspectrosVersão4, or "__" when the kV is not in the table.
    /// </summary>
    private string legenda, legendaCalculoINAKeESAK, strVersao, strKVP, strFDD, strMAS, strFiltroParaCurvaRendimento,
                   strFantoma, strTipoExame, strNumeroEspectro, strNormal0Direita1Esquerda2, strProjecao, strPosicaoCampo,
                   strArquivoCurvasRendimento, strIdentificacaoAdicionalParaCurvaRendimento;

    /// <summary>
    /// strsNomesSemExt4Exames holds four stored exam names: [0] lower kV at lower FDD, [1] upper kV
    /// at lower FDD, [2] lower kV at upper FDD, [3] upper kV at upper FDD. strsExt order matters,
    /// because index 1 (".INAK") selects the blocks copied into the four-exam list.
    /// </summary>
    private string[] strsNomeColunas, strsExamesCombo, strsNomesSemExt4Exames, strsNomesComExt4Exames, strsExt,
                     strsHospitalPaciente, strsHospitalPacienteCCS;

    /// <summary>
    /// Last image window opened, kept so buttonLimpar_Click can close it.
    /// </summary>
    private VisualizarGRAFICO vgLimpar;

    private GroupBox groupBoxInstituicao;
    private TextBox textBoxInstituicaoSala;
    private Label labelSala;
    private TextBox textBoxInstituicaoNome;
    private Label labelInstituicao;
    private GroupBox groupBoxEspectros;
    private TextBox textBoxMAS;
    private Label labelKVP;
    private TextBox textBoxKVP;
    private Label labelMAS;
    private GroupBox groupBoxINAKSIMNAO;
    private RadioButton radioButtonINAKNAO;
    private RadioButton radioButtonINAKSIM;
    private GroupBox groupBoxINAK;
    private Button buttonCalcularINAKESAKBSF;
    private DataGrid dataGridEntrada;
    private Button buttonAreaDeTransferencia;
    private Button buttonDigitar;
    private TextBox textBoxIdentificacaoAdicional;
    private Label labelIDTuboRaioX;
    private TextBox textBoxNPontosRendimento;
    private Label labelNPontosCurvaRendimento;
    private GroupBox groupBoxExames;
    private ComboBox comboBoxExames;
    private GroupBox groupBoxProjecoes;
    private RadioButton radioButtonOAE;
    private RadioButton radioButtonOAD;
    private RadioButton radioButtonOPE;
    private RadioButton radioButtonOPD;
    private RadioButton radioButtonLE;
    private RadioButton radioButtonLD;
    private RadioButton radioButtonPA;
    private RadioButton radioButtonAP;
    private Button buttonSalvarCurvaRendimento;
    private PictureBox pictureBoxGrafico;
    private GroupBox groupBoxCampo;
    private RadioButton radioButtonCampo2;
    private RadioButton radioButtonCampo1;
    private RadioButton radioButtonCampo0;
    private GroupBox groupBoxCalculosINAKeESAK;
    private TextBox textBoxResultadosBSF;
    private Label labelBSF;
    private TextBox textBoxResultadosESAK;
    private Label labelESAK;
    private TextBox textBoxResultadosINAK;
    private Label labelINAK;
    private GroupBox groupBoxFantomas;
    private TextBox textBoxPacienteID;
    private Label labelPacienteID;
    private TextBox textBoxPacienteNome;
    private Label labelPacienteNome;
    private RadioButton radioButtonMASH_SUP;
    private RadioButton radioButtonMASH_STA;
    private RadioButton radioButtonFASH_SUP;
    private RadioButton radioButtonFASH_STA;
    private TextBox textBoxPacienteIdade;
    private Label labelPacienteIdade;
    private Button buttonCalcular;
    private TextBox textBoxFDD;
    private Label labelFDD;
    private Button buttonLimpar;
    private Button buttonMostrarImagem;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// separador is the decimal mark substituted for '.' (and sometimes ',') before every
    /// Convert.ToSingle, so numbers from the data files parse under the running culture; the lists
    /// are kept as references and read later.
    /// </summary>
    public DadosEntrada(Icon icone, char separador,
                        string strVersao,
                        float arestaVoxel, float filtragemAluminio,
                        SaveFileDialog saveFileDialogJPG,
                        List<string> strsListaChave6KVPminmaxFDDminmax,
                        string strArquivoCurvasRendimento,
                        List<string> strsListaDoArquivoCurvasDeRendimento,
                        List<string> strsListaDoArquivoDeDados,
                        kitImagem kiti) {

      // Controls must exist before the language branch below rewrites their texts.
      InitializeComponent();

      Icon = icone;
      this.separador = separador;
      this.strVersao = strVersao;
      this.arestaVoxel = arestaVoxel;
      this.filtragemAluminio = filtragemAluminio;
      this.saveFileDialogJPG = saveFileDialogJPG;
      this.strsListaChave6KVPminmaxFDDminmax = strsListaChave6KVPminmaxFDDminmax;
      this.strArquivoCurvasRendimento = strArquivoCurvasRendimento;
      this.strsListaDoArquivoCurvasDeRendimento = strsListaDoArquivoCurvasDeRendimento;
      this.strsListaDoArquivoDeDados = strsListaDoArquivoDeDados;
      this.kiti = kiti;

      bLinguaPortuguesa = kiti.bLinguaPortuguesa;

      // The extension order is relied on: CalculosSaida receives this array, and
      // funcaoListaDados_4_12_Exames treats index 1 as the INAK block.
      strsExt = new string[3] { ".ESAK", ".INAK", ".KAP" };

      vtptr3dDoseMinUsuarioMax = new ptreal3D[5]; //1º: Espectro, 2º: FDD (Min, Mx e usuario), 3º: FSD, 4º INAK, 5º ESAK

      strsNomesSemExt4Exames = new string[4]; //4 Exames AP, PA, LAT-D, LAT-E.
      strsNomesComExt4Exames = new string[strsNomesSemExt4Exames.Length];

      // Ten spectra from 60 to 150 kV in 10 kV steps; a user kV that equals one of these values
      // adds its key to the exam key, otherwise the kV is interpolated between neighbours.
      sortedListEspectrosVersão4 = new SortedList<string, float>();
      sortedListEspectrosVersão4.Add("07", 60); ;
      sortedListEspectrosVersão4.Add("12", 70);
      sortedListEspectrosVersão4.Add("17", 80);
      sortedListEspectrosVersão4.Add("22", 90);
      sortedListEspectrosVersão4.Add("27", 100);
      sortedListEspectrosVersão4.Add("32", 110);
      sortedListEspectrosVersão4.Add("37", 120);
      sortedListEspectrosVersão4.Add("42", 130);
      sortedListEspectrosVersão4.Add("43", 140);
      sortedListEspectrosVersão4.Add("44", 150);

      Location = new Point(0, 40); //Janela alinhada com o GraficosExportados na horizontal

      // The layout code already sets Portuguese texts, so this branch only keeps the caption and
      // the INAK group title; the English branch overwrites every visible text.
      if (bLinguaPortuguesa) {

        legenda = Text;
        // Kept as the base title so the fitted equation can be appended on each calculation
        // without piling up.
        legendaCalculoINAKeESAK = groupBoxCalculosINAKeESAK.Text;
        strsNomeColunas = new string[2] { "Tensão (kV)", "K (μGy/mAs a 1 m)" };

      }
      else {

        //Definição do Exame de Raio X

        legenda = "Definition of the X-Ray Examination";
        this.Text = legenda;

        labelInstituicao.Text = "INSTITUTION:";

        labelSala.Text = "ROOM:";

        groupBoxEspectros.Text = "X-RAY TUBE (Filter: 2.5 mm Al)";

        labelKVP.Text = "Potential (kV)";

        labelMAS.Text = "Charge (mAs)";

        groupBoxINAKSIMNAO.Text = "Calculate INAK?";

        radioButtonINAKSIM.Text = "Yes";

        radioButtonINAKNAO.Text = "No";

        groupBoxINAK.Text = "X-RAY TUBE OUTPUT (Filter: 2.5 mm Al)";

        labelNPontosCurvaRendimento.Text = "Number of Points";

        labelIDTuboRaioX.Text = "X-Ray Tube Identification";

        buttonDigitar.Text = "Fill in Output Curve...";

        buttonAreaDeTransferencia.Text = "Paste Output Curve...";

        dataGridEntrada.CaptionText = "Air KERMA x Potential";

        strsNomeColunas = new string[2] { "Potential (kV)", "K (μGy/mAs at 1 m)" };

        buttonCalcularINAKESAKBSF.Text = "Calculate INAK, ESAK and BSF (Output)";

        groupBoxExames.Text = "EXAMINATIONS";

        groupBoxProjecoes.Text = "PROJECTIONS";
        radioButtonLD.Text = "Right Lateral (RLAT)";
        radioButtonLE.Text = "Left Lateral (LLAT)";
        radioButtonOPD.Text = "Right Posterior Oblique (RPO)";
        radioButtonOPE.Text = "Left Posterior Oblique (LPO)";
        radioButtonOAD.Text = "Right Anterior Oblique (RAO)";
        radioButtonOAE.Text = "Left Anterior Oblique (LAO)";

        buttonSalvarCurvaRendimento.Text = "Save the Output Curve";

        groupBoxCampo.Text = "FIELD POSITIONS";
        radioButtonCampo0.Text = "Standard field position";
        radioButtonCampo1.Text = "Standard field + 2 cm up";
        radioButtonCampo2.Text = "Standard field + 2 cm down";
        legendaCalculoINAKeESAK = "INAK and ESAK";
        groupBoxCalculosINAKeESAK.Text = legendaCalculoINAKeESAK;

        groupBoxFantomas.Text = "ADULT PATIENT";
        labelPacienteNome.Text = "Name:";
        labelPacienteIdade.Text = "Age (years):";
        radioButtonFASH_STA.Text = "Female Standing";
        radioButtonFASH_SUP.Text = "Female Supine";
        radioButtonMASH_STA.Text = "Male Standing";
        radioButtonMASH_SUP.Text = "Male Supine";

        buttonMostrarImagem.Text = "Show Image";
        buttonLimpar.Text = "Clear All";
        buttonCalcular.Text = "Calculate Dose";
      }

      // Both grid columns get width 50, the kV column centred and the kerma column left-aligned.
      CLinha.Estilos(dataGridEntrada, strsNomeColunas, new int[] { 50, 50 }, new HorizontalAlignment[] { HorizontalAlignment.Center, HorizontalAlignment.Left });

      // Taken after the language texts and before any enabling, so "Clear All" returns every
      // control to this first-step state.
      sortedListControlesIniciais = CGerais.ObtemEstadosControlesEnabled(Controls);

    }

    /// <summary>
    /// Phantom buttons have TabIndex 3 to 6, so subtracting 2 gives "1" FASH standing, "2" FASH
    /// supine, "3" MASH standing, "4" MASH supine.
    /// </summary>
    private void radioButtonFantomas_CheckedChanged(object sender, EventArgs e) {

      RadioButton radioButton = (RadioButton)sender;

      // Switching phantoms raises the event for the unchecked button too; only the checked one
      // rebuilds the exam list, but both runs hide the graph.
      if (radioButton.Checked) {

        // Projections depend on the exam, so they are disabled and cleared until a new exam is
        // chosen.
        CGerais.DesabilitaEDesmarcaColecaoRadioButton(groupBoxProjecoes.Controls);

        strFantoma = (radioButton.TabIndex - 2).ToString();

        // Odd phantom codes are standing postures and even ones supine, and each posture has its
        // own exam list in kiti.
        if (strFantoma.Equals("1") || strFantoma.Equals("3"))
          strsListaIdExNomeExInglesPortugues = kiti.strsListaIdExNomeExInglesPortugues_STA;
        else if (strFantoma.Equals("2") || strFantoma.Equals("4"))
          strsListaIdExNomeExInglesPortugues = kiti.strsListaIdExNomeExInglesPortugues_SUP;

        // Each list entry is "id,English name,Portuguese name"; the combo item becomes "id -
        // name", and the id is recovered later by splitting on '-'.
        strsExamesCombo = new string[strsListaIdExNomeExInglesPortugues.Count];

        if (bLinguaPortuguesa) //Protuguese
          for (int i = 0; i < strsExamesCombo.Length; ++i) {

            string[] strs = strsListaIdExNomeExInglesPortugues[i].Split(',');

            //Exame: AP de Tórax
            strsExamesCombo[i] = String.Format("{0} - {1}", strs[0], strs[2]);
          }

        else //English

          for (int i = 0; i < strsExamesCombo.Length; ++i) {

            string[] strs = strsListaIdExNomeExInglesPortugues[i].Split(',');

            //Examination:  Chest AP
            strsExamesCombo[i] = String.Format("{0} - {1}", strs[0], strs[1]);
          }


        // Refilling the combo drops any selection, so comboBoxExames_SelectedIndexChanged runs
        // again only when the user picks an exam.
        comboBoxExames.Items.Clear();
        for (int i = 0; i < strsExamesCombo.Length; ++i)
          comboBoxExames.Items.Add(strsExamesCombo[i]);

        radioButtonFantomaAtual = radioButton;

      }

      bDesenhar = false;
      Invalidate(true);

    }

    /// <summary>
    /// The exam id is the text before the first '-' of the combo item, for example "03" from "03 -
    /// ...".
    /// </summary>
    private void comboBoxExames_SelectedIndexChanged(object sender, EventArgs e) {

      if (!String.IsNullOrEmpty(comboBoxExames.Text)) {

        // Projection choices from the previous exam are cleared, and the kV and FDD boxes are
        // cleared so stale values are not validated against the new exam's ranges.
        CGerais.DesmarcaColecaoRadioButton(groupBoxProjecoes.Controls);

        CGerais.LimpaColecaoTextBox(groupBoxEspectros.Controls, textBoxMAS);

        string[] strs = comboBoxExames.Text.Split('-');
        strTipoExame = strs[0].Trim();

        int nTipoExame = Convert.ToInt32(strTipoExame);

        // Exams without a side keep "0", which is the side digit at key position 7.
        strNormal0Direita1Esquerda2 = "0";

        // For these exam ids the user chooses a side in a dialog, which gives "1" for right or "2"
        // for left.
        if (strTipoExame.Equals("01") ||
            strTipoExame.Equals("02") ||
            strTipoExame.Equals("03") ||
            strTipoExame.Equals("04") ||
            strTipoExame.Equals("13") ||
            strTipoExame.Equals("14")) { //Exames com lateral


          strNormal0Direita1Esquerda2 = funcaoExamesEsquerdaDireita();

          // An empty result means the side dialog was closed without confirming; the exam list,
          // phantom choice and patient and institution boxes are then reset.
          if (strNormal0Direita1Esquerda2.Equals("")) {

            comboBoxExames.Items.Clear();

            CGerais.DesmarcaColecaoRadioButton(groupBoxFantomas.Controls);

            CGerais.LimpaColecaoTextBox(groupBoxFantomas.Controls);

            CGerais.LimpaColecaoTextBox(groupBoxInstituicao.Controls);

            textBoxInstituicaoNome.Focus();

            return;

          }
        }

        // The projection search key is phantom plus exam, for example "1" + "03" = "103".
        if (!String.IsNullOrEmpty(strFantoma)) {

          funcaoHabilitaProjecoesDisponiveis((strFantoma + strTipoExame));

          bDesenhar = false;
          Invalidate(true);

        }
      }
    }

    /// <summary>
    /// Projection buttons have TabIndex 0 to 7, so strProjecao runs from "1" (AP) to "8" (LAO),
    /// which is the numbering used in the exam names and in buttonCalcular_Click.
    /// </summary>
    private void radioButtonProjecoes_CheckedChanged(object sender, EventArgs e) {

      RadioButton radioButton = (RadioButton)sender;

      if (radioButton.Checked) {

        // Field positions depend on the projection, so they are disabled and cleared until
        // re-enabled below.
        CGerais.DesabilitaEDesmarcaColecaoRadioButton(groupBoxCampo.Controls);

        strProjecao = (radioButton.TabIndex + 1).ToString();

        TextBox textBoxFocar = new TextBox();

        if (!String.IsNullOrEmpty(strFantoma) && !String.IsNullOrEmpty(strTipoExame)) {

          string[] strs = null;
          // Key characters 0-1 hold the phantom, 2-3 the exam and 4-5 the projection; Contains on
          // each two-character slice accepts a one-character code. strs keeps the matching line,
          // or the last line when nothing matches.
          for (int k = 0; k < strsListaChave6KVPminmaxFDDminmax.Count; ++k) {

            strs = strsListaChave6KVPminmaxFDDminmax[k].Split(' ');

            if ((strs[0].Substring(0, 2)).Contains(strFantoma) &&
                (strs[0].Substring(2, 2)).Contains(strTipoExame) &&
                (strs[0].Substring(4, 2)).Contains(strProjecao)) {

              break;
            }
          }

          // Fields 1 and 2 are the kV range and fields 3 and 4 the FDD range; Y stays 0 until
          // funcaoObtemFddMasKvpUsuario stores the user's values.
          vtptr3dDoseMinUsuarioMax[0] = new ptreal3D(Convert.ToSingle(strs[1].Replace('.', separador)), 0, Convert.ToSingle(strs[2].Replace('.', separador)));
          vtptr3dDoseMinUsuarioMax[1] = new ptreal3D(Convert.ToSingle(strs[3].Replace('.', separador)), 0, Convert.ToSingle(strs[4].Replace('.', separador)));

          int nTipoExame = Convert.ToInt32(strTipoExame);


          if (bLinguaPortuguesa) {

            // funcaoObtemFddMasKvpUsuario reads these labels back by splitting on spaces, taking
            // the first token as the minimum and the second-to-last as the maximum, so the "min ≤
            // word ≤ max (unit)" layout must keep single spaces.
            labelKVP.Text = String.Format("{0} ≤ {1} ≤ {2} (kV)", strs[1], "Voltagem", strs[2]);
            labelFDD.Text = String.Format("{0} ≤ FDD ≤ {1} (cm)", strs[3], strs[4]);

          }
          else {

            labelKVP.Text = String.Format("{0} ≤ {1} ≤ {2} (kV)", strs[1], "Voltage", strs[2]);
            labelFDD.Text = String.Format("{0} ≤ FDD ≤ {1} (cm)", strs[3], strs[4]);

          }

          // Clearing the FDD raises textBoxTuboRaioX_TextChanged, which re-enables the field
          // positions.
          textBoxFDD.Text = "";
          textBoxFocar = textBoxFDD;

          if (!groupBoxEspectros.Enabled)
            groupBoxEspectros.Enabled = true;

          if (!groupBoxCampo.Enabled)
            groupBoxCampo.Enabled = true;


          funcaoHabilitaPosicoesDeCampoDisponiveis(strFantoma + strTipoExame + strProjecao);


          textBoxFocar.Focus();

          bDesenhar = false;
          Invalidate(true);

        }
        else {

          MessageBox.Show(bLinguaPortuguesa ?
                          "Selecione um tipo de exame ou um fantoma!" :
                          "Select an examination or phantom!");

          comboBoxExames.Focus();
        }
      }
    }

    /// <summary>
    /// Enables only projections that have stored exam names. The character right after the key is
    /// the projection digit 1 to 8; for example, key "103" and a name starting "1032" give index 1
    /// (PA).
    /// </summary>
    private void funcaoHabilitaProjecoesDisponiveis(string strChave) {

      bool[] bHabilitaProjecoes = new bool[groupBoxProjecoes.Controls.Count];

      string strNomeExame;
      int n;
      for (int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; ++i) {

        strNomeExame = kiti.strsListaDoArquivoNomesExames[i];

        // A null entry ends the scan; empty entries are skipped.
        if (!String.IsNullOrEmpty(strNomeExame) && strChave.Equals(strNomeExame.Substring(0, strChave.Length))) {

          n = Convert.ToInt32(strNomeExame.Substring(strChave.Length, 1)) - 1;
          if (!bHabilitaProjecoes[n])
            bHabilitaProjecoes[n] = true;

        }
        else if (strNomeExame == null) {
          break;
        }
      }

      if (!groupBoxProjecoes.Enabled)
        groupBoxProjecoes.Enabled = true;

      int nProjecoes = 0;
      for (int i = 0; i < bHabilitaProjecoes.Length; ++i) {
        if (bHabilitaProjecoes[i]) {
          // Controls hold the buttons in reverse order (LAO first, AP last), so flag i maps to
          // Controls[Length-1-i] and index 0 reaches AP.
          groupBoxProjecoes.Controls[(bHabilitaProjecoes.Length - 1) - i].Enabled = true;
          ++nProjecoes;
        }
        else
          groupBoxProjecoes.Controls[(bHabilitaProjecoes.Length - 1) - i].Enabled = false;
      }

      if (nProjecoes == 0)
        MessageBox.Show(bLinguaPortuguesa ?
                        "Exame não disponível!!!" :
                        "Examination not available!");

      // Unchecks the first checked projection so the user must pick again after the list changes;
      // the return stops after one button, since only one can be checked.
      for (int i = 0; i < groupBoxProjecoes.Controls.Count; ++i)
        if (((RadioButton)groupBoxProjecoes.Controls[i]).Checked) {
          ((RadioButton)groupBoxProjecoes.Controls[i]).Checked = false;
          return;
        }
    }

    /// <summary>
    /// Attached to the FDD, charge and kV boxes, so each edit re-runs the field enabling, which
    /// also unchecks the chosen field and forces the field choice, and its validation, to happen
    /// again.
    /// </summary>
    private void textBoxTuboRaioX_TextChanged(object sender, EventArgs e) {

      if (!String.IsNullOrEmpty(strFantoma) &&
          !String.IsNullOrEmpty(strTipoExame) &&
          !String.IsNullOrEmpty(strProjecao))
        funcaoHabilitaPosicoesDeCampoDisponiveis(strFantoma + strTipoExame + strProjecao);
    }

    /// <summary>
    /// Field buttons have TabIndex 0 to 2, used directly as the field digit at key position 6.
    /// </summary>
    private void radioButtonCampo_CheckedChanged(object sender, EventArgs e) {

      RadioButton radioButton = (RadioButton)sender;

      if (radioButton.Checked) {

        // The INAK yes/no choice depends on the field, so it is cleared before validation.
        CGerais.DesmarcaColecaoRadioButton(groupBoxINAKSIMNAO.Controls);

        strPosicaoCampo = radioButton.TabIndex.ToString();

        if (!String.IsNullOrEmpty(strFantoma) &&
            !String.IsNullOrEmpty(strTipoExame) &&
            !String.IsNullOrEmpty(strProjecao)) {

          // The INAK choice is enabled only after charge, kV and FDD pass validation.
          if (funcaoObtemFddMasKvpUsuario()) {

            if (!groupBoxINAKSIMNAO.Enabled)
              groupBoxINAKSIMNAO.Enabled = true;

          }

        }
        else {

          MessageBox.Show(bLinguaPortuguesa ?
                          "Selecione um tipo de projeção, um exame ou um fantoma!" :
                          "Select a projection, examination or phantom!");

          comboBoxExames.Focus();
        }
      }
    }

    /// <summary>
    /// The key is phantom, exam and projection (four characters). In the stored names, two spectrum
    /// characters follow the key, then the field digit, so the digit is read at key length + 2; for
    /// example "1031" + "12" + "0" gives field 0.
    /// </summary>
    private void funcaoHabilitaPosicoesDeCampoDisponiveis(string strChave) {

      bool[] bHabilitaPosicoesDeCampo = new bool[groupBoxCampo.Controls.Count];

      string strNomeExame;
      int n;

      for (int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; ++i) {

        strNomeExame = kiti.strsListaDoArquivoNomesExames[i];

        if (!String.IsNullOrEmpty(strNomeExame) && strChave.Equals(strNomeExame.Substring(0, strChave.Length))) {

          //Numero da posição de campo
          n = Convert.ToInt32(strNomeExame.Substring(strChave.Length + 2, 1));
          if (!bHabilitaPosicoesDeCampo[n])
            bHabilitaPosicoesDeCampo[n] = true;

        }
        else if (strNomeExame == null) {
          break;
        }
      }

      if (!groupBoxCampo.Enabled)
        groupBoxCampo.Enabled = true;

      int nPosicoesCampo = 0;
      for (int i = 0; i < bHabilitaPosicoesDeCampo.Length; ++i) {
        if (bHabilitaPosicoesDeCampo[i]) {
          // The field buttons were added Campo2, Campo1, Campo0, so the index is reversed here as
          // well.
          groupBoxCampo.Controls[(bHabilitaPosicoesDeCampo.Length - 1) - i].Enabled = true;
          ++nPosicoesCampo;
        }
        else
          groupBoxCampo.Controls[(bHabilitaPosicoesDeCampo.Length - 1) - i].Enabled = false;
      }

      if (nPosicoesCampo == 0)
        MessageBox.Show(bLinguaPortuguesa ?
                        "Posição de campo não disponível!!!" :
                        "Field position is not available!");

      for (int i = 0; i < groupBoxCampo.Controls.Count; ++i)
        if (((RadioButton)groupBoxCampo.Controls[i]).Checked) {
          ((RadioButton)groupBoxCampo.Controls[i]).Checked = false;
          return;
        }
    }

    /// <summary>
    /// Update repaints the form before a modal dialog may open; the previous INAK, ESAK and BSF
    /// results are cleared for both buttons, but only the checked button continues.
    /// </summary>
    private void radioButtonINAKSIMNAO_CheckedChanged(object sender, EventArgs e) {

      Update();

      CGerais.LimpaColecaoTextBox(groupBoxCalculosINAKeESAK.Controls);

      RadioButton radioButton = sender as RadioButton;

      if (radioButton.Checked) {

        if (radioButton == radioButtonINAKSIM) {

          // New lists replace the old ones, and funcaoListaDados_4_12_Exames resolves the four
          // exam names before it fills them.
          strsListaDados4Exames = new List<string>();
          List<string> lStrs4 = strsListaDados4Exames;

          strsListaDados12Exames = new List<string>();
          List<string> lStrs12 = strsListaDados12Exames;

          funcaoListaDados_4_12_Exames(lStrs4, lStrs12);


          if (!String.IsNullOrEmpty(strFantoma) &&
              !String.IsNullOrEmpty(strTipoExame) &&
              !String.IsNullOrEmpty(strProjecao) &&
              !String.IsNullOrEmpty(strPosicaoCampo)) {


            bDesenhar = false;

            groupBoxINAK.Enabled = true;

            bTemValorNoVetorDaCurva = false;

            if (!funcaoObtemFddMasKvpUsuario())
              return;

            // The header searched in the curve file always uses a comma decimal mark, for example
            // 2.5 mm gives "Filtro (mm): 2,5", so it must match the stored header text exactly.
            string strFiltragemAl = filtragemAluminio.ToString().Replace('.', ',');

            strFiltroParaCurvaRendimento = String.Format("Filtro (mm): {0}", strFiltragemAl);

            // Five slots receive the stored curves under this filter; a non-empty STRX counts as
            // one curve, and STRY becomes the label of a curve button in the dialog.
            vtptstr2D vts2Cores = new vtptstr2D(5);

            CGeraisCALDose.Obter(strsListaDoArquivoCurvasDeRendimento, strFiltroParaCurvaRendimento, vts2Cores);

            nCurvasDisponiveis = 0;

            for (int i = 0; i < vts2Cores.VTPTSTR2D.Length; ++i)
              if (!String.IsNullOrEmpty(vts2Cores.VTPTSTR2D[i].STRX)) //Inclinacao
                ++nCurvasDisponiveis;


            CurvaDeRendimento cr = new CurvaDeRendimento(Icon, bLinguaPortuguesa);

            // Curve buttons are labelled in reverse control order, and the slots beyond the stored
            // count are disabled.
            for (int i = 0; i < cr.groupBoxCurvas.Controls.Count; ++i)
              if (i < nCurvasDisponiveis) {
                cr.groupBoxCurvas.Controls[(cr.groupBoxCurvas.Controls.Count - 1) - i].Text = vts2Cores.VTPTSTR2D[i].STRY;
                cr.groupBoxCurvas.Controls[(cr.groupBoxCurvas.Controls.Count - 1) - i].Enabled = true;
              }
              else {
                cr.groupBoxCurvas.Controls[(cr.groupBoxCurvas.Controls.Count - 1) - i].Enabled = false;
              }

            // Adding is disabled once every curve slot is taken, and enabled again only when no
            // curve exists under this filter.
            if (!(nCurvasDisponiveis < cr.groupBoxCurvas.Controls.Count)) cr.radioButtonAdicionar.Enabled = false;
            else if (nCurvasDisponiveis == 0) cr.radioButtonAdicionar.Enabled = true;

            // Modal; the choice is read from the dialog's public fields after it closes.
            cr.ShowDialog();

            if (cr.bCalcular) {

              vtptreal2D vtptr2dCurva = default(vtptreal2D);

              string strTituloVoltagem = "Quantidade";
              string strTituloPotencial = "Potencial";

              string strTituloKERMA = "KERMA";

              Invalidate(true);

              // Show, add and replace are mutually exclusive; any other confirmed choice is
              // treated as replace.
              if (cr.bMostrarCurvaSelecionada) {

                bAdicionarCurvaRendimento = false;
                bMostrarCurvaRendimento = true;
                bSubstituirCurvaRendimento = false;

              }
              else if (cr.bAdicionarNovaCurva) {

                bAdicionarCurvaRendimento = true;
                bMostrarCurvaRendimento = false;
                bSubstituirCurvaRendimento = false;

              }
              else {

                bAdicionarCurvaRendimento = false;
                bMostrarCurvaRendimento = false;
                bSubstituirCurvaRendimento = true;

              }

              //Quantidade
              //Potencial (kV)

              //KERMA no ar (uGy/mAs) a 100 cm

              for (int k = 0; k < strsListaDoArquivoCurvasDeRendimento.Count; ++k) {

                // The file is a flat list of lines. After the filter header comes the
                // identification line, then "Quantidade ... N", "Potencial ...", N kV lines,
                // "KERMA ...", N kerma lines and a blank line, the same layout
                // buttonSalvarCurvaRendimento_Click writes.
                string strLinha = strsListaDoArquivoCurvasDeRendimento[k];

                if (!String.IsNullOrEmpty(strLinha) &&
                    strLinha.Length >= strFiltroParaCurvaRendimento.Length &&
                    strFiltroParaCurvaRendimento.Equals(strLinha.Substring(0, strFiltroParaCurvaRendimento.Length))) {

                  //Ja tem a curva.

                  if (bMostrarCurvaRendimento) {

                    // The line after the header is the curve identification; when it differs from
                    // the dialog's choice, the outer loop moves on to the next header.
                    strLinha = strsListaDoArquivoCurvasDeRendimento[++k]; //Le a nova linha...

                    if (strLinha.Equals(cr.strChaveIdentificacaoAdicionalSelecionada)) {

                      textBoxIdentificacaoAdicional.Text = cr.strChaveIdentificacaoAdicionalSelecionada;
                      textBoxIdentificacaoAdicional.Enabled = false;
                      textBoxNPontosRendimento.Enabled = false;
                      bSubstituirCurvaRendimento = false;

                      string[] strs;
                      while (true) {

                        strLinha = strsListaDoArquivoCurvasDeRendimento[++k];
                        strs = strLinha.Split(' ');
                        if (strs[0].Equals(strTituloVoltagem)) {

                          // The point count is the last token of the "Quantidade" line, and it
                          // sizes both the grid rows and the curve vector.
                          int nLimpar = Convert.ToInt32(strs[strs.Length - 1]);
                          textBoxNPontosRendimento.Text = nLimpar.ToString();

                          listaEntrada = new ArrayList(nLimpar);

                          vtptr2dCurva = new vtptreal2D(nLimpar);

                        }

                        if (strs[0].Equals(strTituloPotencial)) { //Potencial

                          // After the N kV lines, the next line is read and split so the KERMA
                          // test below sees it in the same pass.
                          for (int i = 0; i < vtptr2dCurva.VTPTR2D.Length; ++i) {

                            strLinha = strsListaDoArquivoCurvasDeRendimento[++k];
                            // Both ',' and '.' become the local separator, so comma-decimal file
                            // values parse under any culture.
                            strLinha = strLinha.Replace(',', separador);
                            vtptr2dCurva.VTPTR2D[i].X = Convert.ToSingle(strLinha.Replace('.', separador));

                          }

                          strLinha = strsListaDoArquivoCurvasDeRendimento[++k];
                          strs = strLinha.Split(' ');

                        }

                        if (strs[0].Equals(strTituloKERMA)) {

                          for (int i = 0; i < vtptr2dCurva.VTPTR2D.Length; ++i) {

                            strLinha = strsListaDoArquivoCurvasDeRendimento[++k];
                            strLinha = strLinha.Replace(',', separador);
                            vtptr2dCurva.VTPTR2D[i].Y = Convert.ToSingle(strLinha.Replace('.', separador));

                          }

                          break;

                        }

                      }

                      // Capacity equals the point count set above, so exactly one grid row is
                      // added per curve point.
                      for (int i = 0; i < listaEntrada.Capacity; ++i)
                        listaEntrada.Add(new CLinha(new string[2] { vtptr2dCurva.VTPTR2D[i].X.ToString(),
                                                                   vtptr2dCurva.VTPTR2D[i].Y.ToString() }));

                      dataGridEntrada.DataSource = listaEntrada;
                      dataGridEntrada.Focus();

                      // Stops the file scan once the chosen curve is loaded.
                      break;

                    }

                  }

                  else {

                    // Replacing keeps the chosen identification so the save routine can find the
                    // block to overwrite; the user then enters the point count and the points.
                    if (bSubstituirCurvaRendimento) {

                      textBoxIdentificacaoAdicional.Text = cr.strChaveIdentificacaoAdicionalSelecionada;
                      textBoxIdentificacaoAdicional.Enabled = true;
                      strIdentificacaoAdicionalParaCurvaRendimento = cr.strChaveIdentificacaoAdicionalSelecionada;

                      textBoxNPontosRendimento.Enabled = true;
                      textBoxNPontosRendimento.Focus();

                      break;

                    }

                    else if (bAdicionarCurvaRendimento) {

                      // At full capacity only a message is shown; the add flag stays set, and the
                      // entry buttons below are still enabled.
                      if (nCurvasDisponiveis >= cr.groupBoxCurvas.Controls.Count) {
                        string strLegendaCurvaRendimento = bLinguaPortuguesa ?
                        "A Versão Atual do CALDose_X Suporta Apenas\n{0} Curvas por Filtragem!!!" :
                        "The current CALDose_X version only supports\n{0} Curves for Filtering";

                        MessageBox.Show(String.Format(strLegendaCurvaRendimento, cr.groupBoxCurvas.Controls.Count.ToString()));

                      }
                      else {

                        bSubstituirCurvaRendimento = false;
                        textBoxNPontosRendimento.Enabled = true;
                        textBoxIdentificacaoAdicional.Enabled = true;

                      }

                      // Adding needs only the first header found, so the scan stops here.
                      break;

                    }

                  }
                }
              }
            }


            // A loaded curve can be calculated at once; add and replace require the points to be
            // typed or pasted first.
            if (bMostrarCurvaRendimento) {

              buttonDigitar.Enabled = false;
              buttonAreaDeTransferencia.Enabled = false;
              buttonCalcularINAKESAKBSF.Enabled = true;

            }

            else if (bSubstituirCurvaRendimento || bAdicionarCurvaRendimento) {

              buttonDigitar.Enabled = true;
              buttonAreaDeTransferencia.Enabled = true;
              buttonCalcularINAKESAKBSF.Enabled = false;
              textBoxNPontosRendimento.Focus();
            }

          }
        }
        else if (radioButton == radioButtonINAKNAO) {

          // Without INAK, only the exam names, the FSD (slot 2) and the data lists are needed, so
          // the curve inputs are cleared and the dose and image buttons are enabled directly.
          funcaoNomeSemExt4Exames();

          vtptr3dDoseMinUsuarioMax[2] = funcaoCalcularFSD();

          strsListaDados4Exames = new List<string>();
          List<string> lStrs4 = strsListaDados4Exames;

          strsListaDados12Exames = new List<string>();
          List<string> lStrs12 = strsListaDados12Exames;

          funcaoListaDados_4_12_Exames(lStrs4, lStrs12);

          groupBoxINAK.Enabled = false;
          textBoxNPontosRendimento.Clear();
          textBoxIdentificacaoAdicional.Clear();
          dataGridEntrada.DataSource = null;
          groupBoxCalculosINAKeESAK.Enabled = false;
          buttonSalvarCurvaRendimento.Enabled = false;

          buttonMostrarImagem.Enabled = true;
          buttonLimpar.Enabled = true;
          buttonCalcular.Enabled = true;

        }
      }
    }

    /// <summary>
    /// Builds N editable rows, prefilled with the previous curve where it has points; for example,
    /// a previous 5-point curve and N = 8 give 3 blank rows.
    /// </summary>
    private void buttonDigitar_Click(object sender, EventArgs e) {

      //Limpar dados anteriores:
      if (!buttonCalcularINAKESAKBSF.Enabled)
        buttonCalcularINAKESAKBSF.Enabled = true;

      if (buttonAreaDeTransferencia.Enabled)
        buttonAreaDeTransferencia.Enabled = false;

      //Redesenha retangulo se houver nova curva
      bDesenhar = false;

      bTemValorNoVetorDaCurva = false;

      if (!String.IsNullOrEmpty(textBoxNPontosRendimento.Text)) {

        if (!String.IsNullOrEmpty(textBoxIdentificacaoAdicional.Text)) {

          // When replacing, the identification chosen in the dialog stays as the block to match,
          // so editing the box only changes the name written into the replacement block.
          if (!bSubstituirCurvaRendimento)
            strIdentificacaoAdicionalParaCurvaRendimento = textBoxIdentificacaoAdicional.Text;

          string[] strs = new string[2];

          listaEntrada = new ArrayList(Convert.ToInt32(textBoxNPontosRendimento.Text));

          for (int i = 0; i < listaEntrada.Capacity; ++i) {

            if (vtptr2dCurvaDeRendimento != null && i < vtptr2dCurvaDeRendimento.Length) {

              strs = new string[2] { vtptr2dCurvaDeRendimento[i].X.ToString(),
                                     vtptr2dCurvaDeRendimento[i].Y.ToString() };
            }
            else {

              strs = new string[2] { "", "" };
            }

            listaEntrada.Add(new CLinha(strs));
          }

          // Clearing the source first makes the grid rebind to the new list.
          dataGridEntrada.DataSource = null;
          dataGridEntrada.DataSource = listaEntrada;

          dataGridEntrada.Focus();

        }
        else {

          MessageBox.Show(bLinguaPortuguesa ?
                          "Digite a identificação do tubo de raio X" :
                          "Identification of X-ray tube?");

          textBoxIdentificacaoAdicional.Focus();
        }

      }
      else {

        MessageBox.Show(bLinguaPortuguesa ?
                        "Digite o nº de pontos para a curva de rendimento!!!" :
                        "Number of points?");

        textBoxNPontosRendimento.Focus();

      }
    }

    /// <summary>
    /// Pasted rows go into a new list; the calculation button is enabled only when ColarDados
    /// returns false.
    /// </summary>
    private void buttonAreaDeTransferencia_Click(object sender, EventArgs e) {

      //Pode pegar a planilha do excel
      bDigitar = CGerais.ColarDados(listaEntrada = new ArrayList(), textBoxNPontosRendimento, dataGridEntrada);

      if (!buttonCalcularINAKESAKBSF.Enabled && !bDigitar) //Se pode digitar, criei a curva de rendimento digitada
        buttonCalcularINAKESAKBSF.Enabled = true;

    }

    /// <summary>
    /// Validates the inputs, converts the grid into the curve vector, fits it, computes INAK, ESAK
    /// and BSF, and prepares the graph; any failure is reported through the exception message in
    /// the catch block.
    /// </summary>
    private void buttonCalcularINAKESAKBSF_Click(object sender, EventArgs e) {

      try {

        bTemValorNoVetorDaCurva = false;

        // A curve loaded from the file has nothing new to save; an added or replaced curve can be
        // saved after calculation.
        if (bMostrarCurvaRendimento) //Mostra a escolhida
          buttonSalvarCurvaRendimento.Enabled = false;
        else if (bSubstituirCurvaRendimento || bAdicionarCurvaRendimento)
          buttonSalvarCurvaRendimento.Enabled = true;

        if (!funcaoObtemFddMasKvpUsuario()) //Pega os valores de FDD e KVP do usuario
          throw new Exception(bLinguaPortuguesa ?
                              "Digite valores para FDD, e/ou KVP!!!" :
                              "Enter values for FDD, and/or KVP");

        ArrayList als;
        if (!String.IsNullOrEmpty(textBoxNPontosRendimento.Text) &&
            !String.IsNullOrEmpty(textBoxIdentificacaoAdicional.Text)) {

          // The grid's bound list is converted into vtptr2dCurvaDeRendimento and bound again, so
          // the grid keeps showing the same rows.
          als = (ArrayList)dataGridEntrada.DataSource;

          if (als == null) bTemValorNoVetorDaCurva = false;
          else bTemValorNoVetorDaCurva = true;

          if (als != null) CGerais.Converte(als, ref vtptr2dCurvaDeRendimento);

          dataGridEntrada.DataSource = als;

        }
        else throw new Exception(bLinguaPortuguesa ?
                                 "Digite o número de pontos!!!" :
                                 "Enter the number of points!");


        float fInclinacao, fIntercepcao;
        string strEquacao;
        ptreal3D ptrINAK, ptrFSD;
        float fMAS;
        ptreal3D ptrKVP;
        ptreal3D ptrFDD;

        string[] strsNome, strs;
        float x1, y1, yInterpolar, yInterpolarZ;
        string strLinha;
        string espectroWeightedSIM, espectroWeightedNAO;
        PointF ptx1y1;
        PointF ptx2y2;
        float fVzero;

        if (bTemValorNoVetorDaCurva) {

          // Power-law fit K = a·V^b, where the intercept is a and the inclination is b; for
          // example, a = 0.01 and b = 2 give K = 64 μGy/mAs at 1 m for 80 kV.
          fInclinacao = CRegressaoLinear.InclinacaoPotencial(vtptr2dCurvaDeRendimento);
          fIntercepcao = CRegressaoLinear.IntercepcaoPotencial(vtptr2dCurvaDeRendimento);

          // The equation, rounded to 4 and 3 decimals, is appended to the stored base title, not
          // to the current one.
          strEquacao = String.Format(": K = {0} * V ^ {1}", Math.Round(fIntercepcao, 4).ToString(), Math.Round(fInclinacao, 3).ToString());

          groupBoxCalculosINAKeESAK.Text = legendaCalculoINAKeESAK + strEquacao;

          groupBoxCalculosINAKeESAK.Enabled = true;

          ptrINAK = new ptreal3D();
          // funcaoCalcularFSD reads the stored FSDs of names [0] and [2], so the names must
          // already be resolved by the validation calls made before it.
          ptrFSD = funcaoCalcularFSD();
          fMAS = Convert.ToSingle(strMAS.Replace('.', separador)); //mAs
          ptrKVP = vtptr3dDoseMinUsuarioMax[0];
          ptrFDD = vtptr3dDoseMinUsuarioMax[1];

          funcaoNomeSemExt4Exames();

          for (int n1 = 0; n1 < kiti.strsListaDoArquivoNomesExames.Count; ++n1)
            if (kiti.strsListaDoArquivoNomesExames[n1].Contains(strsNomesSemExt4Exames[0])) {
              strsNome = kiti.strsListaDoArquivoNomesExames[n1].Split(' ');
              break;
            }

          //FSD
          if (ptrFSD.X != 0) {
            // INAK = a·V^b · mAs · (100/FSD)² / 1000, always at the user's kV; for example, K = 64
            // μGy/mAs, 10 mAs and FSD 80 cm give 640 · 1.5625 = 1000 μGy = 1 mGy.
            ptrINAK.X = (float)(fIntercepcao * Math.Pow(ptrKVP.Y, fInclinacao));
            ptrINAK.X *= fMAS;
            ptrINAK.X *= (float)Math.Pow(100.0f / ptrFSD.X, 2);
            ptrINAK.X /= 1.0e3f; //para mGy
          }

          // The user's FSD keeps the stored FDD-to-FSD offset; for example, stored FDD 100 with
          // FSD 80 and a user FDD of 110 give FSD 90.
          ptrFSD.Y = ptrFDD.Y - (ptrFDD.X - ptrFSD.X);

          // Only the INAK at the user's FSD is shown; the X and Z values serve the interpolation
          // and the dose window.
          if (ptrFSD.Y != 0) {
            ptrINAK.Y = (float)(fIntercepcao * Math.Pow(ptrKVP.Y, fInclinacao));
            ptrINAK.Y *= fMAS;
            ptrINAK.Y *= (float)Math.Pow(100.0f / ptrFSD.Y, 2);
            ptrINAK.Y /= 1.0e3f; //para mGy
            textBoxResultadosINAK.Text = Math.Round(ptrINAK.Y, 2).ToString();
          }

          for (int n1 = 0; n1 < kiti.strsListaDoArquivoNomesExames.Count; ++n1)
            if (kiti.strsListaDoArquivoNomesExames[n1].Contains(strsNomesSemExt4Exames[2])) {
              strsNome = kiti.strsListaDoArquivoNomesExames[n1].Split(' ');
              break;
            }

          if (ptrFSD.Z != 0) {
            ptrINAK.Z = (float)(fIntercepcao * Math.Pow(ptrKVP.Y, fInclinacao));
            ptrINAK.Z *= fMAS;
            ptrINAK.Z *= (float)Math.Pow(100.0f / ptrFSD.Z, 2);
            ptrINAK.Z /= 1.0e3f; //para mGy
          }

          // Slots 2 and 3 are read by the image and dose windows later.
          vtptr3dDoseMinUsuarioMax[2] = ptrFSD;
          vtptr3dDoseMinUsuarioMax[3] = ptrINAK;

          #region WEIGHTED e UNWEIGHTED

          // Inside each INAK block, the ratio comes from the first line containing "ESAK/INAK",
          // and the search gives up at a line containing " WEIGHTED".
          espectroWeightedSIM = "ESAK/INAK";
          espectroWeightedNAO = " WEIGHTED";
          ptx1y1 = new PointF(0, 0);
          ptx2y2 = new PointF(0, 0);

          strsNomesComExt4Exames = CGeraisCALDose.AdicionaExtNomesArquivos(strsNomesSemExt4Exames, ".INAK");

          // In one pass, the block of name [0] gives the ratio at the lower kV and that of name
          // [1] the ratio at the upper kV; the ratio is the second-to-last token of the line.
          for (int n1 = 0; n1 < strsListaDados4Exames.Count; ++n1) {

            strLinha = strsListaDados4Exames[n1];

            if (!String.IsNullOrEmpty(strLinha) && strLinha.Contains(strsNomesComExt4Exames[0])) {

              do {
                strLinha = strsListaDados4Exames[++n1];
                if (!String.IsNullOrEmpty(strLinha) && strLinha.Contains(espectroWeightedSIM)) {

                  strs = QualaLor.CGerais.StrComApenasUmEspaco(strLinha).Split(' ');

                  x1 = ptrKVP.X;
                  y1 = Convert.ToSingle(strs[strs.Length - 2].Replace('.', separador));
                  ptx1y1 = new PointF(x1, y1);
                  break;
                }
              }
              while (!strLinha.Contains(espectroWeightedNAO));
            }

            if (!String.IsNullOrEmpty(strLinha) && strLinha.Contains(strsNomesComExt4Exames[1])) {

              do {
                strLinha = strsListaDados4Exames[++n1];
                if (!String.IsNullOrEmpty(strLinha) && strLinha.Contains(espectroWeightedSIM)) {

                  strs = QualaLor.CGerais.StrComApenasUmEspaco(strLinha).Split(' ');

                  x1 = ptrKVP.Z;
                  y1 = Convert.ToSingle(strs[strs.Length - 2].Replace('.', separador));
                  ptx2y2 = new PointF(x1, y1);
                  break;
                }
              }
              while (!strLinha.Contains(espectroWeightedNAO));
            }
          }

          // Linear interpolation at the user's kV gives the ratio at the lower FDD; for example,
          // 70 kV → 1.30 and 80 kV → 1.40 give 1.35 at 75 kV.
          yInterpolar = CGerais.InterpolacaoLinear(ptrKVP.Y, ptx1y1, ptx2y2);

          ptx1y1 = new PointF(0, 0);
          ptx2y2 = new PointF(0, 0);

          // The same search over names [2] and [3] gives the ratios at the upper FDD.
          for (int n1 = 0; n1 < strsListaDados4Exames.Count; ++n1) {

            strLinha = strsListaDados4Exames[n1];

            if (!String.IsNullOrEmpty(strLinha) && strLinha.Contains(strsNomesComExt4Exames[2])) {

              do {
                strLinha = strsListaDados4Exames[++n1];
                if (!String.IsNullOrEmpty(strLinha) && strLinha.Contains(espectroWeightedSIM)) {

                  strs = QualaLor.CGerais.StrComApenasUmEspaco(strLinha).Split(' ');

                  x1 = ptrKVP.X;
                  y1 = Convert.ToSingle(strs[strs.Length - 2].Replace('.', separador));
                  ptx1y1 = new PointF(x1, y1);
                  break;
                }
              }
              while (!strLinha.Contains(espectroWeightedNAO));
            }

            if (!String.IsNullOrEmpty(strLinha) && strLinha.Contains(strsNomesComExt4Exames[3])) {

              do {
                strLinha = strsListaDados4Exames[++n1];
                if (!String.IsNullOrEmpty(strLinha) && strLinha.Contains(espectroWeightedSIM)) {

                  strs = QualaLor.CGerais.StrComApenasUmEspaco(strLinha).Split(' ');

                  x1 = ptrKVP.Z;
                  y1 = Convert.ToSingle(strs[strs.Length - 2].Replace('.', separador));
                  ptx2y2 = new PointF(x1, y1);
                  break;
                }
              }
              while (!strLinha.Contains(espectroWeightedNAO));
            }
          }


          yInterpolarZ = CGerais.InterpolacaoLinear(ptrKVP.Y, ptx1y1, ptx2y2);

          ptreal3D vetEsak = new ptreal3D();

          // ESAK at each stored FSD is its interpolated ratio times the INAK at that FSD.
          vetEsak.X = yInterpolar * ptrINAK.X;
          vetEsak.Z = yInterpolarZ * ptrINAK.Z;
          // The BSF is the ratio interpolated at the user's FSD. When both ratios are equal (same
          // names, so FSD.X equals FSD.Z), the interpolation over a zero-width interval is
          // skipped; for example, FSD 80 → 1.35 and FSD 100 → 1.39 give 1.37 at FSD 90.
          fVzero = yInterpolar;
          if (yInterpolar != yInterpolarZ)
            fVzero = CGerais.InterpolacaoLinear(ptrFSD.Y, new PointF(ptrFSD.X, yInterpolar), new PointF(ptrFSD.Z, yInterpolarZ));

          vetEsak.Y = fVzero * ptrINAK.Y;
          vtptr3dDoseMinUsuarioMax[4] = vetEsak;

          // ESAK in mGy and the BSF are rounded to two decimals; slot 4 keeps the unrounded
          // values.
          textBoxResultadosESAK.Text = Convert.ToString(Math.Round(vetEsak.Y, 2));
          textBoxResultadosBSF.Text = Convert.ToString(Math.Round(fVzero, 2));

          #endregion

          #region Grafico da curva de rendimento

          // Background shade set on the class, so it applies to every kitGraficos.
          kitGraficos.tomFundo = 245;

          // CreateGraphics is only temporary, because Paint replaces gr with the paint event's
          // Graphics when it draws.
          kitgr = new kitGraficos(vtptr2dCurvaDeRendimento);
          kitgr.gr = CreateGraphics();
          // The graph is drawn on the form within the hidden picture box's rectangle, not inside
          // the picture box itself.
          kitgr.retGraphics = new Rectangle(pictureBoxGrafico.Location, pictureBoxGrafico.Size);
          // The world rectangle starts at the minimum kV and zero kerma; its zero size is replaced
          // by AjustaRetrMundo below.
          kitgr.retrMundo = new RectangleF(new PointF(CGerais.Minimo(vtptr2dCurvaDeRendimento, true), 0.0f), new SizeF(0.0f, 0.0f));
          kitgr.ptrCoefs = new PointF(fInclinacao, fIntercepcao);
          kitgr.sizerdxy = new SizeF(10.0f, 40.0f);
          kitgr.pti2dNRotulosSecudarios = new Point(1, 3);
          kitgr.pti2dNCasasDecimais = new Point(0, 0);
          kitgr.tituloGraf = bLinguaPortuguesa ?
                             String.Format("Curva de Rendimento{0}", strEquacao) :
                             String.Format("Output Curve{0}", strEquacao);
          kitgr.tituloX = bLinguaPortuguesa ? "\t\tPotencial (kV)" : "\t\tPotential (kV)";
          kitgr.tituloY = bLinguaPortuguesa ? "KERMA no Ar (μGy/mAs a 1 m)" : "Air KERMA (μGy/mAs at 1 m)";
          kitgr.strTipo = "PotencialBezier";
          kitgr.corFundo = BackColor;
          kitgr.fonteBase = new Font("Times New Roman", 10.0f);
          kitgr.retrMundo = CGraficos.AjustaRetrMundo(kitgr);

          if (!buttonLimpar.Enabled)
            buttonLimpar.Enabled = true;

          if (!buttonMostrarImagem.Enabled)
            buttonMostrarImagem.Enabled = true;

          if (!buttonCalcular.Enabled)
            buttonCalcular.Enabled = true;

          // Paint draws the curve only after this flag is set, and most earlier handlers clear it
          // to hide a stale graph.
          bDesenhar = true;
          Invalidate(true);

          #endregion

        }
        else throw new Exception(bLinguaPortuguesa ?
                                 "Digite a curva de rendimento!!!" :
                                 "Output Curve???");
      }
      catch (Exception erro) {

        // Every validation failure above ends here with its localized message, and the form stays
        // open for correction.
        MessageBox.Show(erro.Message);
        dataGridEntrada.Focus();
        return;
      }
    }

    /// <summary>
    /// Rewrites the whole curve file from the in-memory list (FileMode.Create truncates it). Lines
    /// are copied one by one, and the new curve is inserted or replaced at the headers that match
    /// the current filter.
    /// </summary>
    private void buttonSalvarCurvaRendimento_Click(object sender, EventArgs e) {

      Cursor = Cursors.WaitCursor;

      FileStream fileStream = new FileStream(strArquivoCurvasRendimento,
                                       FileMode.Create, FileAccess.Write);

      StreamWriter streamWriter = new StreamWriter(fileStream);

      string strLinha;

      string strInstituicao = String.Format("Instituição: {0}", textBoxInstituicaoNome.Text);

      string strNCurvaRendimento = String.Format("Quantidade de pontos na curva de rendimento: {0}", textBoxNPontosRendimento.Text);

      string strVoltagem = "Potencial (kV)";

      string strKERMA = "KERMA no ar (μGy/mAs) a 100 cm";

      string strDataAdicao = "Dados adicionados em " + CGerais.DataAtualPortugues();

      // nCurvasGravadas counts matching headers in add mode; bDadosInseridos records that at least
      // one existed, so the curve is not appended a second time at the end.
      int nLinha = 0;
      int nCurvasGravadas = 0;
      bool bDadosInseridos = false;
      while (nLinha < strsListaDoArquivoCurvasDeRendimento.Count) {

        strLinha = strsListaDoArquivoCurvasDeRendimento[nLinha];

        // Equals here needs the whole line to match the header, while the INAK handler only
        // compares the prefix.
        if (strLinha.Equals(strFiltroParaCurvaRendimento)) { //Ir para curvas de rendimento que estao na lista

          streamWriter.WriteLine(strFiltroParaCurvaRendimento);

          if (bSubstituirCurvaRendimento) { //Foi la e perguntou por subistituicao

            // In replace mode, the line after the header is the identification; a match writes the
            // new block and skips the old one, and a mismatch copies the line unchanged.
            strLinha = strsListaDoArquivoCurvasDeRendimento[++nLinha]; //Le a nova linha...

            if (strLinha.Equals(strIdentificacaoAdicionalParaCurvaRendimento)) { //É a mesma nova identificação. Substituindo...

              streamWriter.WriteLine(textBoxIdentificacaoAdicional.Text);

              streamWriter.WriteLine(strInstituicao);

              streamWriter.WriteLine(strDataAdicao);

              streamWriter.WriteLine(strNCurvaRendimento);

              streamWriter.WriteLine(strVoltagem);

              for (int i = 0; i < vtptr2dCurvaDeRendimento.Length; ++i) //Voltagem
                streamWriter.WriteLine(Convert.ToString(vtptr2dCurvaDeRendimento[i].X).Replace('.', ','));

              streamWriter.WriteLine(strKERMA);

              for (int i = 0; i < vtptr2dCurvaDeRendimento.Length; ++i) //KERMA
                streamWriter.WriteLine(Convert.ToString(vtptr2dCurvaDeRendimento[i].Y).Replace('.', ','));

              streamWriter.WriteLine();

              // Skips the old block up to its blank line, stopping two lines before the end; the
              // ++nLinha at the bottom of the outer loop then steps past it.
              while (true) {

                if (nLinha < strsListaDoArquivoCurvasDeRendimento.Count - 2) ++nLinha;
                else break;
                if (String.IsNullOrEmpty(strsListaDoArquivoCurvasDeRendimento[nLinha])) {
                  break;
                }
              }
            }
            else streamWriter.WriteLine(strLinha);
          }

          else { //Adiciona

            bDadosInseridos = true;

            // At the last stored curve for this filter, the rest of its block is copied through
            // its blank line, and the new curve is written right after it.
            if (++nCurvasGravadas == nCurvasDisponiveis) {

              //Chegou na ultima curva adicional

              while (true) {
                if (nLinha < strsListaDoArquivoCurvasDeRendimento.Count - 1) {
                  strLinha = strsListaDoArquivoCurvasDeRendimento[++nLinha];
                  streamWriter.WriteLine(strLinha);
                }
                else break;
                if (String.IsNullOrEmpty(strLinha)) {
                  break;
                }
              }

              streamWriter.WriteLine(strFiltroParaCurvaRendimento);

              streamWriter.WriteLine(textBoxIdentificacaoAdicional.Text);

              streamWriter.WriteLine(strInstituicao);

              streamWriter.WriteLine(strDataAdicao);

              streamWriter.WriteLine(strNCurvaRendimento);

              streamWriter.WriteLine(strVoltagem);

              for (int i = 0; i < vtptr2dCurvaDeRendimento.Length; ++i) //Voltagem
                streamWriter.WriteLine(Convert.ToString(vtptr2dCurvaDeRendimento[i].X).Replace('.', ','));

              streamWriter.WriteLine(strKERMA);

              for (int i = 0; i < vtptr2dCurvaDeRendimento.Length; ++i) //KERMA
                streamWriter.WriteLine(Convert.ToString(vtptr2dCurvaDeRendimento[i].Y).Replace('.', ','));

              streamWriter.WriteLine();
            }
          }
        }
        else {
          streamWriter.WriteLine(strLinha);
        }
        ++nLinha;
      }

      // No header existed for this filter, so the new curve goes at the end of the file.
      if (!bDadosInseridos && bAdicionarCurvaRendimento) {

        //Adiciona outra Curva no final da planilha

        streamWriter.WriteLine(strFiltroParaCurvaRendimento);

        streamWriter.WriteLine(textBoxIdentificacaoAdicional.Text);

        streamWriter.WriteLine(strInstituicao);

        streamWriter.WriteLine(strDataAdicao);

        streamWriter.WriteLine(strNCurvaRendimento);

        streamWriter.WriteLine(strVoltagem);

        for (int i = 0; i < vtptr2dCurvaDeRendimento.Length; ++i) //Voltagem
          streamWriter.WriteLine(Convert.ToString(vtptr2dCurvaDeRendimento[i].X).Replace('.', ','));

        streamWriter.WriteLine(strKERMA);

        for (int i = 0; i < vtptr2dCurvaDeRendimento.Length; ++i) //KERMA
          streamWriter.WriteLine(Convert.ToString(vtptr2dCurvaDeRendimento[i].Y).Replace('.', ','));

        streamWriter.WriteLine();
      }


      streamWriter.Flush();
      streamWriter.Close();
      fileStream.Close();

      strsListaDoArquivoCurvasDeRendimento.Clear();
      CGerais.Converte(strArquivoCurvasRendimento, strsListaDoArquivoCurvasDeRendimento);

      Cursor = Cursors.Default;

      string strMsg = bLinguaPortuguesa ?
                      String.Format("Os dados da nova curva foram inseridos no arquivo {0}.\nDeseja Calcular Dose?",
                      strArquivoCurvasRendimento) :
                      String.Format("The data of the new curve were inserted in the {0} file.\nDo you want to calculate dose?",
                      strArquivoCurvasRendimento);

      string strTitle = bLinguaPortuguesa ? "Fim de Execução!" : "Concluded Execution!";

      // "No" ends the whole application; "Yes" keeps the form and moves the focus to the dose
      // button.
      DialogResult dr = MessageBox.Show(strMsg, strTitle, MessageBoxButtons.YesNo);


      if (dr == DialogResult.No)
        Application.Exit();
      else {
        buttonSalvarCurvaRendimento.Enabled = false;
        buttonMostrarImagem.Enabled = true;
        buttonCalcular.Enabled = true;
        buttonCalcular.Focus();

      }
    }

    /// <summary>
    /// X is the FSD of name [0] and Z that of name [2], each the second-to-last token of the name's
    /// line; Y is the user's FSD, derived like the calculation handler does but truncated to an
    /// integer, for example FDD 100 → FSD 80.5 and a user FDD of 115 give 95.
    /// </summary>
    private ptreal3D funcaoCalcularFSD() {

      ptreal3D ptr2FSD = new ptreal3D();

      string[] strs;

      for (int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; ++i)
        if (kiti.strsListaDoArquivoNomesExames[i].Contains(strsNomesSemExt4Exames[0])) {
          strs = kiti.strsListaDoArquivoNomesExames[i].Split(' ');
          ptr2FSD.X = Convert.ToSingle(strs[strs.Length - 2].Replace('.', separador));
          break;
        }

      ptr2FSD.Y = (int)(vtptr3dDoseMinUsuarioMax[1].Y - (vtptr3dDoseMinUsuarioMax[1].X - ptr2FSD.X));

      for (int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; ++i)
        if (kiti.strsListaDoArquivoNomesExames[i].Contains(strsNomesSemExt4Exames[2])) {
          strs = kiti.strsListaDoArquivoNomesExames[i].Split(' ');
          ptr2FSD.Z = Convert.ToSingle(strs[strs.Length - 2].Replace('.', separador));
          break;
        }

      return ptr2FSD;
    }

    /// <summary>
    /// Resolves the four stored exam names around the user's kV and FDD. Prefix
    /// phantom+exam+projection, and field+side+FDD at offset 6, must match; the last token of the
    /// line is compared with the lower and upper kV strings.
    /// </summary>
    private void funcaoNomeSemExt4Exames() {

      if (funcaoObtemFddMasKvpUsuario()) {

        Array.Clear(strsNomesSemExt4Exames, 0, strsNomesSemExt4Exames.Length);

        ptstr3D ptrSTRX = new ptstr3D(vtptr3dDoseMinUsuarioMax[0]); //Espectro

        ptstr3D ptrSTRY = new ptstr3D(vtptr3dDoseMinUsuarioMax[1]); //FDD

        string sNomeExame = strFantoma + strTipoExame + strProjecao;

        // FDD strings are padded to three characters to match the names, for example "90" → "090".
        if (ptrSTRY.STRX.Length < 3)
          ptrSTRY.STRX = "0" + ptrSTRY.STRX;

        if (ptrSTRY.STRY.Length < 3)
          ptrSTRY.STRY = "0" + ptrSTRY.STRY;

        if (ptrSTRY.STRZ.Length < 3)
          ptrSTRY.STRZ = "0" + ptrSTRY.STRZ;

        string sCampoFDD = strPosicaoCampo + strNormal0Direita1Esquerda2 + ptrSTRY.STRX;

        string strFDDarquivos;
        string[] strs;

        for (int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; ++i)
          if (kiti.strsListaDoArquivoNomesExames[i].Substring(0, sNomeExame.Length).Equals(sNomeExame) &&
              kiti.strsListaDoArquivoNomesExames[i].Substring(6, sCampoFDD.Length).Equals(sCampoFDD)) {

            strs = kiti.strsListaDoArquivoNomesExames[i].Split(' ');

            strFDDarquivos = strs[strs.Length - 1];
            // Last token equal to the lower kV fills [0]. If the kV is exact (lower equals upper),
            // the same name also serves [1], and when the FDD is exact too it fills all four.
            // Otherwise the search stops once [0] and [1] are both set.
            if (strFDDarquivos.Equals(ptrSTRX.STRX)) {
              strsNomesSemExt4Exames[0] = strs[0];
              if (ptrSTRX.STRX.Equals(ptrSTRX.STRZ)) {
                strsNomesSemExt4Exames[1] = strs[0];
                if (ptrSTRY.STRX.Equals(ptrSTRY.STRY)) {
                  strsNomesSemExt4Exames[2] = strs[0];
                  strsNomesSemExt4Exames[3] = strs[0];
                }
                break;
              }
            }
            else if (strFDDarquivos.Equals(ptrSTRX.STRZ)) {
              strsNomesSemExt4Exames[1] = strs[0];
              if (!String.IsNullOrEmpty(strsNomesSemExt4Exames[0])) {
                break;
              }
            }
          }

        // The upper FDD is searched only when the FDD bounds differ; otherwise the upper-FDD names
        // copy the lower ones.
        if (!ptrSTRY.STRX.Equals(ptrSTRY.STRZ)) {

          sCampoFDD = strPosicaoCampo + strNormal0Direita1Esquerda2 + ptrSTRY.STRZ;

          for (int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; ++i)
            if (kiti.strsListaDoArquivoNomesExames[i].Substring(0, sNomeExame.Length).Equals(sNomeExame) &&
                kiti.strsListaDoArquivoNomesExames[i].Substring(6, sCampoFDD.Length).Equals(sCampoFDD)) {

              strs = kiti.strsListaDoArquivoNomesExames[i].Split(' ');

              strFDDarquivos = strs[strs.Length - 1];
              if (strFDDarquivos.Equals(ptrSTRX.STRX)) {
                strsNomesSemExt4Exames[2] = strs[0];
                if (ptrSTRX.STRX.Equals(ptrSTRX.STRZ)) {
                  strsNomesSemExt4Exames[3] = strs[0];
                  break;
                }
              }
              else if (strFDDarquivos.Equals(ptrSTRX.STRZ)) {
                strsNomesSemExt4Exames[3] = strs[0];
                if (!String.IsNullOrEmpty(strsNomesSemExt4Exames[2])) {
                  break;
                }
              }
            }
        }
        else {
          strsNomesSemExt4Exames[2] = strsNomesSemExt4Exames[0];
          strsNomesSemExt4Exames[3] = strsNomesSemExt4Exames[1];
        }
      }
    }

    /// <summary>
    /// For each extension, copies every block in the data file whose line contains one of the four
    /// names, from that line through the next line containing "MORTALITY". INAK blocks also go into
    /// the four-exam list.
    /// </summary>
    private void funcaoListaDados_4_12_Exames(List<string> strsListaDados4Exames, List<string> strsListaDados12Exames) {

      funcaoNomeSemExt4Exames();

      string[] strsNomesComExt;
      for (int n = 0; n < strsExt.Length; ++n) {

        strsNomesComExt = CGeraisCALDose.AdicionaExtNomesArquivos(strsNomesSemExt4Exames, strsExt[n]);

        string strLinha;
        string strMorta = "MORTALITY";
        int j = 0;
        int n1 = 0;
        // j counts the blocks found; when names repeat, fewer distinct blocks exist, j stays below
        // four and the scan runs to the end of the list.
        while (n1 < strsListaDoArquivoDeDados.Count) {
          strLinha = strsListaDoArquivoDeDados[n1];
          for (int n0 = 0; n0 < strsNomesComExt.Length; ++n0)
            if (!String.IsNullOrEmpty(strLinha) && strLinha.Contains(strsNomesComExt[n0])) {

              do {

                if (n == 1)
                  strsListaDados4Exames.Add(strLinha);

                //Guardar tb os ESAK(0)-INAK(1)-KAP(2) de exames para TODOS os espectros
                strsListaDados12Exames.Add(strLinha);

                // The block is copied line by line until a "MORTALITY" line; the bottom ++n1 then
                // resumes the scan after it.
                strLinha = strsListaDoArquivoDeDados[++n1];
              }
              while (!strLinha.Contains(strMorta));

              strsListaDados12Exames.Add(strLinha);

              if (n == 1)
                strsListaDados4Exames.Add(strLinha);

              ++j;
              break;
            }

          if (j == strsNomesComExt.Length) {
            break;
          }
          else ++n1; //próxima linha
        }
      }
    }

    /// <summary>
    /// Needs all four names. Builds a caption from the exam, posture and field texts, loads the
    /// numeric fields of name [0], shifts the position by the FDD change, and opens the image
    /// window for AP, PA and lateral projections.
    /// </summary>
    private void buttonMostrarImagem_Click(object sender, EventArgs e) {

      try {

        funcaoNomeSemExt4Exames();

        bool booStrsNomeIgualANull = true;
        // Despite its name, the flag ends true only when all four names are non-empty.
        for (int i = 0; i < strsNomesSemExt4Exames.Length; ++i)
          if (String.IsNullOrEmpty(strsNomesSemExt4Exames[i])) {
            booStrsNomeIgualANull = false;
            break;
          }

        if (booStrsNomeIgualANull) {

          string strLegenda;

          string[] strsLinha;

          // The exam caption uses the text after the last '-' of the combo item, that is the exam
          // name.
          string strExameLegenda = String.Format("{0}: {1}", bLinguaPortuguesa ? "Exame" : "Examination",
                                                             comboBoxExames.Text.Split('-')[comboBoxExames.Text.Split('-').Length - 1].Trim());

          if (strFantoma.Equals("1") || strFantoma.Equals("3"))
            strExameLegenda += String.Format(" - {0}", bLinguaPortuguesa ? "Postura: Ortostática" : "Posture: Standing");
          else strExameLegenda += String.Format(" - {0}", bLinguaPortuguesa ? "Postura: Supina" : "Posture: Supine");

          for (int i = 0; i < groupBoxCampo.Controls.Count; ++i)
            if (((RadioButton)groupBoxCampo.Controls[i]).Checked) {

              strLegenda = ((RadioButton)groupBoxCampo.Controls[i]).Text;
              // The Portuguese field text gets a colon after its first word, for example "Posição
              // Padrão do Campo" → "Posição: Padrão do Campo".
              if (bLinguaPortuguesa) { //Posição de Campo: Normal

                strsLinha = strLegenda.Split(' ');
                strExameLegenda += String.Format(" - {0}:{1}", strsLinha[0], strLegenda.Remove(0, strsLinha[0].Length));
              }
              else strExameLegenda += String.Format(" - {0}", strLegenda);

              break;
            }

          //Mostrando grafico e dados do arquivo dos dados
          kitImagem ki = kiti;
          ki.strNomeVisual = strsNomesSemExt4Exames[0];

          float[] vtrDados = new float[12];
          vtrDados[vtrDados.Length - 1] = arestaVoxel; //Só a ultima eh arestavoxel;
          for (int i = 0; i < ki.strsListaDoArquivoNomesExames.Count; ++i) {

            string strLinha = ki.strsListaDoArquivoNomesExames[i];

            if (!String.IsNullOrEmpty(strLinha) && ki.strNomeVisual.Equals(strLinha.Substring(0, ki.strNomeVisual.Length))) {

              strsLinha = strLinha.Split(' ');

              int J = 0;
              // Non-empty tokens after the name fill vtrDados in order, so repeated spaces in the
              // line do not shift the indices.
              for (int n = 1; n < strsLinha.Length; ++n)
                if (!strsLinha[n].Equals("")) {
                  vtrDados[J] = Convert.ToSingle(strsLinha[n].Replace('.', separador));
                  ++J;
                }

              break;
            }
          }

          ki.vtrDadosEntrada = vtrDados;

          // The position moves by the gap between the user's FDD and the stored one (index 8): AP
          // lowers index 1, PA raises it, right lateral lowers index 0 and left lateral raises it;
          // for example, stored 100 and user 110 move it by 10.
          float FDD = vtptr3dDoseMinUsuarioMax[1].Y;
          float fDif = Math.Abs(FDD - vtrDados[8]);

          if (strProjecao.Equals("1"))
            ki.vtrDadosEntrada[1] -= fDif;
          else if (strProjecao.Equals("2"))
            ki.vtrDadosEntrada[1] += fDif;
          else if (strProjecao.Equals("3"))
            ki.vtrDadosEntrada[0] -= fDif;
          else if (strProjecao.Equals("4"))
            ki.vtrDadosEntrada[0] += fDif;

          // Indices 8, 9 and 10 are replaced by the user's FDD, FSD and kV, so the window shows
          // the chosen setup, not the stored one.
          ki.vtrDadosEntrada[8] = FDD;
          ki.vtrDadosEntrada[9] = vtptr3dDoseMinUsuarioMax[2].Y;
          ki.vtrDadosEntrada[10] = vtptr3dDoseMinUsuarioMax[0].Y;

          //Mostrando posição do campo 
          vgLimpar = new VisualizarGRAFICO(Icon, separador,
                                           bLinguaPortuguesa,
                                           arestaVoxel,
                                           saveFileDialogJPG, bLinguaPortuguesa ? "Campo e Fonte" : "Beam Position",
                                           2, null,
                                           strExameLegenda,
                                           ki);

          // Only projections 1 to 4 open the window; oblique projections show a message.
          int nStrProjecao = Convert.ToInt32(strProjecao);
          if (nStrProjecao <= 4)
            vgLimpar.Show();
          else MessageBox.Show(bLinguaPortuguesa ?
                               "Imagens de projeções oblíquas ainda não disponíveis!!!" :
                               "Images of oblique projections are not yet available");

        }
        else throw new Exception(bLinguaPortuguesa ? "Faltam informações!!!" : "You forgot some information!");
      }
      catch (Exception erro) {

        MessageBox.Show(erro.Message);
        textBoxInstituicaoNome.Focus();
      }
    }

    /// <summary>
    /// Closes the child windows, clears every input, unchecks every choice and restores the enabled
    /// states captured in the constructor, which brings the form back to its first step.
    /// </summary>
    private void buttonLimpar_Click(object sender, EventArgs e) {

      //Restaure os estados iniciais.

      //VisualizarGRAFICO
      if (vgLimpar != null)
        vgLimpar.Close();

      //CalculosSaida
      if (csLimpar != null)
        csLimpar.Close();

      CGerais.LimpaColecaoTextBox(groupBoxInstituicao.Controls);

      CGerais.LimpaColecaoTextBox(groupBoxFantomas.Controls);

      CGerais.LimpaColecaoTextBox(groupBoxEspectros.Controls, textBoxMAS);

      CGerais.LimpaColecaoTextBox(groupBoxINAK.Controls);

      CGerais.LimpaColecaoTextBox(groupBoxCalculosINAKeESAK.Controls);

      CGerais.DesmarcaColecaoRadioButton(groupBoxFantomas.Controls);

      CGerais.DesmarcaColecaoRadioButton(groupBoxProjecoes.Controls);

      CGerais.DesmarcaColecaoRadioButton(groupBoxCampo.Controls);

      CGerais.DesmarcaColecaoRadioButton(groupBoxINAKSIMNAO.Controls);

      dataGridEntrada.DataSource = null;

      comboBoxExames.Items.Clear();

      CGerais.RestauraEstadoControlesEnabled(Controls, sortedListControlesIniciais);

      textBoxInstituicaoNome.Focus();
    }

    /// <summary>
    /// Requires the four names, a checked field position and a checked INAK choice, plus a valid
    /// age, before the dose window is opened with the shared arrays and lists.
    /// </summary>
    private void buttonCalcular_Click(object sender, EventArgs e) {

      TextBox textBoxFocar = new TextBox();

      try {

        funcaoNomeSemExt4Exames();

        bool booStrsNomeIgualANull = true;
        for (int i = 0; i < strsNomesSemExt4Exames.Length; ++i)
          if (String.IsNullOrEmpty(strsNomesSemExt4Exames[i])) {
            booStrsNomeIgualANull = false;
            break;
          }

        booStrsNomeIgualANull =
          booStrsNomeIgualANull &&
          CGerais.ChecaMarcaColecaoRadioButton(groupBoxCampo.Controls) &&
          CGerais.ChecaMarcaColecaoRadioButton(groupBoxINAKSIMNAO.Controls);

        if (booStrsNomeIgualANull) {

          //Obter Hospital, Paciente, Exame 
          if (!funcaoDadosHospitalPaciente()) {
            textBoxFocar = textBoxPacienteIdade;
            throw new Exception(bLinguaPortuguesa ?
                                "A idade do paciente deve estar entre 20 e 80 anos!" :
                                "The patient's age has to be between 20 and 80 years!");
          }

          // Codes "1" to "8" follow the same numbering as strProjecao, paired with the buttons'
          // displayed texts.
          ptstr2D[] vtstrProjecoes = new ptstr2D[]{new ptstr2D("1", radioButtonAP.Text),
                                                   new ptstr2D("2", radioButtonPA.Text),
                                                   new ptstr2D("3", radioButtonLD.Text),
                                                   new ptstr2D("4", radioButtonLE.Text),
                                                   new ptstr2D("5", radioButtonOPD.Text),
                                                   new ptstr2D("6", radioButtonOPE.Text),
                                                   new ptstr2D("7", radioButtonOAD.Text),
                                                   new ptstr2D("8", radioButtonOAE.Text)};

          csLimpar = new CalculosSaida(Icon, separador, Convert.ToSingle(strMAS.Replace('.', separador)), filtragemAluminio, vtstrProjecoes,
                                        vtptr3dDoseMinUsuarioMax, strsHospitalPaciente, strsHospitalPacienteCCS, strsExt,
                                        strsNomesSemExt4Exames, strsListaDados12Exames, kiti);

          csLimpar.Show();

        }
        else {
          // The focus target is chosen before the throw, so the catch block focuses the box
          // related to the error.
          textBoxFocar = textBoxInstituicaoNome;
          throw new Exception(bLinguaPortuguesa ?
                              "Faltam informações!!!" :
                              "You forgot some information!");
        }
      }
      catch (Exception erro) {

        MessageBox.Show(erro.Message);
        textBoxFocar.Focus();
      }
    }

    /// <summary>
    /// Draws the last computed output curve only while bDesenhar is set; other handlers clear it
    /// and invalidate the form to remove the graph.
    /// </summary>
    private void DadosEntrada_Paint(object sender, PaintEventArgs e) {

      if (bDesenhar) {
        kitgrPaint = kitgr;
        kitgrPaint.gr = e.Graphics;
        QualaLor.CGraficos.DesenhaGraficos(kitgrPaint);
      }
    }

    /// <summary>
    /// Builds eight header lines for the results and a five-line subset (indices 0, 1, 3, 6, 7) for
    /// the CCS file. It returns false, before any patient line is written, when the age is empty or
    /// outside 20 to 80 years; for example, "19.5" gives false.
    /// </summary>
    private bool funcaoDadosHospitalPaciente() {

      strsHospitalPaciente = new string[8];

      strsHospitalPaciente[0] = String.Format("{0} {1}", labelInstituicao.Text, textBoxInstituicaoNome.Text);
      strsHospitalPaciente[1] = String.Format("{0} {1}", labelSala.Text, textBoxInstituicaoSala.Text);
      strsHospitalPaciente[2] = String.Format("{0}: {1}", groupBoxEspectros.Text, textBoxIdentificacaoAdicional.Text);

      if (String.IsNullOrEmpty(textBoxPacienteIdade.Text)) return false;

      float fIdade = Convert.ToSingle(textBoxPacienteIdade.Text.Replace('.', separador));
      if (fIdade < 20.0f || fIdade > 80.0f) return false;

      string strIdadePortugues = bLinguaPortuguesa ?
                                 String.Format("{0}: {1}     Idade: {2} anos", groupBoxFantomas.Text,
                                 radioButtonFantomaAtual.Text, textBoxPacienteIdade.Text) :
                                 String.Format("{0}: {1}     Age: {2} years", groupBoxFantomas.Text,
                                 radioButtonFantomaAtual.Text, textBoxPacienteIdade.Text);

      strsHospitalPaciente[3] = strIdadePortugues;

      strsHospitalPaciente[4] = String.Format("{0} {1}", labelPacienteNome.Text, textBoxPacienteNome.Text);
      strsHospitalPaciente[5] = String.Format("{0} {1}", labelPacienteID.Text, textBoxPacienteID.Text);

      strsHospitalPaciente[6] = (bLinguaPortuguesa ? "Data de cálculo: " + QualaLor.CGerais.DataAtualPortugues() :
                                                 "Calculation date: " + QualaLor.CGerais.DataAtualPortugues()) + String.Format("     {0}", strVersao);

      strsHospitalPaciente[7] = "";

      //Dados para o arquivo com o CCS
      strsHospitalPacienteCCS = new string[5];
      strsHospitalPacienteCCS[0] = strsHospitalPaciente[0];
      strsHospitalPacienteCCS[1] = strsHospitalPaciente[1];
      strsHospitalPacienteCCS[2] = strsHospitalPaciente[3];
      strsHospitalPacienteCCS[3] = strsHospitalPaciente[6];
      strsHospitalPacienteCCS[4] = strsHospitalPaciente[7];

      return true;
    }

    /// <summary>
    /// Validates charge, kV and FDD against the ranges shown in the labels and stores the kV and
    /// FDD points in slots 0 and 1. It returns false after showing only the last error found,
    /// re-enabling the field positions and clearing and focusing the failing box.
    /// </summary>
    private bool funcaoObtemFddMasKvpUsuario() {
      bool booRetorno = false;
      TextBox textBoxFocar = null;

      //1 FDD: "min ≤ FDD ≤ max (cm)"
      string[] strsLinha = labelFDD.Text.Split(' ');

      float fFDDmin, fFDDmax;
      // For exam "11", the FDD bounds are read from the label with the local decimal mark.
      if (strTipoExame.Equals("11")) {
        fFDDmin = Convert.ToSingle(strsLinha[0].Replace('.', separador));
        fFDDmax = Convert.ToSingle(strsLinha[strsLinha.Length - 2].Replace('.', separador));
      }
      else {
        // For example, "100 ≤ FDD ≤ 150 (cm)" splits into six tokens; token 0 gives 100 and the
        // second-to-last gives 150.
        fFDDmin = Convert.ToSingle(strsLinha[0]);
        fFDDmax = Convert.ToSingle(strsLinha[strsLinha.Length - 2]);
      }

      //2 KVP: "min ≤ Voltagem ≤ max (kV)"
      strsLinha = labelKVP.Text.Split(' ');
      // The kV label is read the same way, for example "60 ≤ Voltagem ≤ 120 (kV)" gives 60 and
      // 120; both also start as the bracket defaults.
      float fKVPmin = Convert.ToSingle(strsLinha[0]);
      float fKVP1 = fKVPmin;
      float fKVPmax = Convert.ToSingle(strsLinha[strsLinha.Length - 2]);
      float fKVP2 = fKVPmax;

      string strMsgError = "";
      // The exam key grows here: phantom+exam+projection, then the spectrum key or "__", then
      // field, side and FDD.
      string strChaveNomeExame = strFantoma + strTipoExame + strProjecao;

      //3
      if (!String.IsNullOrEmpty(textBoxMAS.Text))
        strMAS = textBoxMAS.Text;
      else {
        textBoxFocar = textBoxMAS;
        strMsgError = bLinguaPortuguesa ?
                      "Digite o valor da carga em mAs!!!" :
                      "Type the value of the charge in mAs!!!";
        booRetorno = true;
      }

      //4
      if (!String.IsNullOrEmpty(textBoxKVP.Text)) {
        strKVP = textBoxKVP.Text;

        float fKVP = Convert.ToSingle(strKVP.Replace('.', separador));

        if (fKVP >= fKVPmin && fKVP <= fKVPmax) {

          // fKVP1 becomes the last table kV ≤ the user's and fKVP2 the first ≥ it; for example, 75
          // kV gives 70 and 80, and an exact 80 gives 80 for both. Without a value ≥ kV, fKVP2
          // keeps the range maximum.
          for (int i = 0; i < sortedListEspectrosVersão4.Count; ++i) {
            if (sortedListEspectrosVersão4.Values[i] <= fKVP) fKVP1 = sortedListEspectrosVersão4.Values[i];
            if (sortedListEspectrosVersão4.Values[i] >= fKVP) {
              fKVP2 = sortedListEspectrosVersão4.Values[i];
              break;
            }
          }

          vtptr3dDoseMinUsuarioMax[0] = new ptreal3D(fKVP1, fKVP, fKVP2);

          // "__" marks a kV between table entries, which stops the exact-name lookup below.
          strNumeroEspectro = "__";
          for (int i = 0; i < sortedListEspectrosVersão4.Count; ++i)
            if (fKVP == sortedListEspectrosVersão4.Values[i]) {
              strNumeroEspectro = sortedListEspectrosVersão4.Keys[i];
              break;
            }

          strChaveNomeExame += strNumeroEspectro;

        }
        else {

          strKVP = null; //para não deixar o valor seguir para o FDD e ficar valendo sem o usuário perceber....
          textBoxFocar = textBoxKVP;
          strMsgError = bLinguaPortuguesa ?
                        "Potencial fora do intervalo!!!" :
                        "Voltage out of range!";
          booRetorno = true;

        }
      }
      else {

        textBoxFocar = textBoxKVP;
        strMsgError = bLinguaPortuguesa ?
                      "Digite o valor da tensão em kV!!!" :
                      "Type the value of the voltage in kV!!!";
        booRetorno = true;

      }
      //5
      if (!String.IsNullOrEmpty(textBoxFDD.Text)) {

        strFDD = textBoxFDD.Text;

        float fFDD = Convert.ToSingle(strFDD.Replace('.', separador));

        bool bExameArmazenado = false;

        // An exact stored exam is looked for only when the kV is a table value; for example,
        // phantom 1, exam 03, AP, 70 kV, field 0, no side and FDD "100" give the key
        // "10311200100".
        if (!strChaveNomeExame.Contains("__")) {

          strChaveNomeExame += strPosicaoCampo;

          strChaveNomeExame += strNormal0Direita1Esquerda2;

          strChaveNomeExame += strFDD;

          //Exame escolhido com espectro e FDD compatível com as imagens
          for (int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; ++i) {

            strsLinha = kiti.strsListaDoArquivoNomesExames[i].Split(' ');

            if (strsLinha[0].Contains(strChaveNomeExame)) {
              bExameArmazenado = true;
              break;
            }
          }
        }

        if (fFDD >= fFDDmin && fFDD <= fFDDmax) {

          // The FDD point collapses to the user's value when it equals a bound or an exact stored
          // exam exists, so funcaoNomeSemExt4Exames searches a single FDD; otherwise it keeps the
          // bounds around the user's value.
          if (vtptr3dDoseMinUsuarioMax[1].X == fFDD || vtptr3dDoseMinUsuarioMax[1].Z == fFDD || bExameArmazenado)
            vtptr3dDoseMinUsuarioMax[1] = new ptreal3D(fFDD, fFDD, fFDD);

          else
            vtptr3dDoseMinUsuarioMax[1] = new ptreal3D(fFDDmin, fFDD, fFDDmax);

        }
        else {

          strFDD = null;
          textBoxFocar = textBoxFDD;
          strMsgError = bLinguaPortuguesa ?
                        "FDD fora do intervalo!!!" :
                        "FDD out of range!";
          booRetorno = true;
        }
      }
      else {
        textBoxFocar = textBoxFDD;
        strMsgError = bLinguaPortuguesa ?
                      "Digite o valor da FDD em cm!!!" :
                      "Type the value of the FDD in cm!!!";
        booRetorno = true;
      }

      if (booRetorno) {

        MessageBox.Show(strMsgError);

        // Re-running the field enabling unchecks the chosen field, so the user must select it
        // again after correcting the value.
        funcaoHabilitaPosicoesDeCampoDisponiveis(strFantoma + strTipoExame + strProjecao);

        textBoxFocar.Clear();
        textBoxFocar.Focus();

        return false;
      }

      else return true;

    }

    /// <summary>
    /// Shows the side dialog modally and returns "2" for left, "1" for right, or "" when it was not
    /// confirmed.
    /// </summary>
    private string funcaoExamesEsquerdaDireita() {

      ExamesEsquerdaDireita ede = new ExamesEsquerdaDireita(Icon, bLinguaPortuguesa);
      ede.ShowDialog();
      string retorno = "";
      if (ede.bCalcular) {
        if (ede.bExameEsquerda) retorno = "2";
        else retorno = "1";
      }
      ede.Dispose();
      return retorno;
    }


    /// <summary>
    /// Releases the components container, then lets the base form dispose its controls.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Layout code whose values the logic depends on: the initial Enabled flags set the step order;
    /// the order in which controls are added sets the reversed indexing in the enabling routines;
    /// and the TabIndex values of the phantom, projection and field buttons become their codes.
    /// </summary>
    private void InitializeComponent() {
      this.groupBoxInstituicao = new System.Windows.Forms.GroupBox();
      this.textBoxInstituicaoSala = new System.Windows.Forms.TextBox();
      this.labelSala = new System.Windows.Forms.Label();
      this.textBoxInstituicaoNome = new System.Windows.Forms.TextBox();
      this.labelInstituicao = new System.Windows.Forms.Label();
      this.groupBoxEspectros = new System.Windows.Forms.GroupBox();
      this.textBoxFDD = new System.Windows.Forms.TextBox();
      this.labelFDD = new System.Windows.Forms.Label();
      this.textBoxMAS = new System.Windows.Forms.TextBox();
      this.labelKVP = new System.Windows.Forms.Label();
      this.textBoxKVP = new System.Windows.Forms.TextBox();
      this.labelMAS = new System.Windows.Forms.Label();
      this.groupBoxINAKSIMNAO = new System.Windows.Forms.GroupBox();
      this.radioButtonINAKNAO = new System.Windows.Forms.RadioButton();
      this.radioButtonINAKSIM = new System.Windows.Forms.RadioButton();
      this.groupBoxINAK = new System.Windows.Forms.GroupBox();
      this.buttonCalcularINAKESAKBSF = new System.Windows.Forms.Button();
      this.dataGridEntrada = new System.Windows.Forms.DataGrid();
      this.buttonAreaDeTransferencia = new System.Windows.Forms.Button();
      this.buttonDigitar = new System.Windows.Forms.Button();
      this.textBoxIdentificacaoAdicional = new System.Windows.Forms.TextBox();
      this.labelIDTuboRaioX = new System.Windows.Forms.Label();
      this.textBoxNPontosRendimento = new System.Windows.Forms.TextBox();
      this.labelNPontosCurvaRendimento = new System.Windows.Forms.Label();
      this.groupBoxExames = new System.Windows.Forms.GroupBox();
      this.comboBoxExames = new System.Windows.Forms.ComboBox();
      this.groupBoxProjecoes = new System.Windows.Forms.GroupBox();
      this.radioButtonOAE = new System.Windows.Forms.RadioButton();
      this.radioButtonOAD = new System.Windows.Forms.RadioButton();
      this.radioButtonOPE = new System.Windows.Forms.RadioButton();
      this.radioButtonOPD = new System.Windows.Forms.RadioButton();
      this.radioButtonLE = new System.Windows.Forms.RadioButton();
      this.radioButtonLD = new System.Windows.Forms.RadioButton();
      this.radioButtonPA = new System.Windows.Forms.RadioButton();
      this.radioButtonAP = new System.Windows.Forms.RadioButton();
      this.buttonSalvarCurvaRendimento = new System.Windows.Forms.Button();
      this.pictureBoxGrafico = new System.Windows.Forms.PictureBox();
      this.groupBoxCampo = new System.Windows.Forms.GroupBox();
      this.radioButtonCampo2 = new System.Windows.Forms.RadioButton();
      this.radioButtonCampo1 = new System.Windows.Forms.RadioButton();
      this.radioButtonCampo0 = new System.Windows.Forms.RadioButton();
      this.groupBoxCalculosINAKeESAK = new System.Windows.Forms.GroupBox();
      this.textBoxResultadosBSF = new System.Windows.Forms.TextBox();
      this.labelBSF = new System.Windows.Forms.Label();
      this.textBoxResultadosESAK = new System.Windows.Forms.TextBox();
      this.labelESAK = new System.Windows.Forms.Label();
      this.textBoxResultadosINAK = new System.Windows.Forms.TextBox();
      this.labelINAK = new System.Windows.Forms.Label();
      this.groupBoxFantomas = new System.Windows.Forms.GroupBox();
      this.textBoxPacienteIdade = new System.Windows.Forms.TextBox();
      this.labelPacienteIdade = new System.Windows.Forms.Label();
      this.radioButtonMASH_SUP = new System.Windows.Forms.RadioButton();
      this.radioButtonMASH_STA = new System.Windows.Forms.RadioButton();
      this.radioButtonFASH_SUP = new System.Windows.Forms.RadioButton();
      this.radioButtonFASH_STA = new System.Windows.Forms.RadioButton();
      this.textBoxPacienteID = new System.Windows.Forms.TextBox();
      this.labelPacienteID = new System.Windows.Forms.Label();
      this.textBoxPacienteNome = new System.Windows.Forms.TextBox();
      this.labelPacienteNome = new System.Windows.Forms.Label();
      this.buttonCalcular = new System.Windows.Forms.Button();
      this.buttonLimpar = new System.Windows.Forms.Button();
      this.buttonMostrarImagem = new System.Windows.Forms.Button();
      this.groupBoxInstituicao.SuspendLayout();
      this.groupBoxEspectros.SuspendLayout();
      this.groupBoxINAKSIMNAO.SuspendLayout();
      this.groupBoxINAK.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridEntrada)).BeginInit();
      this.groupBoxExames.SuspendLayout();
      this.groupBoxProjecoes.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrafico)).BeginInit();
      this.groupBoxCampo.SuspendLayout();
      this.groupBoxCalculosINAKeESAK.SuspendLayout();
      this.groupBoxFantomas.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxInstituicao
      // 
      this.groupBoxInstituicao.Controls.Add(this.textBoxInstituicaoSala);
      this.groupBoxInstituicao.Controls.Add(this.labelSala);
      this.groupBoxInstituicao.Controls.Add(this.textBoxInstituicaoNome);
      this.groupBoxInstituicao.Controls.Add(this.labelInstituicao);
      this.groupBoxInstituicao.Location = new System.Drawing.Point(14, 8);
      this.groupBoxInstituicao.Name = "groupBoxInstituicao";
      this.groupBoxInstituicao.Size = new System.Drawing.Size(287, 76);
      this.groupBoxInstituicao.TabIndex = 0;
      this.groupBoxInstituicao.TabStop = false;
      // 
      // textBoxInstituicaoSala
      // 
      this.textBoxInstituicaoSala.Location = new System.Drawing.Point(107, 45);
      this.textBoxInstituicaoSala.Name = "textBoxInstituicaoSala";
      this.textBoxInstituicaoSala.Size = new System.Drawing.Size(165, 21);
      this.textBoxInstituicaoSala.TabIndex = 1;
      // 
      // labelSala
      // 
      this.labelSala.AutoSize = true;
      this.labelSala.Location = new System.Drawing.Point(61, 48);
      this.labelSala.Name = "labelSala";
      this.labelSala.Size = new System.Drawing.Size(39, 15);
      this.labelSala.TabIndex = 3;
      this.labelSala.Text = "SALA:";
      this.labelSala.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // textBoxInstituicaoNome
      // 
      this.textBoxInstituicaoNome.Location = new System.Drawing.Point(107, 16);
      this.textBoxInstituicaoNome.Name = "textBoxInstituicaoNome";
      this.textBoxInstituicaoNome.Size = new System.Drawing.Size(165, 21);
      this.textBoxInstituicaoNome.TabIndex = 0;
      // 
      // labelInstituicao
      // 
      this.labelInstituicao.AutoSize = true;
      this.labelInstituicao.Location = new System.Drawing.Point(15, 19);
      this.labelInstituicao.Name = "labelInstituicao";
      this.labelInstituicao.Size = new System.Drawing.Size(83, 15);
      this.labelInstituicao.TabIndex = 2;
      this.labelInstituicao.Text = "INSTITUIÇÃO:";
      this.labelInstituicao.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // groupBoxEspectros
      // 
      this.groupBoxEspectros.Controls.Add(this.textBoxFDD);
      this.groupBoxEspectros.Controls.Add(this.labelFDD);
      this.groupBoxEspectros.Controls.Add(this.textBoxMAS);
      this.groupBoxEspectros.Controls.Add(this.labelKVP);
      this.groupBoxEspectros.Controls.Add(this.textBoxKVP);
      this.groupBoxEspectros.Controls.Add(this.labelMAS);
      this.groupBoxEspectros.Enabled = false;
      this.groupBoxEspectros.Location = new System.Drawing.Point(313, 8);
      this.groupBoxEspectros.Name = "groupBoxEspectros";
      this.groupBoxEspectros.Size = new System.Drawing.Size(393, 76);
      this.groupBoxEspectros.TabIndex = 4;
      this.groupBoxEspectros.TabStop = false;
      this.groupBoxEspectros.Text = "TUBO DE RAIO X (Filtro: 2,5 mm Al)";
      // 
      // textBoxFDD
      // 
      this.textBoxFDD.Location = new System.Drawing.Point(45, 39);
      this.textBoxFDD.Name = "textBoxFDD";
      this.textBoxFDD.Size = new System.Drawing.Size(73, 21);
      this.textBoxFDD.TabIndex = 0;
      this.textBoxFDD.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxFDD.TextChanged += new System.EventHandler(this.textBoxTuboRaioX_TextChanged);
      // 
      // labelFDD
      // 
      this.labelFDD.Location = new System.Drawing.Point(9, 22);
      this.labelFDD.Name = "labelFDD";
      this.labelFDD.Size = new System.Drawing.Size(131, 15);
      this.labelFDD.TabIndex = 3;
      this.labelFDD.Text = "xxx ≤ FDD ≤ xxx (cm)";
      this.labelFDD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxMAS
      // 
      this.textBoxMAS.Location = new System.Drawing.Point(156, 39);
      this.textBoxMAS.Name = "textBoxMAS";
      this.textBoxMAS.Size = new System.Drawing.Size(73, 21);
      this.textBoxMAS.TabIndex = 1;
      this.textBoxMAS.Text = "0";
      this.textBoxMAS.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxMAS.TextChanged += new System.EventHandler(this.textBoxTuboRaioX_TextChanged);
      // 
      // labelKVP
      // 
      this.labelKVP.Location = new System.Drawing.Point(238, 22);
      this.labelKVP.Name = "labelKVP";
      this.labelKVP.Size = new System.Drawing.Size(146, 15);
      this.labelKVP.TabIndex = 5;
      this.labelKVP.Text = "xxx ≤ Voltagem ≤ xxx (kV)";
      this.labelKVP.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxKVP
      // 
      this.textBoxKVP.Location = new System.Drawing.Point(274, 39);
      this.textBoxKVP.Name = "textBoxKVP";
      this.textBoxKVP.Size = new System.Drawing.Size(73, 21);
      this.textBoxKVP.TabIndex = 2;
      this.textBoxKVP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.textBoxKVP.TextChanged += new System.EventHandler(this.textBoxTuboRaioX_TextChanged);
      // 
      // labelMAS
      // 
      this.labelMAS.AutoSize = true;
      this.labelMAS.Location = new System.Drawing.Point(152, 22);
      this.labelMAS.Name = "labelMAS";
      this.labelMAS.Size = new System.Drawing.Size(75, 15);
      this.labelMAS.TabIndex = 4;
      this.labelMAS.Text = "Carga (mAs)";
      this.labelMAS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // groupBoxINAKSIMNAO
      // 
      this.groupBoxINAKSIMNAO.Controls.Add(this.radioButtonINAKNAO);
      this.groupBoxINAKSIMNAO.Controls.Add(this.radioButtonINAKSIM);
      this.groupBoxINAKSIMNAO.Enabled = false;
      this.groupBoxINAKSIMNAO.Location = new System.Drawing.Point(596, 92);
      this.groupBoxINAKSIMNAO.Name = "groupBoxINAKSIMNAO";
      this.groupBoxINAKSIMNAO.Size = new System.Drawing.Size(110, 101);
      this.groupBoxINAKSIMNAO.TabIndex = 6;
      this.groupBoxINAKSIMNAO.TabStop = false;
      this.groupBoxINAKSIMNAO.Text = "Calcular INAK?";
      // 
      // radioButtonINAKNAO
      // 
      this.radioButtonINAKNAO.Location = new System.Drawing.Point(26, 54);
      this.radioButtonINAKNAO.Name = "radioButtonINAKNAO";
      this.radioButtonINAKNAO.Size = new System.Drawing.Size(59, 29);
      this.radioButtonINAKNAO.TabIndex = 1;
      this.radioButtonINAKNAO.TabStop = true;
      this.radioButtonINAKNAO.Text = "Não";
      this.radioButtonINAKNAO.UseVisualStyleBackColor = true;
      this.radioButtonINAKNAO.CheckedChanged += new System.EventHandler(this.radioButtonINAKSIMNAO_CheckedChanged);
      // 
      // radioButtonINAKSIM
      // 
      this.radioButtonINAKSIM.Location = new System.Drawing.Point(26, 21);
      this.radioButtonINAKSIM.Name = "radioButtonINAKSIM";
      this.radioButtonINAKSIM.Size = new System.Drawing.Size(59, 29);
      this.radioButtonINAKSIM.TabIndex = 0;
      this.radioButtonINAKSIM.TabStop = true;
      this.radioButtonINAKSIM.Text = "Sim";
      this.radioButtonINAKSIM.UseVisualStyleBackColor = true;
      this.radioButtonINAKSIM.CheckedChanged += new System.EventHandler(this.radioButtonINAKSIMNAO_CheckedChanged);
      // 
      // groupBoxINAK
      // 
      this.groupBoxINAK.Controls.Add(this.buttonCalcularINAKESAKBSF);
      this.groupBoxINAK.Controls.Add(this.dataGridEntrada);
      this.groupBoxINAK.Controls.Add(this.buttonAreaDeTransferencia);
      this.groupBoxINAK.Controls.Add(this.buttonDigitar);
      this.groupBoxINAK.Controls.Add(this.textBoxIdentificacaoAdicional);
      this.groupBoxINAK.Controls.Add(this.labelIDTuboRaioX);
      this.groupBoxINAK.Controls.Add(this.textBoxNPontosRendimento);
      this.groupBoxINAK.Controls.Add(this.labelNPontosCurvaRendimento);
      this.groupBoxINAK.Enabled = false;
      this.groupBoxINAK.Location = new System.Drawing.Point(313, 201);
      this.groupBoxINAK.Name = "groupBoxINAK";
      this.groupBoxINAK.Size = new System.Drawing.Size(394, 344);
      this.groupBoxINAK.TabIndex = 7;
      this.groupBoxINAK.TabStop = false;
      this.groupBoxINAK.Text = "DADOS PARA A CURVA DE RENDIMENTO";
      // 
      // buttonCalcularINAKESAKBSF
      // 
      this.buttonCalcularINAKESAKBSF.Enabled = false;
      this.buttonCalcularINAKESAKBSF.Location = new System.Drawing.Point(14, 293);
      this.buttonCalcularINAKESAKBSF.Name = "buttonCalcularINAKESAKBSF";
      this.buttonCalcularINAKESAKBSF.Size = new System.Drawing.Size(367, 35);
      this.buttonCalcularINAKESAKBSF.TabIndex = 5;
      this.buttonCalcularINAKESAKBSF.Text = "Calcular INAK, ESAK e BSF; Mostrar Curva de Rendimento...";
      this.buttonCalcularINAKESAKBSF.UseVisualStyleBackColor = true;
      this.buttonCalcularINAKESAKBSF.Click += new System.EventHandler(this.buttonCalcularINAKESAKBSF_Click);
      // 
      // dataGridEntrada
      // 
      this.dataGridEntrada.CaptionText = "KERMA no Ar x Tensão";
      this.dataGridEntrada.DataMember = "";
      this.dataGridEntrada.HeaderForeColor = System.Drawing.SystemColors.ControlText;
      this.dataGridEntrada.Location = new System.Drawing.Point(14, 108);
      this.dataGridEntrada.Name = "dataGridEntrada";
      this.dataGridEntrada.RowHeaderWidth = 15;
      this.dataGridEntrada.Size = new System.Drawing.Size(367, 182);
      this.dataGridEntrada.TabIndex = 4;
      // 
      // buttonAreaDeTransferencia
      // 
      this.buttonAreaDeTransferencia.Location = new System.Drawing.Point(213, 70);
      this.buttonAreaDeTransferencia.Name = "buttonAreaDeTransferencia";
      this.buttonAreaDeTransferencia.Size = new System.Drawing.Size(168, 35);
      this.buttonAreaDeTransferencia.TabIndex = 3;
      this.buttonAreaDeTransferencia.Text = "Colar Pontos (V, Kar)...";
      this.buttonAreaDeTransferencia.UseVisualStyleBackColor = true;
      this.buttonAreaDeTransferencia.Click += new System.EventHandler(this.buttonAreaDeTransferencia_Click);
      // 
      // buttonDigitar
      // 
      this.buttonDigitar.Location = new System.Drawing.Point(14, 70);
      this.buttonDigitar.Name = "buttonDigitar";
      this.buttonDigitar.Size = new System.Drawing.Size(168, 35);
      this.buttonDigitar.TabIndex = 2;
      this.buttonDigitar.Text = "Digitar Pontos (V, Kar)...";
      this.buttonDigitar.UseVisualStyleBackColor = true;
      this.buttonDigitar.Click += new System.EventHandler(this.buttonDigitar_Click);
      // 
      // textBoxIdentificacaoAdicional
      // 
      this.textBoxIdentificacaoAdicional.Location = new System.Drawing.Point(203, 46);
      this.textBoxIdentificacaoAdicional.Name = "textBoxIdentificacaoAdicional";
      this.textBoxIdentificacaoAdicional.Size = new System.Drawing.Size(178, 21);
      this.textBoxIdentificacaoAdicional.TabIndex = 1;
      this.textBoxIdentificacaoAdicional.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelIDTuboRaioX
      // 
      this.labelIDTuboRaioX.Location = new System.Drawing.Point(14, 46);
      this.labelIDTuboRaioX.Name = "labelIDTuboRaioX";
      this.labelIDTuboRaioX.Size = new System.Drawing.Size(198, 21);
      this.labelIDTuboRaioX.TabIndex = 7;
      this.labelIDTuboRaioX.Text = "Identificação do Tubo de Raio-X:";
      this.labelIDTuboRaioX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // textBoxNPontosRendimento
      // 
      this.textBoxNPontosRendimento.Location = new System.Drawing.Point(258, 22);
      this.textBoxNPontosRendimento.Name = "textBoxNPontosRendimento";
      this.textBoxNPontosRendimento.Size = new System.Drawing.Size(123, 21);
      this.textBoxNPontosRendimento.TabIndex = 0;
      this.textBoxNPontosRendimento.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelNPontosCurvaRendimento
      // 
      this.labelNPontosCurvaRendimento.Location = new System.Drawing.Point(14, 22);
      this.labelNPontosCurvaRendimento.Name = "labelNPontosCurvaRendimento";
      this.labelNPontosCurvaRendimento.Size = new System.Drawing.Size(250, 21);
      this.labelNPontosCurvaRendimento.TabIndex = 6;
      this.labelNPontosCurvaRendimento.Text = "Nº de Pontos para a Curva de Rendimento:";
      this.labelNPontosCurvaRendimento.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // groupBoxExames
      // 
      this.groupBoxExames.Controls.Add(this.comboBoxExames);
      this.groupBoxExames.Location = new System.Drawing.Point(14, 263);
      this.groupBoxExames.Name = "groupBoxExames";
      this.groupBoxExames.Size = new System.Drawing.Size(287, 60);
      this.groupBoxExames.TabIndex = 2;
      this.groupBoxExames.TabStop = false;
      this.groupBoxExames.Text = "EXAMES";
      // 
      // comboBoxExames
      // 
      this.comboBoxExames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxExames.FormattingEnabled = true;
      this.comboBoxExames.Location = new System.Drawing.Point(24, 22);
      this.comboBoxExames.MaxDropDownItems = 24;
      this.comboBoxExames.Name = "comboBoxExames";
      this.comboBoxExames.Size = new System.Drawing.Size(238, 23);
      this.comboBoxExames.TabIndex = 0;
      this.comboBoxExames.SelectedIndexChanged += new System.EventHandler(this.comboBoxExames_SelectedIndexChanged);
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
      this.groupBoxProjecoes.Enabled = false;
      this.groupBoxProjecoes.Location = new System.Drawing.Point(14, 325);
      this.groupBoxProjecoes.Name = "groupBoxProjecoes";
      this.groupBoxProjecoes.Size = new System.Drawing.Size(287, 220);
      this.groupBoxProjecoes.TabIndex = 3;
      this.groupBoxProjecoes.TabStop = false;
      this.groupBoxProjecoes.Text = "PROJEÇÕES";
      // 
      // radioButtonOAE
      // 
      this.radioButtonOAE.AutoSize = true;
      this.radioButtonOAE.Location = new System.Drawing.Point(38, 188);
      this.radioButtonOAE.Name = "radioButtonOAE";
      this.radioButtonOAE.Size = new System.Drawing.Size(180, 17);
      this.radioButtonOAE.TabIndex = 7;
      this.radioButtonOAE.TabStop = true;
      this.radioButtonOAE.Text = "Oblíqua Anterior Esquerda (LAO)";
      this.radioButtonOAE.UseVisualStyleBackColor = true;
      this.radioButtonOAE.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
      // 
      // radioButtonOAD
      // 
      this.radioButtonOAD.AutoSize = true;
      this.radioButtonOAD.Location = new System.Drawing.Point(38, 164);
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
      this.radioButtonOPE.Location = new System.Drawing.Point(38, 140);
      this.radioButtonOPE.Name = "radioButtonOPE";
      this.radioButtonOPE.Size = new System.Drawing.Size(185, 17);
      this.radioButtonOPE.TabIndex = 5;
      this.radioButtonOPE.TabStop = true;
      this.radioButtonOPE.Text = "Oblíqua Posterior Esquerda (LPO)";
      this.radioButtonOPE.UseVisualStyleBackColor = true;
      this.radioButtonOPE.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
      // 
      // radioButtonOPD
      // 
      this.radioButtonOPD.AutoSize = true;
      this.radioButtonOPD.Location = new System.Drawing.Point(38, 116);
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
      this.radioButtonLE.Location = new System.Drawing.Point(38, 92);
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
      this.radioButtonLD.Location = new System.Drawing.Point(38, 68);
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
      this.radioButtonPA.Location = new System.Drawing.Point(38, 44);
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
      this.radioButtonAP.Location = new System.Drawing.Point(38, 20);
      this.radioButtonAP.Name = "radioButtonAP";
      this.radioButtonAP.Size = new System.Drawing.Size(128, 17);
      this.radioButtonAP.TabIndex = 0;
      this.radioButtonAP.TabStop = true;
      this.radioButtonAP.Text = "Anterior-Posterior (AP)";
      this.radioButtonAP.UseVisualStyleBackColor = true;
      this.radioButtonAP.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
      // 
      // buttonSalvarCurvaRendimento
      // 
      this.buttonSalvarCurvaRendimento.Enabled = false;
      this.buttonSalvarCurvaRendimento.Location = new System.Drawing.Point(718, 97);
      this.buttonSalvarCurvaRendimento.Name = "buttonSalvarCurvaRendimento";
      this.buttonSalvarCurvaRendimento.Size = new System.Drawing.Size(287, 35);
      this.buttonSalvarCurvaRendimento.TabIndex = 9;
      this.buttonSalvarCurvaRendimento.Text = "Salvar Curva de Rendimento...";
      this.buttonSalvarCurvaRendimento.UseVisualStyleBackColor = true;
      this.buttonSalvarCurvaRendimento.Click += new System.EventHandler(this.buttonSalvarCurvaRendimento_Click);
      // 
      // pictureBoxGrafico
      // 
      this.pictureBoxGrafico.Location = new System.Drawing.Point(718, 139);
      this.pictureBoxGrafico.Name = "pictureBoxGrafico";
      this.pictureBoxGrafico.Size = new System.Drawing.Size(287, 274);
      this.pictureBoxGrafico.TabIndex = 7;
      this.pictureBoxGrafico.TabStop = false;
      this.pictureBoxGrafico.Visible = false;
      // 
      // groupBoxCampo
      // 
      this.groupBoxCampo.Controls.Add(this.radioButtonCampo2);
      this.groupBoxCampo.Controls.Add(this.radioButtonCampo1);
      this.groupBoxCampo.Controls.Add(this.radioButtonCampo0);
      this.groupBoxCampo.Enabled = false;
      this.groupBoxCampo.Location = new System.Drawing.Point(313, 92);
      this.groupBoxCampo.Name = "groupBoxCampo";
      this.groupBoxCampo.Size = new System.Drawing.Size(277, 101);
      this.groupBoxCampo.TabIndex = 5;
      this.groupBoxCampo.TabStop = false;
      this.groupBoxCampo.Text = "POSIÇÕES DO CAMPO";
      // 
      // radioButtonCampo2
      // 
      this.radioButtonCampo2.Location = new System.Drawing.Point(17, 64);
      this.radioButtonCampo2.Name = "radioButtonCampo2";
      this.radioButtonCampo2.Size = new System.Drawing.Size(247, 24);
      this.radioButtonCampo2.TabIndex = 2;
      this.radioButtonCampo2.TabStop = true;
      this.radioButtonCampo2.Text = "Posição Padrão + 2 cm para Baixo";
      this.radioButtonCampo2.UseVisualStyleBackColor = true;
      this.radioButtonCampo2.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
      // 
      // radioButtonCampo1
      // 
      this.radioButtonCampo1.Location = new System.Drawing.Point(17, 42);
      this.radioButtonCampo1.Name = "radioButtonCampo1";
      this.radioButtonCampo1.Size = new System.Drawing.Size(247, 24);
      this.radioButtonCampo1.TabIndex = 1;
      this.radioButtonCampo1.TabStop = true;
      this.radioButtonCampo1.Text = "Posição Padrão + 2 cm para Cima";
      this.radioButtonCampo1.UseVisualStyleBackColor = true;
      this.radioButtonCampo1.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
      // 
      // radioButtonCampo0
      // 
      this.radioButtonCampo0.Location = new System.Drawing.Point(17, 20);
      this.radioButtonCampo0.Name = "radioButtonCampo0";
      this.radioButtonCampo0.Size = new System.Drawing.Size(217, 24);
      this.radioButtonCampo0.TabIndex = 0;
      this.radioButtonCampo0.TabStop = true;
      this.radioButtonCampo0.Text = "Posição Padrão do Campo";
      this.radioButtonCampo0.UseVisualStyleBackColor = true;
      this.radioButtonCampo0.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
      // 
      // groupBoxCalculosINAKeESAK
      // 
      this.groupBoxCalculosINAKeESAK.Controls.Add(this.textBoxResultadosBSF);
      this.groupBoxCalculosINAKeESAK.Controls.Add(this.labelBSF);
      this.groupBoxCalculosINAKeESAK.Controls.Add(this.textBoxResultadosESAK);
      this.groupBoxCalculosINAKeESAK.Controls.Add(this.labelESAK);
      this.groupBoxCalculosINAKeESAK.Controls.Add(this.textBoxResultadosINAK);
      this.groupBoxCalculosINAKeESAK.Controls.Add(this.labelINAK);
      this.groupBoxCalculosINAKeESAK.Enabled = false;
      this.groupBoxCalculosINAKeESAK.Location = new System.Drawing.Point(718, 2);
      this.groupBoxCalculosINAKeESAK.Name = "groupBoxCalculosINAKeESAK";
      this.groupBoxCalculosINAKeESAK.Size = new System.Drawing.Size(287, 82);
      this.groupBoxCalculosINAKeESAK.TabIndex = 8;
      this.groupBoxCalculosINAKeESAK.TabStop = false;
      this.groupBoxCalculosINAKeESAK.Text = "INAK E ESAK";
      // 
      // textBoxResultadosBSF
      // 
      this.textBoxResultadosBSF.Location = new System.Drawing.Point(196, 42);
      this.textBoxResultadosBSF.Name = "textBoxResultadosBSF";
      this.textBoxResultadosBSF.ReadOnly = true;
      this.textBoxResultadosBSF.Size = new System.Drawing.Size(72, 21);
      this.textBoxResultadosBSF.TabIndex = 2;
      this.textBoxResultadosBSF.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelBSF
      // 
      this.labelBSF.AutoSize = true;
      this.labelBSF.Location = new System.Drawing.Point(221, 25);
      this.labelBSF.Name = "labelBSF";
      this.labelBSF.Size = new System.Drawing.Size(30, 15);
      this.labelBSF.TabIndex = 5;
      this.labelBSF.Text = "BSF";
      this.labelBSF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxResultadosESAK
      // 
      this.textBoxResultadosESAK.Location = new System.Drawing.Point(107, 42);
      this.textBoxResultadosESAK.Name = "textBoxResultadosESAK";
      this.textBoxResultadosESAK.ReadOnly = true;
      this.textBoxResultadosESAK.Size = new System.Drawing.Size(72, 21);
      this.textBoxResultadosESAK.TabIndex = 1;
      this.textBoxResultadosESAK.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      // 
      // labelESAK
      // 
      this.labelESAK.AutoSize = true;
      this.labelESAK.Location = new System.Drawing.Point(107, 25);
      this.labelESAK.Name = "labelESAK";
      this.labelESAK.Size = new System.Drawing.Size(74, 15);
      this.labelESAK.TabIndex = 4;
      this.labelESAK.Text = "ESAK (mGy)";
      this.labelESAK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // textBoxResultadosINAK
      // 
      this.textBoxResultadosINAK.Location = new System.Drawing.Point(18, 42);
      this.textBoxResultadosINAK.Name = "textBoxResultadosINAK";
      this.textBoxResultadosINAK.ReadOnly = true;
      this.textBoxResultadosINAK.Size = new System.Drawing.Size(72, 21);
      this.textBoxResultadosINAK.TabIndex = 0;
      this.textBoxResultadosINAK.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;

      // 
      // labelINAK
      // 
      this.labelINAK.AutoSize = true;
      this.labelINAK.Location = new System.Drawing.Point(18, 25);
      this.labelINAK.Name = "labelINAK";
      this.labelINAK.Size = new System.Drawing.Size(70, 15);
      this.labelINAK.TabIndex = 3;
      this.labelINAK.Text = "INAK (mGy)";
      this.labelINAK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // groupBoxFantomas
      // 
      this.groupBoxFantomas.Controls.Add(this.textBoxPacienteIdade);
      this.groupBoxFantomas.Controls.Add(this.labelPacienteIdade);
      this.groupBoxFantomas.Controls.Add(this.radioButtonMASH_SUP);
      this.groupBoxFantomas.Controls.Add(this.radioButtonMASH_STA);
      this.groupBoxFantomas.Controls.Add(this.radioButtonFASH_SUP);
      this.groupBoxFantomas.Controls.Add(this.radioButtonFASH_STA);
      this.groupBoxFantomas.Controls.Add(this.textBoxPacienteID);
      this.groupBoxFantomas.Controls.Add(this.labelPacienteID);
      this.groupBoxFantomas.Controls.Add(this.textBoxPacienteNome);
      this.groupBoxFantomas.Controls.Add(this.labelPacienteNome);
      this.groupBoxFantomas.Location = new System.Drawing.Point(14, 86);
      this.groupBoxFantomas.Name = "groupBoxFantomas";
      this.groupBoxFantomas.Size = new System.Drawing.Size(287, 175);
      this.groupBoxFantomas.TabIndex = 1;
      this.groupBoxFantomas.TabStop = false;
      this.groupBoxFantomas.Text = "PACIENTE ADULTO";
      // 
      // textBoxPacienteIdade
      // 
      this.textBoxPacienteIdade.Location = new System.Drawing.Point(221, 40);
      this.textBoxPacienteIdade.Name = "textBoxPacienteIdade";
      this.textBoxPacienteIdade.Size = new System.Drawing.Size(45, 21);
      this.textBoxPacienteIdade.TabIndex = 2;
      this.textBoxPacienteIdade.Text = "35";
      // 
      // labelPacienteIdade
      // 
      this.labelPacienteIdade.AutoSize = true;
      this.labelPacienteIdade.Location = new System.Drawing.Point(143, 43);
      this.labelPacienteIdade.Name = "labelPacienteIdade";
      this.labelPacienteIdade.Size = new System.Drawing.Size(79, 15);
      this.labelPacienteIdade.TabIndex = 9;
      this.labelPacienteIdade.Text = "Idade (anos):";
      this.labelPacienteIdade.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // radioButtonMASH_SUP
      // 
      this.radioButtonMASH_SUP.Location = new System.Drawing.Point(21, 146);
      this.radioButtonMASH_SUP.Name = "radioButtonMASH_SUP";
      this.radioButtonMASH_SUP.Size = new System.Drawing.Size(233, 23);
      this.radioButtonMASH_SUP.TabIndex = 6;
      this.radioButtonMASH_SUP.Text = "Masculino em Posição Supina";
      this.radioButtonMASH_SUP.UseVisualStyleBackColor = true;
      this.radioButtonMASH_SUP.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
      // 
      // radioButtonMASH_STA
      // 
      this.radioButtonMASH_STA.Location = new System.Drawing.Point(21, 123);
      this.radioButtonMASH_STA.Name = "radioButtonMASH_STA";
      this.radioButtonMASH_STA.Size = new System.Drawing.Size(233, 23);
      this.radioButtonMASH_STA.TabIndex = 5;
      this.radioButtonMASH_STA.Text = "Masculino em Posição Ortostática";
      this.radioButtonMASH_STA.UseVisualStyleBackColor = true;
      this.radioButtonMASH_STA.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
      // 
      // radioButtonFASH_SUP
      // 
      this.radioButtonFASH_SUP.Location = new System.Drawing.Point(21, 100);
      this.radioButtonFASH_SUP.Name = "radioButtonFASH_SUP";
      this.radioButtonFASH_SUP.Size = new System.Drawing.Size(233, 23);
      this.radioButtonFASH_SUP.TabIndex = 4;
      this.radioButtonFASH_SUP.Text = "Feminino em Posição Supina";
      this.radioButtonFASH_SUP.UseVisualStyleBackColor = true;
      this.radioButtonFASH_SUP.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
      // 
      // radioButtonFASH_STA
      // 
      this.radioButtonFASH_STA.Location = new System.Drawing.Point(21, 77);
      this.radioButtonFASH_STA.Name = "radioButtonFASH_STA";
      this.radioButtonFASH_STA.Size = new System.Drawing.Size(233, 23);
      this.radioButtonFASH_STA.TabIndex = 3;
      this.radioButtonFASH_STA.Text = "Feminino em Posição Ortostática";
      this.radioButtonFASH_STA.UseVisualStyleBackColor = true;
      this.radioButtonFASH_STA.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
      // 
      // textBoxPacienteID
      // 
      this.textBoxPacienteID.Location = new System.Drawing.Point(68, 40);
      this.textBoxPacienteID.Name = "textBoxPacienteID";
      this.textBoxPacienteID.Size = new System.Drawing.Size(45, 21);
      this.textBoxPacienteID.TabIndex = 1;
      // 
      // labelPacienteID
      // 
      this.labelPacienteID.AutoSize = true;
      this.labelPacienteID.Location = new System.Drawing.Point(48, 42);
      this.labelPacienteID.Name = "labelPacienteID";
      this.labelPacienteID.Size = new System.Drawing.Size(22, 15);
      this.labelPacienteID.TabIndex = 8;
      this.labelPacienteID.Text = "ID:";
      this.labelPacienteID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // textBoxPacienteNome
      // 
      this.textBoxPacienteNome.Location = new System.Drawing.Point(68, 16);
      this.textBoxPacienteNome.Name = "textBoxPacienteNome";
      this.textBoxPacienteNome.Size = new System.Drawing.Size(198, 21);
      this.textBoxPacienteNome.TabIndex = 0;
      // 
      // labelPacienteNome
      // 
      this.labelPacienteNome.AutoSize = true;
      this.labelPacienteNome.Location = new System.Drawing.Point(26, 19);
      this.labelPacienteNome.Name = "labelPacienteNome";
      this.labelPacienteNome.Size = new System.Drawing.Size(44, 15);
      this.labelPacienteNome.TabIndex = 7;
      this.labelPacienteNome.Text = "Nome:";
      this.labelPacienteNome.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // buttonCalcular
      // 
      this.buttonCalcular.Enabled = false;
      this.buttonCalcular.Location = new System.Drawing.Point(718, 504);
      this.buttonCalcular.Name = "buttonCalcular";
      this.buttonCalcular.Size = new System.Drawing.Size(287, 35);
      this.buttonCalcular.TabIndex = 12;
      this.buttonCalcular.Text = "Calcular Dose...";
      this.buttonCalcular.UseVisualStyleBackColor = true;
      this.buttonCalcular.Click += new System.EventHandler(this.buttonCalcular_Click);
      // 
      // buttonLimpar
      // 
      this.buttonLimpar.Enabled = false;
      this.buttonLimpar.Location = new System.Drawing.Point(718, 462);
      this.buttonLimpar.Name = "buttonLimpar";
      this.buttonLimpar.Size = new System.Drawing.Size(287, 35);
      this.buttonLimpar.TabIndex = 11;
      this.buttonLimpar.Text = "Limpar Tudo";
      this.buttonLimpar.UseVisualStyleBackColor = true;
      this.buttonLimpar.Click += new System.EventHandler(this.buttonLimpar_Click);
      // 
      // buttonMostrarImagem
      // 
      this.buttonMostrarImagem.Enabled = false;
      this.buttonMostrarImagem.Location = new System.Drawing.Point(718, 420);
      this.buttonMostrarImagem.Name = "buttonMostrarImagem";
      this.buttonMostrarImagem.Size = new System.Drawing.Size(287, 35);
      this.buttonMostrarImagem.TabIndex = 10;
      this.buttonMostrarImagem.Text = "Mostrar Imagem...";
      this.buttonMostrarImagem.UseVisualStyleBackColor = true;
      this.buttonMostrarImagem.Click += new System.EventHandler(this.buttonMostrarImagem_Click);
      // 
      // DadosEntrada
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1019, 552);
      this.Controls.Add(this.buttonMostrarImagem);
      this.Controls.Add(this.buttonLimpar);
      this.Controls.Add(this.buttonCalcular);
      this.Controls.Add(this.groupBoxFantomas);
      this.Controls.Add(this.groupBoxCalculosINAKeESAK);
      this.Controls.Add(this.groupBoxCampo);
      this.Controls.Add(this.pictureBoxGrafico);
      this.Controls.Add(this.buttonSalvarCurvaRendimento);
      this.Controls.Add(this.groupBoxProjecoes);
      this.Controls.Add(this.groupBoxExames);
      this.Controls.Add(this.groupBoxINAK);
      this.Controls.Add(this.groupBoxINAKSIMNAO);
      this.Controls.Add(this.groupBoxEspectros);
      this.Controls.Add(this.groupBoxInstituicao);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.MaximizeBox = false;
      this.Name = "DadosEntrada";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "Definição do Exame de Raio X";
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.DadosEntrada_Paint);
      this.groupBoxInstituicao.ResumeLayout(false);
      this.groupBoxInstituicao.PerformLayout();
      this.groupBoxEspectros.ResumeLayout(false);
      this.groupBoxEspectros.PerformLayout();
      this.groupBoxINAKSIMNAO.ResumeLayout(false);
      this.groupBoxINAK.ResumeLayout(false);
      this.groupBoxINAK.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridEntrada)).EndInit();
      this.groupBoxExames.ResumeLayout(false);
      this.groupBoxProjecoes.ResumeLayout(false);
      this.groupBoxProjecoes.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrafico)).EndInit();
      this.groupBoxCampo.ResumeLayout(false);
      this.groupBoxCalculosINAKeESAK.ResumeLayout(false);
      this.groupBoxCalculosINAKeESAK.PerformLayout();
      this.groupBoxFantomas.ResumeLayout(false);
      this.groupBoxFantomas.PerformLayout();
      this.ResumeLayout(false);

    }
  }
}
