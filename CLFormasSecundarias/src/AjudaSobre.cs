/*
 * The About window: the version string it is given and what the program does, in Portuguese or
 * English as the caller chooses. The button closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CLFormasSecundarias
{
	/// <summary>
	/// Description of AjudaSobre.
	/// </summary>
	public class AjudaSobre : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelVersao;
		private System.Windows.Forms.Label labelDescricao;
		private System.Windows.Forms.Button buttonFechar;

		void InitializeComponent()
		{
			this.labelVersao = new System.Windows.Forms.Label();
			this.labelDescricao = new System.Windows.Forms.Label();
			this.buttonFechar = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelVersao
			// 
			this.labelVersao.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			this.labelVersao.Location = new System.Drawing.Point(12, 15);
			this.labelVersao.Name = "labelVersao";
			this.labelVersao.Size = new System.Drawing.Size(336, 23);
			this.labelVersao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelDescricao
			// 
			this.labelDescricao.Location = new System.Drawing.Point(12, 45);
			this.labelDescricao.Name = "labelDescricao";
			this.labelDescricao.Size = new System.Drawing.Size(336, 60);
			this.labelDescricao.Text = "Avaliação da dose absorvida em exames de radiodiagnóstico: coeficientes de conversão, doses nos órgãos e riscos de câncer.";
			this.labelDescricao.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonFechar
			// 
			this.buttonFechar.Location = new System.Drawing.Point(130, 115);
			this.buttonFechar.Name = "buttonFechar";
			this.buttonFechar.Size = new System.Drawing.Size(100, 28);
			this.buttonFechar.TabIndex = 0;
			this.buttonFechar.Text = "Fechar";
			this.buttonFechar.UseVisualStyleBackColor = true;
			this.buttonFechar.Click += new System.EventHandler(this.buttonFechar_Click);
			// 
			// AjudaSobre
			// 
			this.AcceptButton = this.buttonFechar;
			this.ClientSize = new System.Drawing.Size(360, 155);
			this.Controls.Add(this.buttonFechar);
			this.Controls.Add(this.labelDescricao);
			this.Controls.Add(this.labelVersao);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AjudaSobre";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Sobre";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// The designer texts are Portuguese, so the constructor only replaces them when
		/// bLinguaPortuguesa is false; the caller supplies the icon and the version string.
		/// </summary>
		public AjudaSobre(Icon icone, bool bLinguaPortuguesa, string strVersao)
		{
			InitializeComponent();

			// Ícone da Janela.
			this.Icon = icone;

			// The version string fills both the bold label and, through the format below, the
			// window title.
			this.labelVersao.Text = strVersao;
			this.Text = String.Format(bLinguaPortuguesa ? "Sobre o {0}" : "About {0}", strVersao);

			if(!bLinguaPortuguesa)
			{
				this.labelDescricao.Text = "Absorbed dose assessment in diagnostic X-ray examinations: conversion coefficients, organ doses and cancer risks.";
				this.buttonFechar.Text = "Close";
			}
		}
		void buttonFechar_Click(object sender, System.EventArgs e)
		{
			// Pressing Enter also runs this handler, because this button is the form's
			// AcceptButton.
			Close();
		}
	}
}
