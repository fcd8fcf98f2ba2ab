/*
 * Asks whether the exam field is on the left or the right. The apply button stays disabled until
 * either radio button is checked. Clicking it records the choice in bExameEsquerda, sets bCalcular
 * and closes the form. Any other close while bCalcular is false asks whether to quit the whole
 * application.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CLFormasSecundarias
{
	/// <summary>
	/// Description of ExamesEsquerdaDireita.
	/// </summary>
	public class ExamesEsquerdaDireita : System.Windows.Forms.Form
	{
		#region CAMPOS-INSTÂNCIAS.
		private System.Windows.Forms.GroupBox groupBoxExamesEsquerdaDireita;
		private System.Windows.Forms.RadioButton radioButtonDireita;
		private System.Windows.Forms.RadioButton radioButtonEsquerda;
		private System.Windows.Forms.Button buttonCalcular;
		private System.ComponentModel.IContainer components = null;
		
		private bool bLinguaPortuguesa;
		
		/// <summary>
		/// True after a choice is applied or after exit is confirmed; the closing prompt appears
		/// only while it is false.
		/// </summary>
		public bool bCalcular;
		public bool bExameEsquerda;
		#endregion CAMPOS-INSTÂNCIAS.
		#region EVENTOS-AUXILIARES.
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		void InitializeComponent()
		{
			this.groupBoxExamesEsquerdaDireita = new System.Windows.Forms.GroupBox();
			this.radioButtonDireita = new System.Windows.Forms.RadioButton();
			this.radioButtonEsquerda = new System.Windows.Forms.RadioButton();
			this.buttonCalcular = new System.Windows.Forms.Button();
			this.groupBoxExamesEsquerdaDireita.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxExamesEsquerdaDireita
			// 
			this.groupBoxExamesEsquerdaDireita.Controls.Add(this.radioButtonDireita);
			this.groupBoxExamesEsquerdaDireita.Controls.Add(this.radioButtonEsquerda);
			this.groupBoxExamesEsquerdaDireita.Location = new System.Drawing.Point(23, 20);
			this.groupBoxExamesEsquerdaDireita.Name = "groupBoxExamesEsquerdaDireita";
			this.groupBoxExamesEsquerdaDireita.Size = new System.Drawing.Size(143, 100);
			this.groupBoxExamesEsquerdaDireita.TabIndex = 0;
			this.groupBoxExamesEsquerdaDireita.TabStop = false;
			this.groupBoxExamesEsquerdaDireita.Text = "Escolha uma Opção";
			// 
			// radioButtonDireita
			// 
			this.radioButtonDireita.AutoSize = true;
			this.radioButtonDireita.Location = new System.Drawing.Point(36, 25);
			this.radioButtonDireita.Name = "radioButtonDireita";
			this.radioButtonDireita.Size = new System.Drawing.Size(55, 17);
			this.radioButtonDireita.TabIndex = 0;
			this.radioButtonDireita.Text = "Direita";
			this.radioButtonDireita.UseVisualStyleBackColor = true;
			this.radioButtonDireita.CheckedChanged += new System.EventHandler(this.radioButtonEsquerdaDireita_CheckedChanged);
			// 
			// radioButtonEsquerda
			// 
			this.radioButtonEsquerda.AutoSize = true;
			this.radioButtonEsquerda.Location = new System.Drawing.Point(36, 59);
			this.radioButtonEsquerda.Name = "radioButtonEsquerda";
			this.radioButtonEsquerda.Size = new System.Drawing.Size(70, 17);
			this.radioButtonEsquerda.TabIndex = 1;
			this.radioButtonEsquerda.Text = "Esquerda";
			this.radioButtonEsquerda.UseVisualStyleBackColor = true;
			this.radioButtonEsquerda.CheckedChanged += new System.EventHandler(this.radioButtonEsquerdaDireita_CheckedChanged);
			// 
			// buttonCalcular
			// 
			this.buttonCalcular.Enabled = false;
			this.buttonCalcular.Location = new System.Drawing.Point(23, 143);
			this.buttonCalcular.Name = "buttonCalcular";
			this.buttonCalcular.Size = new System.Drawing.Size(143, 28);
			this.buttonCalcular.TabIndex = 1;
			this.buttonCalcular.Text = "Aplicar";
			this.buttonCalcular.UseVisualStyleBackColor = true;
			this.buttonCalcular.Click += new System.EventHandler(this.buttonCalcular_Click);
			// 
			// ExamesEsquerdaDireita
			// 
			this.AcceptButton = this.buttonCalcular;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(188, 191);
			this.Controls.Add(this.buttonCalcular);
			this.Controls.Add(this.groupBoxExamesEsquerdaDireita);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExamesEsquerdaDireita";
			this.Text = "Posição do Campo";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExamesEsquerdaDireita_FormClosing);
			this.groupBoxExamesEsquerdaDireita.ResumeLayout(false);
			this.groupBoxExamesEsquerdaDireita.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion EVENTOS-AUXILIARES.
		public ExamesEsquerdaDireita(Icon icone, bool bLinguaPortuguesa)
		{
			InitializeComponent();

			// Ícone da Janela.
			this.Icon = icone;

			this.bLinguaPortuguesa = bLinguaPortuguesa;

			if(!this.bLinguaPortuguesa)
			{
				this.Text = "Field position";

				this.groupBoxExamesEsquerdaDireita.Text = "Select";
				this.radioButtonEsquerda.Text = "Left";
				this.radioButtonDireita.Text = "Right";

				this.buttonCalcular.Text = "OK";
			}
		}
		#region EVENTOS-BOTÕES.
		void buttonCalcular_Click(object sender, System.EventArgs e)
		{
			if(this.radioButtonEsquerda.Checked || this.radioButtonDireita.Checked)
			{
				// True for left, false when right is checked.
				this.bExameEsquerda = this.radioButtonEsquerda.Checked;

				bCalcular = true;

				Close();
			}
		}
		#endregion EVENTOS-BOTÕES.
		#region EVENTOS-CONTROLES.
		void ExamesEsquerdaDireita_FormClosing(object sender, FormClosingEventArgs e)
		{
			if(!this.bCalcular)
			{
				DialogResult dr = MessageBox.Show(this.bLinguaPortuguesa ? "Deseja fechar o CALDose_X?" : "Close the CALDose_X?",
				                                  this.bLinguaPortuguesa ? "Atenção!" : "Attention!",
				                                  MessageBoxButtons.YesNo);

				if(dr == DialogResult.Yes)
				{
					// Set first because Application.Exit closes this form again, and the flag
					// keeps the question from being asked twice.
					this.bCalcular = true;

					Application.Exit();
				}
			}
		}
		#endregion EVENTOS-CONTROLES.
		#region EVENTOS-RADIO-BUTTONS.
		/// <summary>
		/// Both radio buttons share this handler, and it also fires on uncheck, so only the newly
		/// checked one enables the button; nothing disables it again.
		/// </summary>
		void radioButtonEsquerdaDireita_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton rb = sender as RadioButton;

			if(rb.Checked)
			{
				this.buttonCalcular.Enabled = true;
			}
		}
		#endregion EVENTOS-RADIO-BUTTONS.
	}
}
