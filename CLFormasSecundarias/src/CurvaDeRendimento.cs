/*
 * Chooses what to do with the output curves stored for the filtration: show a stored curve, replace
 * it, or add a new one. The caller captions and enables the curve buttons of groupBoxCurvas (at most
 * five) from the curve file and reads the public flags after the modal dialog closes. The apply
 * button stays disabled until the choice is complete: Add, or a curve with Show or Replace.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CLFormasSecundarias
{
	/// <summary>
	/// Description of CurvaDeRendimento.
	/// </summary>
	public class CurvaDeRendimento : System.Windows.Forms.Form
	{
		#region CAMPOS-INSTÂNCIAS.
		/// <summary>
		/// Holds only the curve buttons; the caller labels them in reverse control order.
		/// </summary>
		public System.Windows.Forms.GroupBox groupBoxCurvas;
		private System.Windows.Forms.GroupBox groupBoxOperacao;
		private System.Windows.Forms.RadioButton radioButtonMostrar;
		private System.Windows.Forms.RadioButton radioButtonSubstituir;
		public System.Windows.Forms.RadioButton radioButtonAdicionar;
		private System.Windows.Forms.Button buttonCalcular;

		/// <summary>
		/// True after a complete choice is applied.
		/// </summary>
		public bool bCalcular;
		/// <summary>
		/// Replace is the applied choice when both this and bAdicionarNovaCurva are false.
		/// </summary>
		public bool bMostrarCurvaSelecionada;
		public bool bAdicionarNovaCurva;
		/// <summary>
		/// Identification (caption) of the checked curve, as in the curve file.
		/// </summary>
		public string strChaveIdentificacaoAdicionalSelecionada;
		#endregion CAMPOS-INSTÂNCIAS.
		#region EVENTOS-AUXILIARES.
		/// <summary>
		/// Curve buttons are created from index 4 down to 0, so groupBoxCurvas.Controls lists
		/// Curva5 first and Curva1 last. The curve and operation buttons sit in different group
		/// boxes, so each box forms its own exclusive radio set; every button shares one
		/// CheckedChanged handler.
		/// </summary>
		void InitializeComponent()
		{
			this.groupBoxCurvas = new System.Windows.Forms.GroupBox();
			this.groupBoxOperacao = new System.Windows.Forms.GroupBox();
			this.radioButtonMostrar = new System.Windows.Forms.RadioButton();
			this.radioButtonSubstituir = new System.Windows.Forms.RadioButton();
			this.radioButtonAdicionar = new System.Windows.Forms.RadioButton();
			this.buttonCalcular = new System.Windows.Forms.Button();
			this.groupBoxCurvas.SuspendLayout();
			this.groupBoxOperacao.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxCurvas: radioButtonCurva1 .. radioButtonCurva5, added last to first
			// 
			RadioButton[] curvas = new RadioButton[5];
			for(int i = curvas.Length - 1; i >= 0; --i)
			{
				curvas[i] = new System.Windows.Forms.RadioButton();
				curvas[i].Location = new System.Drawing.Point(15, 22 + 28 * i);
				curvas[i].Name = "radioButtonCurva" + (i + 1);
				curvas[i].Size = new System.Drawing.Size(240, 22);
				curvas[i].TabIndex = i;
				curvas[i].Text = "Curva " + (i + 1);
				curvas[i].Enabled = false;
				curvas[i].CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
				this.groupBoxCurvas.Controls.Add(curvas[i]);
			}
			this.groupBoxCurvas.Location = new System.Drawing.Point(12, 12);
			this.groupBoxCurvas.Name = "groupBoxCurvas";
			this.groupBoxCurvas.Size = new System.Drawing.Size(270, 165);
			this.groupBoxCurvas.TabIndex = 0;
			this.groupBoxCurvas.TabStop = false;
			this.groupBoxCurvas.Text = "Curvas de Rendimento Armazenadas";
			// 
			// radioButtonMostrar
			// 
			this.radioButtonMostrar.Location = new System.Drawing.Point(15, 22);
			this.radioButtonMostrar.Name = "radioButtonMostrar";
			this.radioButtonMostrar.Size = new System.Drawing.Size(240, 22);
			this.radioButtonMostrar.TabIndex = 0;
			this.radioButtonMostrar.Text = "Mostrar a Curva Selecionada";
			this.radioButtonMostrar.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
			// 
			// radioButtonSubstituir
			// 
			this.radioButtonSubstituir.Location = new System.Drawing.Point(15, 50);
			this.radioButtonSubstituir.Name = "radioButtonSubstituir";
			this.radioButtonSubstituir.Size = new System.Drawing.Size(240, 22);
			this.radioButtonSubstituir.TabIndex = 1;
			this.radioButtonSubstituir.Text = "Substituir a Curva Selecionada";
			this.radioButtonSubstituir.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
			// 
			// radioButtonAdicionar
			// 
			this.radioButtonAdicionar.Location = new System.Drawing.Point(15, 78);
			this.radioButtonAdicionar.Name = "radioButtonAdicionar";
			this.radioButtonAdicionar.Size = new System.Drawing.Size(240, 22);
			this.radioButtonAdicionar.TabIndex = 2;
			this.radioButtonAdicionar.Text = "Adicionar Nova Curva";
			this.radioButtonAdicionar.CheckedChanged += new System.EventHandler(this.radioButtons_CheckedChanged);
			// 
			// groupBoxOperacao
			// 
			this.groupBoxOperacao.Controls.Add(this.radioButtonAdicionar);
			this.groupBoxOperacao.Controls.Add(this.radioButtonSubstituir);
			this.groupBoxOperacao.Controls.Add(this.radioButtonMostrar);
			this.groupBoxOperacao.Location = new System.Drawing.Point(12, 185);
			this.groupBoxOperacao.Name = "groupBoxOperacao";
			this.groupBoxOperacao.Size = new System.Drawing.Size(270, 110);
			this.groupBoxOperacao.TabIndex = 1;
			this.groupBoxOperacao.TabStop = false;
			this.groupBoxOperacao.Text = "Escolha uma Opção";
			// 
			// buttonCalcular
			// 
			this.buttonCalcular.Enabled = false;
			this.buttonCalcular.Location = new System.Drawing.Point(12, 305);
			this.buttonCalcular.Name = "buttonCalcular";
			this.buttonCalcular.Size = new System.Drawing.Size(270, 28);
			this.buttonCalcular.TabIndex = 2;
			this.buttonCalcular.Text = "Aplicar";
			this.buttonCalcular.UseVisualStyleBackColor = true;
			this.buttonCalcular.Click += new System.EventHandler(this.buttonCalcular_Click);
			// 
			// CurvaDeRendimento
			// 
			this.AcceptButton = this.buttonCalcular;
			this.ClientSize = new System.Drawing.Size(294, 345);
			this.Controls.Add(this.buttonCalcular);
			this.Controls.Add(this.groupBoxOperacao);
			this.Controls.Add(this.groupBoxCurvas);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CurvaDeRendimento";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Curva de Rendimento";
			this.groupBoxCurvas.ResumeLayout(false);
			this.groupBoxOperacao.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion EVENTOS-AUXILIARES.
		public CurvaDeRendimento(Icon icone, bool bLinguaPortuguesa)
		{
			InitializeComponent();

			// Ícone da Janela.
			this.Icon = icone;

			if(!bLinguaPortuguesa)
			{
				this.Text = "Output Curve";
				this.groupBoxCurvas.Text = "Stored Output Curves";
				this.groupBoxOperacao.Text = "Select";
				this.radioButtonMostrar.Text = "Show the Selected Curve";
				this.radioButtonSubstituir.Text = "Replace the Selected Curve";
				this.radioButtonAdicionar.Text = "Add a New Curve";
				this.buttonCalcular.Text = "OK";
			}
		}
		#region EVENTOS-BOTÕES.
		void buttonCalcular_Click(object sender, System.EventArgs e)
		{
			RadioButton curva = CurvaSelecionada();
			// Repeats the enabling test so an incomplete choice leaves the dialog open and every
			// public field unchanged.
			if(radioButtonAdicionar.Checked || (curva != null && (radioButtonMostrar.Checked || radioButtonSubstituir.Checked)))
			{
				bAdicionarNovaCurva = radioButtonAdicionar.Checked;
				bMostrarCurvaSelecionada = radioButtonMostrar.Checked;
				// With Add and no checked curve this becomes an empty string, not null.
				strChaveIdentificacaoAdicionalSelecionada = curva != null ? curva.Text : "";

				// Closing the dialog any other way leaves bCalcular false, and the other public
				// fields keep whatever values they held before.
				bCalcular = true;

				Close();
			}
		}
		#endregion EVENTOS-BOTÕES.
		#region EVENTOS-RADIO-BUTTONS.
		/// <summary>
		/// Checked curve button among the enabled ones, or null.
		/// </summary>
		RadioButton CurvaSelecionada()
		{
			// Iterates with a RadioButton cast, so the group must hold only radio buttons; a
			// checked but disabled button is skipped.
			foreach(RadioButton rb in groupBoxCurvas.Controls)
				if(rb.Checked && rb.Enabled) return rb;
			return null;
		}
		void radioButtons_CheckedChanged(object sender, EventArgs e)
		{
			this.buttonCalcular.Enabled = radioButtonAdicionar.Checked ||
				(CurvaSelecionada() != null && (radioButtonMostrar.Checked || radioButtonSubstituir.Checked));
		}
		#endregion EVENTOS-RADIO-BUTTONS.
	}
}
