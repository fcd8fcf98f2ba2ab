/*
 * Drives the dose input window the way a user would, through the reflection helpers in Ui. The
 * constructor opens the main window in the given culture and clicks its enter handler, which is
 * where the input window comes from. Every input step runs inside Ui.Dialogos, so any modal window
 * it raises is answered or closed, and that window's text is added to Mensagens. Dispose closes
 * every open form, not only the forms this instance opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CALDose;
using CLFormasSecundarias;
using QualaLor;

namespace Tests
{
    // The dose input window reached from the main window's button, filled in as a user would.
    class Entrada : IDisposable
    {
        public Form1 Principal;
        public DadosEntrada D;
        /// <summary>
        /// Texts of the modal windows seen by all steps so far, in the order they appeared.
        /// </summary>
        public List<string> Mensagens = new List<string>();

        public Entrada(string cultura)
        {
            Principal = ProgramaTests.Abre(cultura);
            Principal.Show();
            Ui.Clica(Principal, "buttonEntrar_Click");
            // The newly opened window is the last one in OpenForms, and Last throws if the click
            // opened none.
            D = Application.OpenForms.OfType<DadosEntrada>().Last();
        }

        public T C<T>(string nome) { return Ui.Campo<T>(D, nome); }

        public void Marca(string radio, params Action<Form>[] respostas)
        {
            // Setting Checked runs the radio button's handlers, and any windows they open get
            // respostas in order.
            Mensagens.AddRange(Ui.Dialogos(() => C<RadioButton>(radio).Checked = true, respostas));
        }

        public void Texto(string caixa, string valor)
        {
            Mensagens.AddRange(Ui.Dialogos(() => C<TextBox>(caixa).Text = valor));
        }

        // Phantom, exam (id as in the combo), projection, then charge, kV, FDD and the field position.
        public void Exame(string fantoma, string idExame, string projecao, string mas, string kv, string fdd, params Action<Form>[] lado)
        {
            Texto("textBoxInstituicaoNome", "Hospital Exemplo");
            Texto("textBoxPacienteIdade", "35");
            Marca(fantoma);
            ComboBox exames = C<ComboBox>("comboBoxExames");
            // The trailing space keeps id "1" from matching "12 ...". If nothing matches, i is -1
            // and the selection is cleared.
            int i = exames.Items.Cast<string>().ToList().FindIndex(s => s.StartsWith(idExame + " "));
            Mensagens.AddRange(Ui.Dialogos(() => exames.SelectedIndex = i, lado));
            Marca(projecao);
            Texto("textBoxMAS", mas);
            Texto("textBoxKVP", kv);
            Texto("textBoxFDD", fdd);
            Marca("radioButtonCampo0");
        }

        public List<string> Clica(string botao, params Action<Form>[] respostas)
        {
            // Returns only this click's windows, which are also added to Mensagens.
            var vistos = Ui.Dialogos(() => Ui.Clica(D, botao + "_Click"), respostas);
            Mensagens.AddRange(vistos);
            return vistos;
        }

        // Organ-dose or conversion-coefficient window for the chosen normalization (INAK, ESAK, KAP).
        public Form Resultado(bool doses, string normalizacao, string valor = null)
        {
            Mensagens.AddRange(Ui.Dialogos(() => Ui.Clica(D, "buttonCalcular_Click")));
            CalculosSaida cs = Application.OpenForms.OfType<CalculosSaida>().Last();
            Ui.Campo<RadioButton>(cs, doses ? "radioButtonDoses" : "radioButtonCCS").Checked = true;
            Ui.Campo<RadioButton>(cs, "radioButtonNormalizacao" + normalizacao).Checked = true;
            if (valor != null) Ui.Campo<TextBox>(cs, "textBoxNormalizacao" + normalizacao).Text = valor;
            // If the count grows, the last form is the result window; if only message boxes
            // appeared, Dialogos has already closed them and null is returned.
            int antes = Application.OpenForms.Count;
            Mensagens.AddRange(Ui.Dialogos(() => Ui.Clica(cs, "buttonCalcular_Click")));
            return Application.OpenForms.Count > antes ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
        }

        // Rows of a result window's grid, columns joined by '|'.
        public static List<string> Linhas(Form f)
        {
            var lista = (ArrayList)Ui.Campo<DataGrid>(f, "dataGridEntrada").DataSource;
            // Trim drops the separators that empty columns leave at either end, so "a", "b", ""
            // gives "a|b".
            return lista.Cast<CLinha>().Select(l => string.Join("|", l.STRS.Take(3)).Trim('|')).ToList();
        }

        public void Dispose()
        {
            // The list is copied first because disposing a form removes it from OpenForms during
            // the loop.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
        }
    }
}
