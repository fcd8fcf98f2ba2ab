/*
 * Tests of the dose program driven through its windows as a user would work them. Each test opens
 * an Entrada in a culture, sets phantom, exam code, projection, charge, kV and FDD through Exame,
 * then ticks radio buttons, types text and clicks buttons, reading back text boxes, shown messages
 * and report lines. Dialogs that open during a click are answered by callbacks such as the one
 * Curva builds, which sets controls and presses the dialog's AcceptButton. The curve file
 * ArquivoCurvasRendimento.txt is shared state on disk: the curve test copies it first and writes
 * it back in finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CLFormasSecundarias;
using Xunit;

namespace Tests
{
    // The dose input, the output curve, the field picture, organ doses and conversion coefficients.
    public class DoseTests
    {
        /// <summary>
        /// Builds the answer to the curve dialog: picks curve number i in groupBoxCurvas, then the
        /// action button named by modo, then accepts the dialog.
        /// </summary>
        static Action<Form> Curva(int i, string modo)
        {
            return d =>
            {
                var g = Ui.Campo<GroupBox>(d, "groupBoxCurvas");
                // Counts from the end of the group's Controls: with n controls, i goes to index n
                // - 1 - i, so with 3 controls i = 0 picks index 2. A negative i picks no curve, as
                // when a new one is added.
                if (i >= 0) ((RadioButton)g.Controls[g.Controls.Count - 1 - i]).Checked = true;
                Ui.Campo<RadioButton>(d, modo).Checked = true;
                // Pressing AcceptButton closes the dialog as its OK button would, so the choices
                // must be set before it.
                d.AcceptButton.PerformClick();
            };
        }

        /// <summary>
        /// Returns the first report line that starts with inicio; First throws when no line
        /// matches.
        /// </summary>
        static string Linha(Form f, string inicio) { return Entrada.Linhas(f).First(l => l.StartsWith(inicio)); }

        /// <summary>
        /// Points the named FileDialog field of f at a new temp name, runs salvar while the dialog
        /// it opens is accepted, and returns the name so the caller can read the written file.
        /// </summary>
        static string Salva(Form f, string dialogo, Action salvar)
        {
            // A random name per call keeps one theory case from reading a file written by another.
            string nome = Path.Combine(Path.GetTempPath(), "caldose_" + Path.GetRandomFileName());
            Ui.Campo<FileDialog>(f, dialogo).FileName = nome;
            Ui.Dialogos(salvar, d => d.AcceptButton.PerformClick());
            return nome;
        }

        // Each group opens in turn; a kV or FDD out of the exam's range, or no charge, gives the code's message.
        [Theory]
        [InlineData("", "75", "120", "Type the value of the charge in mAs!!!")]
        [InlineData("10", "95", "120", "Voltage out of range!")]
        [InlineData("10", "75", "160", "FDD out of range")]
        [InlineData("10", "75", "120", null)]
        public void EntradaValidaCargaKvFdd(string mas, string kv, string fdd, string erro)
        {
            // The en-US culture fixes the English messages and the point as decimal separator
            // expected below.
            using (var e = new Entrada("en-US"))
            {
                // Before Exame the projections group is disabled, so the window opens with the
                // later steps locked.
                Assert.False(e.C<GroupBox>("groupBoxProjecoes").Enabled);
                e.Exame("radioButtonFASH_STA", "15", "radioButtonPA", mas, kv, fdd);
                // For exam "15" the kV range is 70 to 80, which is why 95 fails and 75 passes; FDD
                // 160 fails where 120 passes.
                Assert.Equal("70 ≤ Voltage ≤ 80 (kV)", e.C<Label>("labelKVP").Text);
                // The INAK yes/no group opens only when charge, kV and FDD are all accepted;
                // otherwise the expected message must be among those shown.
                Assert.Equal(erro == null, e.C<GroupBox>("groupBoxINAKSIMNAO").Enabled);
                if (erro != null) Assert.Contains(e.Mensagens, m => m.Contains(erro));
            }
        }

        // An exam with a side asks for it, and an age outside 20-80 stops the calculation.
        [Fact]
        public void LadoEIdade()
        {
            using (var e = new Entrada("en-US"))
            {
                // Exam "02" opens a side dialog; the callback ticks radioButtonEsquerda and
                // accepts it.
                e.Exame("radioButtonFASH_STA", "02", "radioButtonAP", "10", "70", "100",
                    d => { Ui.Campo<RadioButton>(d, "radioButtonEsquerda").Checked = true; d.AcceptButton.PerformClick(); });
                // The side choice is kept as "2" in strNormal0Direita1Esquerda2, and the report
                // later names the side LEFT.
                Assert.Equal("2", e.C<string>("strNormal0Direita1Esquerda2"));
                e.Marca("radioButtonINAKNAO");
                // 90 is above 80, so Calcular shows the age message and stops; 35 then lets the
                // report open.
                e.Texto("textBoxPacienteIdade", "90");
                Assert.Contains(e.Clica("buttonCalcular"), m => m.Contains("between 20 and 80"));
                e.Texto("textBoxPacienteIdade", "35");
                Assert.Contains("EXAMINATION: SHOULDER AP LEFT", Entrada.Linhas(e.Resultado(false, "ESAK")));
            }
        }

        // A stored curve gives INAK = a*kV^b*mAs*(100/FSD)^2/1000, ESAK and the BSF interpolated in kV and FSD;
        // a new curve typed in is saved into the curve file and offered again.
        [Fact]
        public void CurvaDeRendimentoINAKESAKBSF()
        {
            // The file text is kept so finally can write it back, undoing the curves added and
            // replaced here.
            string antes = File.ReadAllText("ArquivoCurvasRendimento.txt");
            try
            {
                using (var e = new Entrada("en-US"))
                {
                    e.Exame("radioButtonFASH_STA", "15", "radioButtonPA", "10", "75", "120");
                    e.Marca("radioButtonINAKSIM", Curva(0, "radioButtonMostrar"));
                    e.Clica("buttonCalcularINAKESAKBSF");
                    // The chosen stored curve is taken as the points (60, 30), (80, 52), (100, 80)
                    // in kV against output.
                    double[] lx = { 60, 80, 100 }, ly = { 30, 52, 80 };
                    double mx = lx.Average(v => Math.Log10(v)), my = ly.Average(v => Math.Log10(v));
                    // Least-squares slope of log10(y) on log10(x): sum of products of deviations
                    // over sum of squared x deviations; a = 10^(my - b*mx) follows from the means.
                    double b = lx.Zip(ly, (x, y) => (Math.Log10(x) - mx) * (Math.Log10(y) - my)).Sum() / lx.Sum(x => Math.Pow(Math.Log10(x) - mx, 2));
                    // INAK = a*75^b*10 mAs*(100/98)^2/1000, where 98 cm is the source-to-skin
                    // distance the report gives for FDD 120.
                    double inak = Math.Pow(10, my - b * mx) * Math.Pow(75, b) * 10 * Math.Pow(100 / 98.0, 2) / 1000;
                    Assert.Equal(Math.Round(inak, 2).ToString(), e.C<TextBox>("textBoxResultadosINAK").Text);
                    // The BSF shows as 1.31, but ESAK is checked against INAK*1.314, the factor
                    // the conversion report lists with three decimals.
                    Assert.Equal("1.31", e.C<TextBox>("textBoxResultadosBSF").Text);
                    Assert.Equal(Math.Round(inak * 1.314, 2), double.Parse(e.C<TextBox>("textBoxResultadosESAK").Text), 2);
                    Assert.Contains("X-RAY TUBE (Filter: 2.5 mm Al): Tubo A", Entrada.Linhas(e.Resultado(true, "INAK")));
                }
                using (var e = new Entrada("en-US"))
                {
                    e.Exame("radioButtonMASH_STA", "15", "radioButtonPA", "10", "70", "100");
                    e.Marca("radioButtonINAKSIM", Curva(-1, "radioButtonAdicionar"));
                    // Two points are declared before typing, so the grid holds two rows of kV and
                    // output.
                    e.Texto("textBoxNPontosRendimento", "2");
                    e.Texto("textBoxIdentificacaoAdicional", "Tubo B");
                    e.Clica("buttonDigitar");
                    // Typed into the grid cell by cell, Tab moving on as a user would.
                    var grade = e.C<DataGrid>("dataGridEntrada");
                    grade.CurrentCell = new DataGridCell(0, 0);
                    // Each value goes into the current column's TextBox, and Tab through
                    // ProcessDialogKey commits it and moves on, so 60, 40, 100, 90 fill rows (60,
                    // 40) and (100, 90).
                    foreach (string valor in new[] { "60", "40", "100", "90" })
                    {
                        ((DataGridTextBoxColumn)grade.TableStyles[0].GridColumnStyles[grade.CurrentCell.ColumnNumber]).TextBox.Text = valor;
                        Ui.Chama(grade, "ProcessDialogKey", Keys.Tab);
                    }
                    // The grid's DataSource is an ArrayList of CLinha, one per row; Coluna2 of row
                    // 1 must hold the last value typed.
                    Assert.Equal("90", ((QualaLor.CLinha)((System.Collections.ArrayList)grade.DataSource)[1]).Coluna2);
                    e.Clica("buttonCalcularINAKESAKBSF");
                    e.Clica("buttonSalvarCurvaRendimento");
                }
                // Carriage returns are removed so the match on "\n" holds whatever line endings
                // the file uses.
                Assert.Contains("Tubo B\n", File.ReadAllText("ArquivoCurvasRendimento.txt").Replace("\r", ""));
                using (var e = new Entrada("en-US"))
                {
                    e.Exame("radioButtonFASH_STA", "15", "radioButtonPA", "10", "80", "100");
                    string[] curvas = null;
                    // The callback reads the enabled curve names before choosing, showing the new
                    // curve "Tubo B" listed ahead of "Tubo A".
                    e.Marca("radioButtonINAKSIM", d => { var g = Ui.Campo<GroupBox>(d, "groupBoxCurvas"); curvas = g.Controls.Cast<Control>().Where(c => c.Enabled).Select(c => c.Text).ToArray(); Curva(1, "radioButtonMostrar")(d); });
                    Assert.Equal(new[] { "Tubo B", "Tubo A" }, curvas);
                    // Choosing "Tubo B" loads its stored point count of 2.
                    Assert.Equal("2", e.C<TextBox>("textBoxNPontosRendimento").Text);
                }
                // Replacing "Tubo A" with points pasted from the clipboard (tab-separated, as from a spreadsheet).
                using (var e = new Entrada("en-US"))
                {
                    e.Exame("radioButtonFASH_STA", "15", "radioButtonPA", "10", "80", "100");
                    e.Marca("radioButtonINAKSIM", Curva(0, "radioButtonSubstituir"));
                    // Three tab-separated rows as copied from a spreadsheet;
                    // buttonAreaDeTransferencia reads them, and the count typed next matches them.
                    Clipboard.SetText("50\t20\r\n100\t70\r\n120\t95");
                    e.Clica("buttonAreaDeTransferencia");
                    e.Texto("textBoxNPontosRendimento", "3");
                    e.Clica("buttonCalcularINAKESAKBSF");
                    e.Clica("buttonSalvarCurvaRendimento");
                    // A second curve saved from the same window keeps the first one saved.
                    e.Marca("radioButtonINAKNAO");
                    e.Marca("radioButtonINAKSIM", Curva(-1, "radioButtonAdicionar"));
                    e.Texto("textBoxIdentificacaoAdicional", "Tubo C");
                    // The clipboard still holds the same three rows, so "Tubo C" is stored with
                    // them.
                    e.Clica("buttonAreaDeTransferencia");
                    e.Texto("textBoxNPontosRendimento", "3");
                    e.Clica("buttonCalcularINAKESAKBSF");
                    e.Clica("buttonSalvarCurvaRendimento");
                }
                string curvasSalvas = File.ReadAllText("ArquivoCurvasRendimento.txt").Replace("\r", "");
                // Text after "Tubo A" still holds "Tubo B" with its institution line, so replacing
                // one curve leaves the next intact.
                Assert.Contains("Tubo B\nInstituição: Hospital Exemplo\n", curvasSalvas.Substring(curvasSalvas.IndexOf("Tubo A")));
                Assert.Contains("Quantidade de pontos na curva de rendimento: 3\nPotencial (kV)\n50\n100\n120\n", curvasSalvas);
                // The old points 60, 80, 100 are gone, so "Tubo A" was overwritten rather than
                // appended.
                Assert.DoesNotContain("\n60\n80\n100\n", curvasSalvas);
                Assert.Contains("Tubo C\n", curvasSalvas);
            }
            finally { File.WriteAllText("ArquivoCurvasRendimento.txt", antes); }
        }

        // In Portuguese a charge typed with a point is read with the decimal comma, as kV and FDD are.
        [Fact]
        public void CargaComPontoEmPortugues()
        {
            var inak = new double[2];
            for (int i = 0; i < 2; i++)
                using (var e = new Entrada("pt-BR"))
                {
                    // In pt-BR "2.5" must be read as 2,5 mAs, not 25.
                    e.Exame("radioButtonFASH_STA", "15", "radioButtonPA", i == 0 ? "10" : "2.5", "75", "120");
                    e.Marca("radioButtonINAKSIM", Curva(0, "radioButtonMostrar"));
                    e.Clica("buttonCalcularINAKESAKBSF");
                    inak[i] = double.Parse(e.C<TextBox>("textBoxResultadosINAK").Text);
                    if (i == 1) Assert.Contains("Carga: 2,5 mAs", Entrada.Linhas(e.Resultado(true, "INAK")));
                }
            // INAK scales with charge, so 2.5 mAs gives a quarter of the value for 10 mAs.
            Assert.Equal(inak[0] / 4, inak[1], 2);
        }

        // The field picture of a frontal and a lateral exam is shown, saved as JPG, printed and closed;
        // an oblique exam gives the code's message.
        [Theory]
        [InlineData("radioButtonFASH_STA", "radioButtonPA", true)]
        [InlineData("radioButtonFASH_STA", "radioButtonLD", true)]
        [InlineData("radioButtonFASH_STA", "radioButtonOPD", false)]
        public void ImagemDoCampo(string fantoma, string projecao, bool abre)
        {
            using (var e = new Entrada("en-US"))
            {
                // The oblique projection needs exam code "20"; the frontal and lateral cases use
                // "15".
                e.Exame(fantoma, projecao == "radioButtonOPD" ? "20" : "15", projecao, "10", "70", "100");
                e.Marca("radioButtonINAKNAO");
                var vistos = e.Clica("buttonMostrarImagem");
                // The newest VisualizarGRAFICO open, or null when the click opened none.
                var vg = Application.OpenForms.OfType<VisualizarGRAFICO>().LastOrDefault();
                Assert.Equal(abre, vg != null);
                if (!abre) { Assert.Contains(vistos, m => m.Contains("oblique projections are not yet available")); return; }
                // The menu items are used by position: item 0 saves the JPG, item 2 closes the
                // window.
                var menu = vg.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().ToList();
                string jpg = Salva(e.Principal, "saveFileDialogJPG", () => menu[0].PerformClick());
                // RawFormat checks the saved bytes decode as JPEG, not only that a file was
                // written.
                using (var img = Image.FromFile(jpg)) Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg, img.RawFormat);
                // The page drawn by the print handler must have ink on it.
                Assert.True(Ui.TemTinta(Ui.Pagina(vg)));
                menu[2].PerformClick();
                Assert.True(vg.IsDisposed);
            }
        }

        // Organ doses from the ESAK, exact and interpolated in kV and FDD, with risks, in both languages;
        // printed by the form's PrintPage handler and saved as text.
        [Theory]
        [InlineData("en-US", "70", "100", "ADRENALS|0.154|5.0", "SOURCE-TO-SKIN: 78.0 cm")]
        [InlineData("en-US", "75", "120", "ADRENALS|0.168|5.65", "SOURCE-TO-SKIN: 98.0 cm")]
        [InlineData("pt-BR", "75", "120", "Glândulas Adrenais|0,168|5,65", "Distância Foco-Pele: 98,0 cm")]
        [InlineData("pt-BR", "70", "100", "Glândulas Adrenais|0,154|5,00", "Distância Foco-Pele: 78,0 cm")]
        public void DosesNosOrgaos(string cultura, string kv, string fdd, string adrenais, string fsd)
        {
            using (var e = new Entrada(cultura))
            {
                // FDD 100 and 120 give 78 and 98 cm of source-to-skin distance in the data rows;
                // 70/100 is a stored point, 75/120 is interpolated.
                e.Exame("radioButtonFASH_STA", "15", "radioButtonPA", "10", kv, fdd);
                e.Marca("radioButtonINAKNAO");
                Form f = e.Resultado(true, "ESAK", "2");
                var linhas = Entrada.Linhas(f);
                Assert.Contains(adrenais, linhas);
                Assert.Contains(fsd, linhas);
                // The kV line begins "TUBE POTENTIAL" in both cultures, so the prefix is checked
                // for each.
                Assert.Contains(linhas, l => l.StartsWith("TUBE POTENTIAL: " + kv + " kVcp"));
                Assert.Contains(cultura == "en-US" ? "CHARGE: 10 mAs" : "Carga: 10 mAs", linhas);
                Assert.Contains(linhas, l => l.StartsWith(cultura == "en-US" ? "RISK OF CANCER MORTALITY|" : "Risco de Mortalidade por Câncer|"));
                Assert.True(Ui.TemTinta(Ui.Pagina(f)));
                // The saved text is checked only for the organ name, the field before the first
                // '|'.
                string txt = Salva(f, "saveFileDialogTXT", () => Ui.Clica(f, "buttonSalvarComo_Click"));
                Assert.Contains(adrenais.Split('|')[0], File.ReadAllText(txt));
            }
        }

        // Conversion coefficients normalised by INAK, ESAK and KAP, in both languages; printed and saved.
        [Theory]
        [InlineData("en-US", "INAK", "ESAK/INAK (BACKSCATTER FACTOR)|1.314|0.10")]
        [InlineData("en-US", "KAP", "ORGAN/TISSUE|mGy/Gy*cm**2|%")]
        [InlineData("en-US", "KAP", "BLADDER WALL|0.002|4.65")]
        [InlineData("pt-BR", "ESAK", "Glândulas Adrenais|0,084|5,65")]
        public void CoeficientesDeConversao(string cultura, string normalizacao, string linha)
        {
            using (var e = new Entrada(cultura))
            {
                e.Exame("radioButtonFASH_STA", "15", "radioButtonPA", "10", "75", "120");
                e.Marca("radioButtonINAKNAO");
                // The first Resultado argument is false here, giving the coefficient report
                // normalised by INAK, ESAK or KAP.
                Form f = e.Resultado(false, normalizacao);
                Assert.Contains(linha, Entrada.Linhas(f));
                Assert.True(Ui.TemTinta(Ui.Pagina(f)));
                // Saved through the form's own Click handler, with the save dialog accepted by
                // Salva.
                string txt = Salva(f, "saveFileDialogTXT", () => Ui.Clica(f, "buttonSalvarComo_Click"));
                Assert.Contains(linha.Split('|')[0], File.ReadAllText(txt));
            }
        }
    }
}
