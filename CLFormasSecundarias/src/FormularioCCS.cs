/*
 * Turns the lines of a conversion-coefficient report into CLinha rows shown in a grid, and lets
 * the user print them or save them as text. The constructor walks the lines once. A header line
 * starts a table block that runs until the weighted line, and every other line becomes a text-only
 * row. When phoH is not 35, the last two lines are held back, and the structures gathered from the
 * block feed CGeraisCALDose.CalculaNCasosIncidenciaMortalidade. Its two results replace a number
 * in each held-back line before those lines are appended. listaSaida is then only read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;
using QualaLor;

namespace CLFormasSecundarias
{
	/// <summary>
	/// Faz a leitura do CCS e apresenta os dados em formulário próprio.
	/// </summary>
	public class FormularioCCS : System.Windows.Forms.Form
	{
		/// <summary>
		/// Rows in display order; the grid, Imprimir and buttonSalvarComo_Click all read it and
		/// cast every element to CLinha.
		/// </summary>
		private ArrayList listaSaida;
		private ContextMenuStrip contextMenuStripFormularioCCS;
		private System.Windows.Forms.ToolStripMenuItem salvarComoToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem imprimirToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem fecharToolStripMenuItem;
		private Button buttonFecharDialogo;
		private Button buttonImprimir;
		private Button buttonSalvarComo;
		private DataGrid dataGridEntrada;
		private SaveFileDialog saveFileDialogTXT;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Needs at least three input lines, with the third ending in phoH plus one more token;
		/// bLinguaPortuguesa picks the ';'-separated layout or the space-aligned English one.
		/// </summary>
		public FormularioCCS(Icon icone, char separador, bool bLinguaPortuguesa, string strFantoma, List<string> strsListaCCSEntrada)
		{
			InitializeComponent();

			Icon = icone;

			string strCCSEnt2SemEspaco = CGerais.StrComApenasUmEspaco(strsListaCCSEntrada[2]);

			string[] strs = strCCSEnt2SemEspaco.Split(new char[] { ' ' });

			// Second-to-last token of the third line: a line ending '35 x' gives 35, which keeps
			// the last two lines as plain text and skips the recalculation.
			float phoH = System.Convert.ToSingle(strs[strs.Length - 2]);

			string IatAtiv = null, IatLIO = null;		// Linhas referentes à Incidência e à Mortalidade.

			// As linhas das estruturas é uma LISTA DE SAÍDA e não de entrada, pois as dos terços
			// já foram descartadas na ordenação por peso.
			listaSaida = new ArrayList();

			// Lista de Nomes e Probabilidades.
			SortedList<string, float> listaNomesProbP = new SortedList<string, float>();

			// One cursor shared by both loop levels; the block loops advance it themselves, so
			// each line is read once.
			int j = 0;

			if(bLinguaPortuguesa)
			{
				string strProcura0 = "ÓRGÃO/TECIDO";

				string strProcura1 = "Ponderada";

				while(j < strsListaCCSEntrada.Count)
				{
					string strAux = strsListaCCSEntrada[j];

					if(strAux.Contains(strProcura0))
					{
						strs = strAux.Split(new char[] { ';' });

						listaSaida.Add(new CLinha(strs[0], strs[1], strs[2]));

						while(true)
						{
							// A line containing strProcura1 must follow every header, as this loop
							// ends only there.
							strAux = strsListaCCSEntrada[++j];

							strs = strAux.Split(new char[] { ';' });

							listaSaida.Add(new CLinha(strs[0], strs[1], strs[2]));

							// Summary rows stay in the grid but not in listaNomesProbP;
							// SortedList.Add throws ArgumentException if two structures share a
							// name.
							if(!strs[0].Contains("ESAK") && !strs[0].Contains("Entrada da Pele") &&
							   !strs[0].Contains("Média no Esqueleto") && !strs[0].Contains("Máxima Dose Absorvida na BSC") &&
							   !strs[0].Contains(strProcura1))
							{
								listaNomesProbP.Add(strs[0], System.Convert.ToSingle(strs[1]));
							}

							// Como a última estrutura do CCS foi determinada no total pela Energia MÉDIA
							// e não a Prelin.
							if(strAux.Contains(strProcura1))
							{
								// Steps past the weighted line so the outer loop resumes on the
								// first unread line.
								++j;
								
								break;
							}
						}
					}
					else
					{
						// With phoH 35 the last two lines are shown as text; otherwise the
						// second-to-last goes to IatAtiv and the last to IatLIO, and neither is
						// added here.
						if(j >= strsListaCCSEntrada.Count - 2)
						{
							if(phoH == 35.0F)
							{
								listaSaida.Add(new CLinha(strAux.Trim(), "", ""));
							}
							else if(j == strsListaCCSEntrada.Count - 2)
							{
								IatAtiv = strAux;
							}
							else if(j == strsListaCCSEntrada.Count - 1)
							{
								IatLIO = strAux;
							}
						}
						else
						{
							listaSaida.Add(new CLinha(strAux.Trim(), "", ""));
						}

						++j;
					}
				}
			}
			else	// Lingua INGLESA.
			{
				this.Text = "Conversion Coefficients for Organs and Tissues";

				// CONTEXT MENU STRIP.
				this.salvarComoToolStripMenuItem.Text = "Save As";
				this.imprimirToolStripMenuItem.Text = "Print";
				this.fecharToolStripMenuItem.Text = "Exit";

				// BOTÕES.
				this.buttonSalvarComo.Text = "Save As...";
				this.buttonImprimir.Text = "Print...";
				this.buttonFecharDialogo.Text = "Exit";

				// SAVE FILE.
				this.saveFileDialogTXT.Title = "Save As...";

				string strProcura0 = "ORGAN/TISSUE";

				string strProcura1 = "WEIGHTED";

				while(j < strsListaCCSEntrada.Count)
				{
					string strAux = strsListaCCSEntrada[j];

					if(strAux.Contains(strProcura0))
					{
						// Columns are space-aligned, so runs of spaces are collapsed before
						// splitting.
						string s = CGerais.StrComApenasUmEspaco(strAux);

						strs = s.Split(new char[] { ' ' });

						// The last two tokens are the values and the rest is the name: 'RED BONE
						// MARROW 0.12 0.34' gives five tokens, the name 'RED BONE MARROW' and the
						// values '0.12' and '0.34'.
						if(strs.Length == 3)
						{
							listaSaida.Add(new CLinha(strs[0], strs[1], strs[2]));
						}
						else
						{
							string strChave = strs[0];

							for(int i = 1; i < strs.Length - 2; ++i)
							{
								strChave += String.Format(" {0}", strs[i]);
							}

							listaSaida.Add(new CLinha(strChave, strs[strs.Length - 2], strs[strs.Length - 1]));
						}

						while(true)
						{
							strAux = strsListaCCSEntrada[++j];

							string s2 = CGerais.StrComApenasUmEspaco(strAux);

							strs = s2.Split(new char[] { ' ' });

							// Nome da estrutura.
							string strChave = strs[0];

							if(strs.Length == 3)
							{
								listaSaida.Add(new CLinha(strs[0], strs[1], strs[2]));
							}
							else
							{
								for(int i = 1; i < strs.Length - 2; ++i)
								{
									strChave += String.Format(" {0}", strs[i]);
								}

								listaSaida.Add(new CLinha(strChave, strs[strs.Length - 2], strs[strs.Length - 1]));
							}

							if(!strChave.Contains("ESAK") && !strChave.Contains("SKIN ENTRANCE") &&
							   !strChave.Contains("SKELETON AVERAGE") && !strChave.Contains("MAXIMUM BSC") &&
							   !strChave.Contains(strProcura1))
							{
								listaNomesProbP.Add(strChave, System.Convert.ToSingle(strs[strs.Length - 2]));
							}

							// Como a última estrutura do CCS foi determinada no total pela Energia MÉDIA
							// e não a Prelin.
							if(strAux.Contains(strProcura1))
							{
								++j;

								break;
							}
						}
					}
					else
					{
						if(j >= strsListaCCSEntrada.Count - 2)
						{
							if(phoH == 35.0F)
							{
								listaSaida.Add(new CLinha(strAux.Trim(), "", ""));
							}
							else if(j == strsListaCCSEntrada.Count - 2)
							{
								IatAtiv = strAux;
							}
							else if(j == strsListaCCSEntrada.Count - 1)
							{
								IatLIO = strAux;
							}
						}
						else
						{
							listaSaida.Add(new CLinha(strAux.Trim(), "", ""));
						}

						++j;
					}
				}
			}

			// Somente se a radiação for fóton.
			if(phoH != 35.0F)
			{
				// Ver: ::CalculaNCasosIncidenciaMortalidade().
				float nIncidencia, nMortalidade;

				CGeraisCALDose.CalculaNCasosIncidenciaMortalidade(separador, bLinguaPortuguesa, phoH, strFantoma, listaNomesProbP,
				                                                  out nIncidencia, out nMortalidade);

				strs = CGerais.StrComApenasUmEspaco(IatAtiv).Split(new char[] { ' ' });

				// Position of the number to replace in the collapsed held-back line, which is
				// token 5 in Portuguese and token 4 in English.
				int k = bLinguaPortuguesa ? 5 : 4;
				string IatAtiv_Mb = strs[k];

				string IatAtiv_Mn = CGerais.ArredondaEConverteParaString(nIncidencia, separador, 3);

				// Replace works on the uncollapsed text, so spacing is kept, but every occurrence
				// of the old number's text is changed.
				listaSaida.Add(new CLinha(IatAtiv.Replace(IatAtiv_Mb, IatAtiv_Mn),
				                          "", ""));

				strs = CGerais.StrComApenasUmEspaco(IatLIO).Split(new char[] { ' ' });

				string IatLIO_Mb = strs[k];

				string IatLIO_Mn = CGerais.ArredondaEConverteParaString(nMortalidade, separador, 3);

				listaSaida.Add(new CLinha(IatLIO.Replace(IatLIO_Mb, IatLIO_Mn),
				                          "", ""));
			}

			// Os Estilos.
			CLinha.Estilos(this.dataGridEntrada, new string[] { "", "", "" }, new int[] { 68, 14, 18 });

			this.dataGridEntrada.DataSource = listaSaida;
		}
		#region EVENTOS-BOTÕES.
		void buttonFecharDialogo_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// A cancelled dialog is reported through the same message box as print errors. It throws
		/// an ArgumentException whose Message also names the parameter 'Informação'.
		/// </summary>
		void buttonImprimir_Click(object sender, EventArgs e)
		{
			try
			{
				System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();

				PrintDialog printDialog = new PrintDialog();

				printDialog.Document = pd;

				if(printDialog.ShowDialog() == DialogResult.OK)
				{
					pd.PrintPage += new PrintPageEventHandler(Imprimir);

					pd.Print();
				}
				else
				{
					throw new ArgumentException("Impressão cancelada", "Informação");
				}
			}
			catch (Exception thrw)
			{
				MessageBox.Show(thrw.Message);
			}
		}
		/// <summary>
		/// Draws all rows in a single page call, starting one line height below the top margin
		/// because n is raised before the first row.
		/// </summary>
		void Imprimir(object sender, PrintPageEventArgs e)
		{
			Graphics g = e.Graphics;

			g.Clear(Color.White);

			// Tamanho da Fonte.
			Font f = new Font("Lucida Console", 7.5f);

			// Foreground.
			SolidBrush drawBrush = new SolidBrush(Color.Black);

			float lefMargin = e.MarginBounds.Left;

			float topMargin = e.MarginBounds.Top;

			SizeF rectSize = new SizeF(e.MarginBounds.Width, e.MarginBounds.Height);

			int n = 0;

			PointF point = new PointF(lefMargin, topMargin + n * f.Height);

			RectangleF rect = new RectangleF(point, rectSize);

			// Disregard the default white background color.
			g.FillRectangle(Brushes.White, rect);

			for(int i = 0; i < listaSaida.Count; ++i)
			{
				CLinha lin = (CLinha) listaSaida[i];

				n++;

				point = new PointF(lefMargin, topMargin + n * f.Height);

				string strLinha;

				// Rows with both values are padded to 44, 13 and 6 characters, and the monospaced
				// font keeps the columns aligned; text-only rows print their first column alone.
				if(lin.STRS[1] != null && lin.STRS[2] != null &&
				   !lin.STRS[1].Equals("") && !lin.STRS[2].Equals(""))
				{
					strLinha = String.Format("{0,-44}{1,-13}{2,-6}", lin.STRS[0], lin.STRS[1], lin.STRS[2]);
				}
				else
				{
					strLinha = lin.STRS[0];
				}

				g.DrawString(strLinha, f, drawBrush, point);
			}

			drawBrush.Dispose();

			f.Dispose();
		}
		/// <summary>
		/// Writes the same fixed-width text as Imprimir, one row per line; FileMode.Create
		/// overwrites an existing file.
		/// </summary>
		void buttonSalvarComo_Click(object sender, EventArgs e)
		{
			if(this.saveFileDialogTXT.ShowDialog() == DialogResult.OK)
			{
				this.Update();

				FileStream fs = new FileStream(this.saveFileDialogTXT.FileName, FileMode.Create, FileAccess.Write);

				StreamWriter sw = new StreamWriter(fs);

				this.saveFileDialogTXT.Dispose();

				for(int i = 0; i < listaSaida.Count; ++i)
				{
					CLinha lin = (CLinha) listaSaida[i];

					string strLinha;

					if(lin.STRS[1] != null && lin.STRS[2] != null &&
					   !lin.STRS[1].Equals("") && !lin.STRS[2].Equals(""))
					{
						strLinha = String.Format("{0,-44}{1,-13}{2,-6}", lin.STRS[0], lin.STRS[1], lin.STRS[2]);
					}
					else
					{
						strLinha = lin.STRS[0];
					}

					sw.WriteLine(strLinha);
				}

				sw.Flush();

				sw.Close();

				fs.Close();
			}
		}
		#endregion EVENTOS-BOTÕES.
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
		/// <summary>
		/// Three buttons sit in a row at the top, wired to their click handlers, and the grid is
		/// docked to fill the form.
		/// </summary>
		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenuStripFormularioCCS = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.salvarComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.imprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.fecharToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonFecharDialogo = new System.Windows.Forms.Button();
			this.buttonImprimir = new System.Windows.Forms.Button();
			this.buttonSalvarComo = new System.Windows.Forms.Button();
			this.dataGridEntrada = new System.Windows.Forms.DataGrid();
			this.saveFileDialogTXT = new System.Windows.Forms.SaveFileDialog();
			this.contextMenuStripFormularioCCS.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridEntrada)).BeginInit();
			this.SuspendLayout();
			// 
			// contextMenuStripFormularioCCS
			// 
			this.contextMenuStripFormularioCCS.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.salvarComoToolStripMenuItem,
									this.toolStripSeparator1,
									this.imprimirToolStripMenuItem,
									this.toolStripSeparator2,
									this.fecharToolStripMenuItem});
			this.contextMenuStripFormularioCCS.Name = "contextMenuStripFormularioDoses";
			this.contextMenuStripFormularioCCS.Size = new System.Drawing.Size(154, 82);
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
			// buttonFecharDialogo
			// 
			this.buttonFecharDialogo.Location = new System.Drawing.Point(426, 1);
			this.buttonFecharDialogo.Name = "buttonFecharDialogo";
			this.buttonFecharDialogo.Size = new System.Drawing.Size(213, 35);
			this.buttonFecharDialogo.TabIndex = 3;
			this.buttonFecharDialogo.Text = "Fechar a Janela";
			this.buttonFecharDialogo.UseVisualStyleBackColor = true;
			this.buttonFecharDialogo.Click += new System.EventHandler(this.buttonFecharDialogo_Click);
			// 
			// buttonImprimir
			// 
			this.buttonImprimir.Location = new System.Drawing.Point(213, 1);
			this.buttonImprimir.Name = "buttonImprimir";
			this.buttonImprimir.Size = new System.Drawing.Size(213, 35);
			this.buttonImprimir.TabIndex = 2;
			this.buttonImprimir.Text = "Imprimir...";
			this.buttonImprimir.UseVisualStyleBackColor = true;
			this.buttonImprimir.Click += new System.EventHandler(this.buttonImprimir_Click);
			// 
			// buttonSalvarComo
			// 
			this.buttonSalvarComo.Location = new System.Drawing.Point(0, 1);
			this.buttonSalvarComo.Name = "buttonSalvarComo";
			this.buttonSalvarComo.Size = new System.Drawing.Size(213, 35);
			this.buttonSalvarComo.TabIndex = 0;
			this.buttonSalvarComo.Text = "Salvar Como...";
			this.buttonSalvarComo.UseVisualStyleBackColor = true;
			this.buttonSalvarComo.Click += new System.EventHandler(this.buttonSalvarComo_Click);
			// 
			// dataGridEntrada
			// 
			this.dataGridEntrada.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGridEntrada.DataMember = "";
			this.dataGridEntrada.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridEntrada.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridEntrada.Location = new System.Drawing.Point(0, 0);
			this.dataGridEntrada.Name = "dataGridEntrada";
			this.dataGridEntrada.PreferredColumnWidth = 250;
			this.dataGridEntrada.RowHeaderWidth = 15;
			this.dataGridEntrada.Size = new System.Drawing.Size(639, 587);
			this.dataGridEntrada.TabIndex = 1;
			// 
			// saveFileDialogTXT
			// 
			this.saveFileDialogTXT.DefaultExt = "txt";
			this.saveFileDialogTXT.Filter = "Arquivos de Texto (*.txt) | *.txt | Todos os Arquivos (*.*) | *.*";
			this.saveFileDialogTXT.FilterIndex = 2;
			this.saveFileDialogTXT.Title = "Salvar Arquivo  *.TXT Como";
			// 
			// FormularioCCS
			// 
			this.AcceptButton = this.buttonSalvarComo;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(639, 587);
			this.Controls.Add(this.buttonFecharDialogo);
			this.Controls.Add(this.buttonImprimir);
			this.Controls.Add(this.buttonSalvarComo);
			this.Controls.Add(this.dataGridEntrada);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Name = "FormularioCCS";
			this.Text = "Coeficientes de Conversão para Órgãos e Tecidos";
			this.contextMenuStripFormularioCCS.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridEntrada)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion EVENTOS-AUXILIARES.
	}
}
