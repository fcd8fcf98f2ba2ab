/*
 * Shows a small window that asks for a PDF as soon as it is created. The user types page ranges,
 * and the print button parses them into zero-based indices. It copies those pages into a new
 * document, saves it as ArquivoGerado.pdf in the input file's folder, and searches Program Files
 * for an Adobe executable. After a printer is chosen, it prints the saved file once per requested
 * copy. The file path captured by the constructor is the only state shared between the dialog and
 * the print handler.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Printing;


namespace QualaLor
{
    public class ImprimirPaginasPDF: Form
    {
       /// <summary>
       /// This stays null when the open dialog is cancelled, and the print handler checks for that
       /// before doing any work.
       /// </summary>
       private string strNomeArquivoEntrada;
       private Label label1;
       private OpenFileDialog openFileDialogPDF;
       private TextBox textBoxPaginasAImprimir;
       private Button buttonImprimir;
       private PrintDialog dialogPrintPDF;
       private Button buttonFecharPrograma;
       private System.ComponentModel.IContainer components = null;
       /// <summary>
       /// The open dialog is shown during construction, before the form is displayed. The caller
       /// therefore gets the file prompt first, and the window title and icon are set by then.
       /// </summary>
       public ImprimirPaginasPDF(Icon icone, string strLegendaJanela)
        {
            // required for Windows Form Designer support
            
            this.InitializeComponent();
            //
            if (!(icone== null))
                this.Icon= icone;
            this.Text =strLegendaJanela;
            // On OK, focus moves to the page box so the ranges can be typed at once.
            if (this.openFileDialogPDF.ShowDialog()== DialogResult.OK)
            {
                this.strNomeArquivoEntrada= this.openFileDialogPDF.FileName;
                this.textBoxPaginasAImprimir.Focus();
            }
        }
       /// <summary>
       /// This ends the whole application's message loop, not just this window.
       /// </summary>
       private void buttonFecharPrograma_Click(object sender, System.EventArgs e)
        {
            Application.Exit();
        }

        private void buttonImprimir_Click(object sender, System.EventArgs e)
        {
            // This guards against a cancelled file selection, since PdfReader.Open would otherwise
            // receive no path.
            if (string.IsNullOrEmpty(this.strNomeArquivoEntrada))
                throw new System.ArgumentException("Digite as páginas a serem impressas no PDF!");
            // ================================================================================
            // 
            // Abre o arquivo PDF e extrai as paginas em um novo PDF>
            PdfDocument docPDFEntrada= PdfReader.Open(this.strNomeArquivoEntrada,PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
            //
            PdfDocument docPDFSaida= new PdfDocument();
            //
            docPDFSaida.PageLayout= PdfSharp.Pdf.PdfPageLayout.TwoColumnLeft;//Essa propriedade é importante para dialogo de impressão funcionar corretamente
                                                                          //
                                                                          // Create font.
            if (System.Type.GetType("Mono.Runtime") != null && PdfSharp.Fonts.GlobalFontSettings.FontResolver == null)
                PdfSharp.Fonts.GlobalFontSettings.FontResolver = new FonteDejaVu();
            XFont font= new XFont("Arial", 11);
            XStringFormat format = new XStringFormat();
            format.Alignment = XStringAlignment.Center;
            format.LineAlignment = XLineAlignment.Far;
            //
            // Processa intervalo de páginas a serem impressas
            List<int> lstPaginasParaImpressao= this.ProcessaPaginasParaImpressao(this.textBoxPaginasAImprimir.Text);
            //
            PdfPage pgEntrada;
            // Pages are added in the order parsed and duplicates are kept. "3;1-2" yields pages 3,
            // 1, 2, and repeating a number copies that page again.
            foreach (int i in lstPaginasParaImpressao)
            {
                pgEntrada= docPDFEntrada.Pages[i];
                docPDFSaida.AddPage(pgEntrada);
            }
            // ================================================================================
            // 
            string[] strListaDirTemporario= this.strNomeArquivoEntrada.Split('\\', '/');
            // The last path segment is replaced with the fixed name. "C:\Docs\a.pdf" becomes
            // "C:\Docs\ArquivoGerado.pdf", overwriting any earlier output.
            string strNomeArquivoSaida= this.strNomeArquivoEntrada.Substring(0, this.strNomeArquivoEntrada.Length - strListaDirTemporario[strListaDirTemporario.Length-1].Length) + "ArquivoGerado.pdf";
            // ================================================================================
            // 
            // Salva o arquivo PDF gerado da extração de páginas em arquivo
            docPDFSaida.Save(strNomeArquivoSaida);
            // The file is saved and closed before printing because the printer reads it from disk.
            docPDFSaida.Close();
            // ================================================================================
            // 
            // Procura no Dir "C:\" o diretorio "Program Files" ou "Program Files (x86)",
            // ocorrendo primeiro; definindo caminho para busca de Adobe Reader
            string[] strListaDirTemp= Directory.GetDirectories("C:\\");
            // This starts from the system Program Files folder. The loop below switches to the
            // first subfolder of C:\ whose name contains "Program Files (x86)".
            string strPathProgFiles= System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles);
            int i2;
            for(i2=0;i2<strListaDirTemp.Length;i2++)
                if(strListaDirTemp[i2].Contains("Program Files (x86)"))
                {
                    strPathProgFiles= strListaDirTemp[i2];
                    break;
                }
            //
            // 1) Busca Acrobat; 2) Caso não tenha encontrado Acrobat, busca por Acrobat Reader; 3) Caso não tenha encontrado Acrobat Reader... 
            // ... busca por Acrobat Reader em versam antigas; 4) Caso não tenha encontrado nada, gera exceção
            string[] strAdobe= Directory.GetFiles(strPathProgFiles+"\\Adobe","Acrobat.exe", SearchOption.AllDirectories);
            // The search tries Acrobat.exe, then AcroRd32.exe, then any Acro*.exe under the Adobe
            // folder, and the first file found is used. Directory.GetFiles throws if the Adobe
            // folder itself does not exist.
            if (strAdobe.Length == 0)
            {
                strAdobe = Directory.GetFiles(strPathProgFiles + "\\Adobe", "AcroRd32.exe", SearchOption.AllDirectories);
                if (strAdobe.Length == 0)
                {
                    strAdobe = Directory.GetFiles(strPathProgFiles + "\\Adobe", "Acro*.exe", SearchOption.AllDirectories);
                    if (strAdobe.Length == 0)
                    {
                        throw new System.ArgumentException("Não foi encontrado o Acrobat Reader e nem o Adobe Reader");
                        
                    }
                }
            }
                // ================================================================================
                // 
                // Imprime o arquivo PDF
            string strLocalAdobe = strAdobe[0];
            // -------------------------------------------------------------------------------
            // 
            // Escolhe impressora para impressão
            if (this.dialogPrintPDF.ShowDialog()== System.Windows.Forms.DialogResult.OK)
            {
                // This path is set on the class rather than on the printer instance, and it is
                // needed before the instance prints.
                PdfFilePrinter.AdobeReaderPath = strLocalAdobe;
                // Get PdfFilePrinter
                PdfFilePrinter printer = new PdfFilePrinter(strNomeArquivoSaida, this.dialogPrintPDF.PrinterSettings.PrinterName);
                // Print Page
                //
                try
                {
                    // Multipla copias
                    for (i2=0;i2<this.dialogPrintPDF.PrinterSettings.Copies;i2++)
                        printer.Print();
                }
                catch(System.Exception)
                {
                    // Any printing failure is replaced by this generic exception, and the original
                    // error is discarded.
                    throw new System.Exception("Erro ao tentar imprimir o PDF.");
                }
            }
        }
        #region Processar páginas possíveis informadas pelo usuario
        /// <summary>
        /// Parses ';'-separated items, where each item is either "a-b" with b &gt;= a or a single
        /// page number. The result is converted to zero-based indices: "1-3;5" gives 0, 1, 2, 4.
        /// Parse failures and reversed ranges are rethrown as "Invervalo inválido". Empty text
        /// produces one empty item, which fails as "Número Inválido".
        /// </summary>
        private List<int> ProcessaPaginasParaImpressao(string strPaginasAImprimir)
        {
            // Modelo de sintaxe com intervalos: 1-2;3-4;5;7
            List<int> lstPaginasAImprimir = new List<int>();
            //
            string[] strListaIntervalo, strListaPontual;
            int i2 = 0;
            strListaIntervalo = strPaginasAImprimir.Split(';');
            foreach (string str in strListaIntervalo)
            {
                string strItem = str.Trim();
                if (strItem.IndexOf('-') >= 0)
                {
                    //
                    // Processar Intervalos de impressão, com formato 1-2, por exemplo
                    strListaPontual = strItem.Split('-');
                    // This rejects items with more than one dash, such as "1-2-3".
                    if (strListaPontual.Length != 2)
                        throw new System.ArgumentException("Intervalo de impressão não é válido: " + strItem);

                    try
                    {
                        int i = int.Parse(strListaPontual[0]);
                        int i3 = int.Parse(strListaPontual[1]);
                        if (i3< i)
                            throw new System.Exception("Invervalo inválido: "+ str);

                        // Both ends are inclusive, so "2-4" adds indices 1, 2, 3.
                        for (int i4 = i; i4 <= i3; i4++)
                            lstPaginasAImprimir.Add((i4 - 1));
                    }
                    catch (System.Exception)
                    {
                        throw new System.Exception("Invervalo inválido: "+ str);
                    }                   
                }
                else
                { 
                    // Processar números simples de impressão
                    if (int.TryParse(str,out i2))
                        lstPaginasAImprimir.Add((i2-1));
                    else
                        throw new System.ArgumentException("Número Inválido: " + str);
                }
            }
            // The list is not deduplicated or sorted, and callers index pages with it directly.
            return lstPaginasAImprimir;
        }
        #endregion


        #region Windows Form Overrides
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // This releases designer-owned components, then lets the base form release its own
            // handles.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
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
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialogPDF = new System.Windows.Forms.OpenFileDialog();
            this.textBoxPaginasAImprimir = new System.Windows.Forms.TextBox();
            this.buttonImprimir = new System.Windows.Forms.Button();
            this.dialogPrintPDF = new System.Windows.Forms.PrintDialog();
            this.buttonFecharPrograma = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(122, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(266, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Informe as páginas que deseja imprimir (Ex.: 1-3;31;35):";
            // 
            // openFileDialogPDF
            // 
            this.openFileDialogPDF.DefaultExt = "pdf";
            this.openFileDialogPDF.Filter = "PDF Files|*.pdf";
            this.openFileDialogPDF.Title = "Abrir Arquivo PDF...";
            // 
            // textBoxPaginasAImprimir
            // 
            this.textBoxPaginasAImprimir.Location = new System.Drawing.Point(43, 33);
            this.textBoxPaginasAImprimir.Name = "textBoxPaginasAImprimir";
            this.textBoxPaginasAImprimir.Size = new System.Drawing.Size(393, 20);
            this.textBoxPaginasAImprimir.TabIndex = 0;
            // 
            // buttonImprimir
            // 
            this.buttonImprimir.Location = new System.Drawing.Point(43, 64);
            this.buttonImprimir.Name = "buttonImprimir";
            this.buttonImprimir.Size = new System.Drawing.Size(393, 33);
            this.buttonImprimir.TabIndex = 1;
            this.buttonImprimir.Text = "Imprimir...";
            this.buttonImprimir.UseVisualStyleBackColor = true;
            this.buttonImprimir.Click += new System.EventHandler(this.buttonImprimir_Click);
            // 
            // dialogPrintPDF
            // 
            this.dialogPrintPDF.UseEXDialog = true;
            // 
            // buttonFecharPrograma
            // 
            this.buttonFecharPrograma.Location = new System.Drawing.Point(43, 108);
            this.buttonFecharPrograma.Name = "buttonFecharPrograma";
            this.buttonFecharPrograma.Size = new System.Drawing.Size(393, 33);
            this.buttonFecharPrograma.TabIndex = 2;
            this.buttonFecharPrograma.Text = "Fechar o Programa";
            this.buttonFecharPrograma.UseVisualStyleBackColor = true;
            this.buttonFecharPrograma.Click += new System.EventHandler(this.buttonFecharPrograma_Click);
            // 
            // ImprimirPaginasPDF
            // 
            this.AcceptButton = this.buttonImprimir;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(478, 150);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxPaginasAImprimir);
            this.Controls.Add(this.buttonImprimir);
            this.Controls.Add(this.buttonFecharPrograma);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImprimirPaginasPDF";
            this.Text = "ImprimirPaginasPDF";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
