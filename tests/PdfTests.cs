using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using QualaLor;
using Xunit;

namespace Tests
{
    // ImprimirPaginasPDF.
    public class PdfTests
    {
        // Answers a file dialog by typing the path into its file-name box.
        internal static Action<Form> Arquivo(string caminho)
        {
            return d =>
            {
                var caixas = Todos(d).OfType<ComboBox>().Where(c => c.DropDownStyle == ComboBoxStyle.DropDown).ToList();
                caixas[0].Text = caminho;
                d.AcceptButton.PerformClick();
            };
        }

        // Mono's MONO_IOMAP cannot name the folder "C:\\" made below once it exists; libc removes it by its own name.
        [System.Runtime.InteropServices.DllImport("libc")]
        static extern int rmdir(string caminho);

        static System.Collections.Generic.IEnumerable<Control> Todos(Control c)
        {
            foreach (Control f in c.Controls) { yield return f; foreach (Control n in Todos(f)) yield return n; }
        }

        // The page ranges of a PDF go into ArquivoGerado.pdf beside it, which is handed to the PDF reader.
        [Fact]
        public void ImprimePaginasEscolhidas()
        {
            string pasta = Path.Combine(Path.GetTempPath(), "q26_" + Path.GetRandomFileName());
            Directory.CreateDirectory(pasta);
            string entrada = Path.Combine(pasta, "entrada.pdf");
            using (var doc = new PdfDocument())
            {
                for (int i = 1; i <= 3; i++) doc.AddPage().Width = 100 * i;
                doc.Save(entrada);
            }
            // Where ImprimirPaginasPDF looks for the reader: "C:\\" has no Program Files (x86), so "\\Adobe" under the
            // (empty, under Mono) Program Files path; both are made for the test and removed after it.
            Directory.CreateDirectory("C:\\");
            Directory.CreateDirectory("\\Adobe");
            File.WriteAllText(Path.Combine("\\Adobe", "Acrobat.exe"), "");
            try
            {
                ImprimirPaginasPDF f = null;
                Ui.Dialogos(() => f = new ImprimirPaginasPDF(null, "PDF"), Arquivo(entrada));
                Ui.Campo<TextBox>(f, "textBoxPaginasAImprimir").Text = "3;1-2";
                var console = Console.Out; var escrito = new StringWriter(); Console.SetOut(escrito);
                try { Ui.Dialogos(() => Ui.Clica(f, "buttonImprimir_Click"), d => d.AcceptButton.PerformClick()); }
                finally { Console.SetOut(console); }
                using (var gerado = PdfReader.Open(Path.Combine(pasta, "ArquivoGerado.pdf"), PdfDocumentOpenMode.Import))
                    Assert.Equal(new[] { 300.0, 100.0, 200.0 }, gerado.Pages.Cast<PdfPage>().Select(p => p.Width.Point));
                Assert.Contains("would print " + Path.Combine(pasta, "ArquivoGerado.pdf"), escrito.ToString());
                Ui.Campo<TextBox>(f, "textBoxPaginasAImprimir").Text = "2-1";
                Assert.Equal("Invervalo inválido: 2-1", Assert.ThrowsAny<Exception>(() => Ui.Clica(f, "buttonImprimir_Click")).Message);
            }
            finally
            {
                Directory.Delete(pasta, true);
                Directory.Delete("\\Adobe", true);
                rmdir("C:\\");
            }
        }
    }
}
