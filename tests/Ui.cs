using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Drives forms as a user would: their own handlers by name, and the modal windows they open.
    static class Ui
    {
        const BindingFlags Todos = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Campo<T>(object o, string nome)
        {
            return (T)o.GetType().GetField(nome, Todos).GetValue(o);
        }

        public static object Chama(object o, string metodo, params object[] args)
        {
            try { return o.GetType().GetMethod(metodo, Todos).Invoke(o, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static void Clica(object o, string metodo, object sender = null)
        {
            Chama(o, metodo, sender, EventArgs.Empty);
        }

        // The page that a form's PrintPage handler, Imprimir, draws onto a letter-sized bitmap.
        public static Bitmap Pagina(object f)
        {
            var bmp = new Bitmap(850, 1100);
            using (var g = Graphics.FromImage(bmp))
                Chama(f, "Imprimir", null, new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings()));
            return bmp;
        }

        // Whether a picture holds any dark pixel.
        public static bool TemTinta(Image img)
        {
            var b = new Bitmap(img);
            for (int y = 0; y < b.Height; y++) for (int x = 0; x < b.Width; x++) if (b.GetPixel(x, y).R < 128) return true;
            return false;
        }

        // Whether acao ends within five seconds; it runs on a thread of its own, so that a loop fails the test
        // instead of hanging the run.
        public static bool Termina(Action acao)
        {
            var t = new System.Threading.Thread(() => acao()) { IsBackground = true };
            t.Start();
            return t.Join(5000);
        }

        // Text of a modal window: its caption, the message of a MessageBox, and its controls' texts.
        public static string Texto(Form f)
        {
            var msg = f.GetType().GetField("msgbox_text", Todos);
            return f.Text + "|" + (msg != null ? msg.GetValue(f) : "") + "|" + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text));
        }

        // Runs abrir; each modal window it opens gets the next answer (which may close it), or is closed.
        // Returns the texts of the modal windows seen, in order.
        public static List<string> Dialogos(Action abrir, params Action<Form>[] respostas)
        {
            var vistos = new List<string>();
            var tratados = new HashSet<Form>();
            var esperas = new Dictionary<Form, int>();
            var timer = new Timer { Interval = 30 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    // A window is answered a few ticks after it shows, once it has finished opening; an answer that
                    // fails while it is still opening is tried again, and a window left open too long is closed.
                    if (f.Modal && f.Visible && (esperas[f] = esperas.ContainsKey(f) ? esperas[f] + 1 : 0) >= 3 && !tratados.Contains(f))
                    {
                        string texto = Texto(f);
                        try
                        {
                            if (vistos.Count < respostas.Length) respostas[vistos.Count](f);
                        }
                        catch (Exception)
                        {
                            if (esperas[f] < 100) continue;
                        }
                        tratados.Add(f);
                        vistos.Add(texto);
                        if (!f.IsDisposed && f.Visible) f.Close();
                    }
            };
            timer.Start();
            try { abrir(); }
            finally { timer.Stop(); timer.Dispose(); }
            return vistos;
        }
    }
}
