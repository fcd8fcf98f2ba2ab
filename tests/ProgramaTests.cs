using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using CALDose;
using Xunit;

namespace Tests
{
    public class ProgramaTests
    {
        internal static Form1 Abre(string cultura)
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo(cultura);
            return new Form1();
        }

        // The main window opens, English for a '.' culture, Portuguese for a ',' culture, with the
        // background scaled to it and the buttons in its lower corners.
        [Theory]
        [InlineData("en-US", "Enter", false)]
        [InlineData("pt-BR", "&Calcular Dose", true)]
        public void JanelaPrincipalAbreNaLinguaDaCultura(string cultura, string textoEntrar, bool portugues)
        {
            using (Form1 f = Abre(cultura))
            {
                f.Show();
                Button entrar = Ui.Campo<Button>(f, "buttonEntrar"), sair = Ui.Campo<Button>(f, "buttonFecharPrograma");
                Assert.Equal(textoEntrar, entrar.Text);
                Assert.Equal(portugues, Ui.Campo<bool>(f, "bLinguaPortuguesa"));
                Assert.Equal(f.ClientSize.Height - 5 * entrar.Height / 2, entrar.Top);
                Assert.Equal(entrar.Width / 2, entrar.Left);
                Assert.Equal(f.ClientSize.Width - 3 * sair.Width / 2, sair.Left);
                Assert.NotNull(f.BackgroundImage);
            }
        }

        // Help > About opens the About window in the chosen language with the version.
        [Fact]
        public void AjudaSobreAbre()
        {
            using (Form1 f = Abre("en-US"))
            {
                var vistos = Ui.Dialogos(() => Ui.Clica(f, "sobreOCALDoseXToolStripMenuItem_Click"),
                    d => d.AcceptButton.PerformClick());
                Assert.Single(vistos);
                Assert.Contains("About " + Ui.Campo<string>(f, "strVersao"), vistos[0]);
                Assert.Contains("Close", vistos[0]);
            }
        }

        // Exit closes the main window and every window it opened; in an AppDomain of its own, as
        // Application.Exit ends the message loops of the whole domain.
        [Fact]
        public void SairFechaTodasAsJanelas()
        {
            AppDomain dominio = AppDomain.CreateDomain("Saida", null, AppDomain.CurrentDomain.SetupInformation);
            var saida = (Saida)dominio.CreateInstanceAndUnwrap(typeof(Saida).Assembly.FullName, typeof(Saida).FullName);
            Assert.Equal("0", saida.Sai());
        }

        public class Saida : MarshalByRefObject
        {
            public string Sai()
            {
                Form1 f = Abre("en-US");
                f.Show();
                Ui.Chama(f, "arquivosToolStripMenuItem_Click", new ToolStripMenuItem { Tag = "5" }, EventArgs.Empty);
                if (Application.OpenForms.Count != 2) return "not opened";
                Ui.Clica(f, "buttonFecharPrograma_Click");
                return Application.OpenForms.Count.ToString();
            }
        }
    }
}
