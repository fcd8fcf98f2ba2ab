/*
 * Drives the secondary windows as a user would, checking which controls become enabled, that a
 * picture is drawn, saved and printed, and that typed values replace stored ones; it then runs the
 * static builders that gather raw data files into text files. Abre opens the main form, fires its
 * File menu handler with a menu item whose Tag holds the option, and returns the newest open form
 * of the wanted type. Escolhe and Habilitados set and read a window's choices by control name.
 * Each window test disposes both forms, and the builder test works in a random temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CLFormasSecundarias;
using Xunit;

namespace Tests
{
    // The secondary-window library: Visualizar, VisualizarPlanejar and the data-file builders.
    public class VisualizarTests
    {
        // Opens option 5 or 6 of the main window's File menu, as Form1 does, with the kitImagem of the resources.
        static T Abre<T>(out CALDose.Form1 principal, string opcao) where T : Form
        {
            // The en-US culture matters, since the English text of the empty-box message is
            // asserted in VisualizarPlanejarUsaValoresDigitados.
            principal = ProgramaTests.Abre("en-US");
            Ui.Chama(principal, "arquivosToolStripMenuItem_Click", new ToolStripMenuItem { Tag = opcao }, EventArgs.Empty);
            // Last takes the form of type T opened most recently, the one the menu click just
            // created; it throws if no such form is open.
            return Application.OpenForms.OfType<T>().Last();
        }

        static void Escolhe(Form v, string fantoma, string exame, string projecao, string campo)
        {
            Ui.Campo<RadioButton>(v, fantoma).Checked = true;
            ComboBox cb = Ui.Campo<ComboBox>(v, "comboBoxExames");
            // The match needs the exam number followed by a space, so "17" does not pick an item
            // starting "170"; with no match FindIndex gives -1 and the selection is cleared.
            cb.SelectedIndex = cb.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(exame + " "));
            Ui.Campo<RadioButton>(v, projecao).Checked = true;
            Ui.Campo<RadioButton>(v, campo).Checked = true;
        }

        static string[] Habilitados(Form v, string grupo)
        {
            // Names come back sorted, so expected arrays must be written in that order, as in LD
            // before PA.
            return Ui.Campo<GroupBox>(v, grupo).Controls.Cast<Control>().Where(c => c.Enabled).Select(c => c.Name).OrderBy(n => n).ToArray();
        }

        // Model, exam, projection and field among the stored exams (the next step enabled from the data);
        // the picture of a frontal and of the oblique exam is shown, saved as JPG and printed.
        [Theory]
        [InlineData("15", "radioButtonPA", new[] { "radioButtonLD", "radioButtonPA" })]
        [InlineData("20", "radioButtonOPD", new[] { "radioButtonOPD" })]
        public void VisualizarMostraSalvaImprime(string exame, string projecao, string[] projecoes)
        {
            CALDose.Form1 principal;
            var v = Abre<Visualizar>(out principal, "5");
            using (principal)
            using (v)
            {
                Ui.Campo<RadioButton>(v, "radioButtonFASH_STA").Checked = true;
                ComboBox cb = Ui.Campo<ComboBox>(v, "comboBoxExames");
                cb.SelectedIndex = cb.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(exame + " "));
                // The enabled projections depend on the exam: exam 15 offers LD and PA, exam 20
                // only OPD.
                Assert.Equal(projecoes, Habilitados(v, "groupBoxProjecoes"));
                Ui.Campo<RadioButton>(v, projecao).Checked = true;
                // Choosing a projection enables only field 0 for these exams.
                Assert.Equal(new[] { "radioButtonCampo0" }, Habilitados(v, "groupBoxCampo"));
                // Calculating stays disabled until a field is chosen.
                Assert.False(Ui.Campo<Button>(v, "buttonCalcular").Enabled);
                Ui.Campo<RadioButton>(v, "radioButtonCampo0").Checked = true;
                Ui.Campo<Button>(v, "buttonCalcular").PerformClick();
                Assert.True(Ui.Campo<bool>(v, "bDesenhar"));
                Assert.True(Ui.TemTinta(v.imagemExame));
                string jpg = Path.Combine(Path.GetTempPath(), "vis_" + Path.GetRandomFileName());
                // The name is set on the main form's dialog, and the file assertion below shows
                // the child window's Save As writes through it.
                Ui.Campo<SaveFileDialog>(principal, "saveFileDialogJPG").FileName = jpg;
                Ui.Dialogos(() => Ui.Campo<ToolStripMenuItem>(v, "salvarComoToolStripMenuItem").PerformClick(), d => d.AcceptButton.PerformClick());
                Assert.True(File.Exists(jpg));
                Assert.True(Ui.TemTinta(Ui.Pagina(v)));
                // A new phantom resets the later steps.
                Ui.Campo<RadioButton>(v, "radioButtonMASH_SUP").Checked = true;
                Assert.Empty(Habilitados(v, "groupBoxProjecoes"));
            }
        }

        // The six values typed into the boxes replace the stored ones; an empty box gives the code's message.
        [Fact]
        public void VisualizarPlanejarUsaValoresDigitados()
        {
            CALDose.Form1 principal;
            var v = Abre<VisualizarPlanejar>(out principal, "6");
            using (principal)
            using (v)
            {
                Escolhe(v, "radioButtonMASH_SUP", "17", "radioButtonAP", "radioButtonCampo0");
                // With all six boxes empty the click only yields this message.
                Assert.Contains(Ui.Dialogos(() => Ui.Campo<Button>(v, "buttonCalcular").PerformClick()), m => m.Contains("Fill the text boxes with input data"));
                string[] caixas = { "textBoxXS", "textBoxYS", "textBoxZS", "textBoxFW", "textBoxFH", "textBoxFDD" };
                string[] valores = { "20", "-90", "50", "24", "30", "110" };
                // Boxes and values are paired by index: XS gets 20, FDD gets 110.
                for (int i = 0; i < caixas.Length; i++) Ui.Campo<TextBox>(v, caixas[i]).Text = valores[i];
                Ui.Campo<Button>(v, "buttonCalcular").PerformClick();
                var kit = Ui.Campo<kitImagem>(v, "kiti");
                // This name follows from the choices passed to Escolhe: MASH_SUP, exam 17, AP and
                // field 0.
                Assert.Equal("41711200100.TAB", kit.strNomeVisual);
                // The source coordinates land at slots 0 to 2 of vtrDadosEntrada and the field
                // width, height and distance at slots 6 to 8.
                Assert.Equal(new float[] { 20, -90, 50, 24, 30, 110 }, new[] { 0, 1, 2, 6, 7, 8 }.Select(i => kit.vtrDadosEntrada[i]));
                Assert.True(Ui.TemTinta(v.imagemExame));
            }
        }

        // A folder of raw TAB and ESAK/INAK/KAP files, two levels down, becomes ArquivosDadosTAB.txt and
        // ArquivoDados.txt in both folders given.
        [Fact]
        public void ConstroiArquivosDeDados()
        {
            // A random folder name keeps separate runs from sharing files.
            string raiz = Path.Combine(Path.GetTempPath(), "l3_" + Path.GetRandomFileName());
            string entrada = Path.Combine(raiz, "Dados"), entradaCC = Path.Combine(raiz, "DadosCC"), projeto = Path.Combine(raiz, "Projeto"), dados = Path.Combine(raiz, "Saida");
            // The raw files sit two levels below each input folder, under TAB/FASH and CC/FASH.
            foreach (string d in new[] { Path.Combine(entrada, "TAB", "FASH"), Path.Combine(entradaCC, "CC", "FASH"), projeto, dados }) Directory.CreateDirectory(d);
            File.WriteAllText(Path.Combine(entrada, "TAB", "FASH", "11521200100.TAB"), "SOURCE AT: 13.0 95.0 40.0\n");
            File.WriteAllText(Path.Combine(entrada, "TAB", "FASH", "11521700100.TAB"), "SPECTRUM NO. 17 80 kV\n");
            File.WriteAllText(Path.Combine(entradaCC, "CC", "FASH", "11521200100.TAB.INAK.DATA"), "EXAMINATION: THORAX PA\n");
            File.WriteAllText(Path.Combine(entradaCC, "CC", "FASH", "11521200100.TAB.KAP.DATA"), "EXAMINATION: THORAX PA KAP\n");
            using (var f = new Form())
            {
                CGeraisCALDose.CriarNovoArquivoDadosTAB(f, entrada, projeto, dados, "ArquivosDadosTAB.txt");
                string tab = File.ReadAllText(Path.Combine(projeto, "ArquivosDadosTAB.txt"));
                Assert.Equal(tab, File.ReadAllText(Path.Combine(dados, "ArquivosDadosTAB.txt")));
                // Carriage returns are stripped so the check holds for either line ending; each
                // entry is a "Chave:" line with the file name, followed by the file's contents.
                Assert.Contains("Chave: 11521200100.TAB\nSOURCE AT: 13.0 95.0 40.0", tab.Replace("\r", ""));
                Assert.Contains("Chave: 11521700100.TAB\nSPECTRUM NO. 17 80 kV", tab.Replace("\r", ""));
                // The form's title reports how many TAB files were added, here 2.
                Assert.Equal("2 arquivos .TAB adicionados...", f.Text);

                CGeraisCALDose.CriarNovoArquivoDadosESAK_INAK_KAP(f, entradaCC, projeto, dados, "ArquivoDados.txt");
                string cc = File.ReadAllText(Path.Combine(dados, "ArquivoDados.txt")).Replace("\r", "");
                // The key drops the ".DATA" suffix, so "11521200100.TAB.INAK.DATA" becomes
                // "11521200100.TAB.INAK".
                Assert.Contains("Chave: 11521200100.TAB.INAK\nEXAMINATION: THORAX PA\n", cc);
                Assert.Contains("Chave: 11521200100.TAB.KAP\nEXAMINATION: THORAX PA KAP\n", cc);
                Assert.StartsWith("ARQUIVO DE DADOS PARA RADIODIAGNÓSTICO\n", cc);
            }
            // This runs only when every assertion passes, so a failing run leaves the folder
            // behind.
            Directory.Delete(raiz, true);
        }
    }
}
