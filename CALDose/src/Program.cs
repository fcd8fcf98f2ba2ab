using System;
using System.Windows.Forms;

namespace CALDose
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal do programa.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
