/*
 * Builds a three-column dose table from a report's text lines and shows it in a grid, then prints
 * it or saves it as text from that same table. The constructor fills listaSaida in order: the
 * patient header lines, the body-mass and charge lines, the dose rows scaled by
 * grandezaNormalizacao, and the two risk rows. Non-zero organ doses also go into a sorted map that
 * CGeraisCALDose.CalculaNCasosIncidenciaMortalidade turns into those risks. The print handler and
 * the save handler format each row the same way, so a row looks alike on paper and in the file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.IO;

using QualaLor;

namespace CLFormasSecundarias
{
    public partial class FormularioDoses : Form
    {
        /// <summary>
        /// Portuguese report rows are split on ';' and English ones on spaces, so the input lines
        /// must match the language flag. strsHospitalPaciente needs at least four lines. The dose
        /// table must end with a line holding the weighted marker, or the inner read runs past the
        /// end of the list and throws.
        /// </summary>
        public FormularioDoses(Icon icone, Char separador, bool bLinguaPortuguesa, float mas, float grandezaNormalizacao,
            string strFantoma, string[] strsHospitalPaciente, List<string> strsListaCCSEntrada)
        {
            InitializeComponent();

            this.Icon = icone;

            // Holds every CLinha shown in the grid and read again by Imprimir and the save
            // handler.
            this.listaSaida = new ArrayList();

            string strTrabalho1, strTrabalho2, strTrabalho3, strTrabalho4;
            string strOrgao, strDose, strUnidade;
            string[] strsTrabalho1, strsTrabalho2, strsTrabalho6;
            // Maps organ name to scaled dose for the risk calculation; SortedList.Add throws if
            // the same organ name comes twice.
            SortedList<string, float> ll = new SortedList<string, float>();
            for (int i = 0; i < strsHospitalPaciente.Length; i++)
            {
                listaSaida.Add(new CLinha(strsHospitalPaciente[i], "", ""));
            }
            string massaCorporal = CGerais.StrComApenasUmEspaco(strsHospitalPaciente[3]);
            strsTrabalho6 = massaCorporal.Split(' ');
            float c = Convert.ToSingle(strsTrabalho6[strsTrabalho6.Length - 2]);

            // The first five report lines are never read.
            int k = 5;
            float pp, r;
            if (bLinguaPortuguesa)
            {
                strTrabalho1 = "Massa Corporal:";
                strTrabalho2 = "ÓRGÃO/TECIDO";
                strTrabalho3 = "Ponderada";
                while (k < strsListaCCSEntrada.Count)
                {
                    strTrabalho4 = strsListaCCSEntrada[k];
                    // The body-mass line advances k twice, so the line right after it in the
                    // report is skipped and replaced by the charge line and a heading.
                    if (strTrabalho4.Contains(strTrabalho1))
                    {
                        listaSaida.Add(new CLinha(strTrabalho4.Trim(), "", ""));
                        k++;
                        listaSaida.Add(new CLinha(string.Format("Carga: {0} mAs", mas), "", ""));
                        listaSaida.Add(new CLinha("", "", ""));
                        k++;
                        listaSaida.Add(new CLinha("DOSES ABSORVIDAS EM ÓRGÃOS/TECIDOS", "", ""));
                        k++;
                    }
                    else if (strTrabalho4.Contains(strTrabalho2))
                    {
                        strsTrabalho1 = strTrabalho4.Split(';');
                        // A unit column holding "Gy/Gy" is shown as "mGy".
                        if (strsTrabalho1[1].Contains("Gy/Gy")) strsTrabalho1[1] = "mGy";
                        listaSaida.Add(new CLinha(strsTrabalho1[0], strsTrabalho1[1], strsTrabalho1[2]));
                        while (true)
                        {
                            // Pre-increment moves past the header line before each dose row is
                            // read.
                            strTrabalho4 = strsListaCCSEntrada[++k];
                            strsTrabalho2 = strTrabalho4.Split(';');
                            string[] elem = { "ESAK/ESAK", "ESAK/INAK", "ESAK/KAP", "ESAK/AKAP" };
                            // Any of the four ESAK ratio labels is shortened to "ESAK".
                            foreach (string e in elem) if (strsTrabalho2[0].Contains(e)) { strsTrabalho2[0] = "ESAK"; break; }
                            // The dose is scaled and rounded to three decimals; for example, 0.5
                            // scaled by 3 becomes "1.5".
                            strsTrabalho2[1] = Math.Round((Convert.ToSingle(strsTrabalho2[1]) * grandezaNormalizacao), 3).ToString();
                            // Doses that round to zero are dropped from both the table and the
                            // risk map.
                            if (!strsTrabalho2[1].Equals("0"))
                            {
                                strsTrabalho1 = strsTrabalho2[1].Split(separador);
                                // Pads to three decimals: "1.5" splits into "1" and "5" and
                                // becomes "1.500", and "2" has no separator and becomes "2" plus
                                // separador plus "000".
                                if (strsTrabalho1.Length == 2) { if (strsTrabalho1[1].Length == 1) strsTrabalho2[1] += "00"; else if (strsTrabalho1[1].Length == 2) strsTrabalho2[1] += "0"; }
                                else strsTrabalho2[1] += separador + "000";
                                listaSaida.Add(new CLinha(strsTrabalho2[0], strsTrabalho2[1], strsTrabalho2[2]));
                                // Skin-entrance, skeleton-average, BSC-maximum, ESAK and weighted
                                // rows are shown but left out of the risk map.
                                if (!(strsTrabalho2[0].Equals("ESAK") || strsTrabalho2[0].Contains("Entrada da Pele") || strsTrabalho2[0].Contains("Média no Esqueleto") || strsTrabalho2[0].Contains("Máxima Dose Absorvida na BSC") || strsTrabalho2[0].Contains(strTrabalho3))) ll.Add(strsTrabalho2[0], Convert.ToSingle(strsTrabalho2[1]));
                            }
                            // The weighted row is processed before the loop breaks. k still points
                            // at it, so the outer loop reaches the else branch and stops there.
                            if (strTrabalho4.Contains(strTrabalho3)) break;
                        }
                    }
                    else
                    {
                        // The weighted marker outside an organ table also ends the scan.
                        if (strTrabalho4.Contains(strTrabalho3)) break;
                        listaSaida.Add(new CLinha(strTrabalho4.Trim(), "", ""));
                        k++;
                    }
                }
                listaSaida.Add(new CLinha("________________________________________________________________________", "", ""));

                // pp and r become the incidence and mortality rows, each rounded to three
                // decimals.
                CGeraisCALDose.CalculaNCasosIncidenciaMortalidade(separador, bLinguaPortuguesa, c, strFantoma, ll, out pp, out r);

                listaSaida.Add(new CLinha("Risco de Incidência de Câncer", Math.Round(pp, 3).ToString(), "casos por 100000"));
                listaSaida.Add(new CLinha("Risco de Mortalidade por Câncer", Math.Round(r, 3).ToString(), "casos por 100000"));
            }
            else
            {
                // Relabels the designer's Portuguese captions for the English layout.
                this.Text = "Absorbed Dose in Organs and Tisues";
                salvarComoToolStripMenuItem.Text = "Save As...";
                imprimirToolStripMenuItem.Text = "Print...";
                fecharToolStripMenuItem.Text = "Exit";
                buttonSalvarComo.Text = "Save As...";
                buttonImprimir.Text = "Print...";
                buttonFecharDialogo.Text = "Exit";
                saveFileDialogTXT.Title = "Save As...";

                strTrabalho1 = "BODY MASS:";
                strTrabalho2 = "ORGAN/TISSUE";
                strTrabalho3 = "WEIGHTED";
                while (k < strsListaCCSEntrada.Count)
                {
                    strTrabalho4 = strsListaCCSEntrada[k];
                    if (strTrabalho4.Contains(strTrabalho1))
                    {
                        listaSaida.Add(new CLinha(strTrabalho4.Trim(), "", ""));
                        k++;
                        listaSaida.Add(new CLinha(string.Format("CHARGE: {0} mAs", mas), "", ""));
                        listaSaida.Add(new CLinha("", "", ""));
                        k++;
                        listaSaida.Add(new CLinha("ORGAN/TISSUE ABSORBED DOSES", "", ""));
                        listaSaida.Add(new CLinha("", "", ""));
                        // The English body-mass line advances k by four in all, so three report
                        // lines after it are skipped. It also adds one more blank row than the
                        // Portuguese branch.
                        k += 2;
                    }
                    else if (strTrabalho4.Contains(strTrabalho2))
                    {
                        // After CGerais.StrComApenasUmEspaco, the last two tokens are columns and
                        // any tokens before them are joined back into the first column's text.
                        strsTrabalho1 = CGerais.StrComApenasUmEspaco(strTrabalho4).Split(' ');
                        if (strsTrabalho1[1].Contains("Gy/Gy")) strsTrabalho1[1] = "mGy";
                        if (strsTrabalho1.Length == 3) listaSaida.Add(new CLinha(strsTrabalho1[0], strsTrabalho1[1], strsTrabalho1[2]));
                        else
                        {
                            strOrgao = strsTrabalho1[0];
                            for (int i = 1; i < strsTrabalho1.Length - 2; i++) strOrgao = strOrgao + string.Format(" {0}", strsTrabalho1[i]);
                            listaSaida.Add(new CLinha(strOrgao, strsTrabalho1[strsTrabalho1.Length - 2], strsTrabalho1[strsTrabalho1.Length - 1]));
                        }
                        while (true)
                        {
                            strTrabalho4 = strsListaCCSEntrada[++k];
                            // For example, the tokens "RED", "BONE", "MARROW", "0.12" and "mGy"
                            // give the organ "RED BONE MARROW", the dose "0.12" and the unit
                            // "mGy".
                            strsTrabalho2 = CGerais.StrComApenasUmEspaco(strTrabalho4).Split(' ');
                            string[] elem = { "ESAK/ESAK", "ESAK/INAK", "ESAK/KAP", "ESAK/AKAP" };
                            foreach (string e in elem) if (strsTrabalho2[0].Contains(e)) { strsTrabalho2[0] = "ESAK"; break; }
                            strOrgao = strsTrabalho2[0];
                            strDose = strsTrabalho2[strsTrabalho2.Length - 2];
                            strUnidade = strsTrabalho2[strsTrabalho2.Length - 1];
                            // An ESAK row keeps only its first token as its name, even when it has
                            // more tokens.
                            if (strsTrabalho2.Length > 3 && !strsTrabalho2[0].Contains("ESAK"))
                            {
                                for (int i = 1; i < strsTrabalho2.Length - 2; i++) strOrgao = strOrgao + string.Format(" {0}", strsTrabalho2[i]);
                            }
                            strDose = Math.Round((Convert.ToSingle(strDose) * grandezaNormalizacao), 3).ToString();
                            if (!strDose.Equals("0"))
                            {
                                strsTrabalho1 = strDose.Split(separador);
                                if (strsTrabalho1.Length == 2) { if (strsTrabalho1[1].Length == 1) strDose += "00"; else if (strsTrabalho1[1].Length == 2) strDose += "0"; }
                                else strDose += separador + "000";
                                listaSaida.Add(new CLinha(strOrgao, strDose, strUnidade));
                                // Unlike the Portuguese branch, the skeleton row is excluded here
                                // only on an exact name match.
                                if (!(strOrgao.Equals("ESAK") || strOrgao.Contains("SKIN ENTRANCE") || strOrgao.Equals("SKELETON AVERAGE") || strOrgao.Contains("MAXIMUM BSC") || strOrgao.Contains(strTrabalho3))) ll.Add(strOrgao, Convert.ToSingle(strDose));
                            }
                            if (strTrabalho4.Contains(strTrabalho3)) break;
                        }
                    }
                    else
                    {
                        if (strTrabalho4.Contains(strTrabalho3)) break;
                        listaSaida.Add(new CLinha(strTrabalho4.Trim(), "", ""));
                        k++;
                    }
                }
                listaSaida.Add(new CLinha("________________________________________________________________________", "", ""));

                CGeraisCALDose.CalculaNCasosIncidenciaMortalidade(separador, bLinguaPortuguesa, c, strFantoma, ll, out pp, out r);

                listaSaida.Add(new CLinha("RISK OF CANCER INCIDENCE", Math.Round(pp, 3).ToString(), "CASES PER 100000"));
                listaSaida.Add(new CLinha("RISK OF CANCER MORTALITY", Math.Round(r, 3).ToString(), "CASES PER 100000"));
            }

            // Sets up three untitled grid columns with widths 63, 12 and 25 before the list is
            // bound.
            CLinha.Estilos(this.dataGridEntrada, new string[] { "", "", "" },
               new int[] { 63, 12, 25 });
            // Binding happens only after listaSaida is complete, so the grid shows every row.
            this.dataGridEntrada.DataSource = listaSaida;
        }

        private void buttonFecharDialogo_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Cancelling the print dialog throws an exception that the catch block turns into a
        /// message box. Any printing error is shown the same way.
        /// </summary>
        private void buttonImprimir_Click(object sender, EventArgs e)
        {
            try
            {
                PrintDocument document = new PrintDocument();
                PrintDialog printDialog = new PrintDialog();
                printDialog.Document = document;
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    // The handler is attached only after the user confirms the dialog.
                    document.PrintPage += new PrintPageEventHandler(this.Imprimir);
                    document.Print();
                }
                else throw new ArgumentException("Impressão cancelada", "Informação");
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        /// <summary>
        /// Draws all rows on one page in a monospaced font, one font height apart, starting at the
        /// top-left margin. HasMorePages is never set, so only one page is printed.
        /// </summary>
        private void Imprimir(object sender, PrintPageEventArgs e)
        {
            Graphics graficos = e.Graphics;
            graficos.Clear(Color.White);
            Font fonte = new Font("Lucida Console", 7.5f);
            SolidBrush solidBrush = new SolidBrush(Color.Black);
            float esquerda = e.MarginBounds.Left;
            float topo = (float)e.MarginBounds.Top;
            SizeF tamanho = new SizeF((float)e.MarginBounds.Width, (float)e.MarginBounds.Height);
            int linha = 0;
            // linha is incremented before each row, so the first row is drawn one line below the
            // top margin.
            PointF ponto = new PointF(esquerda, topo + (linha * fonte.Height));
            RectangleF rectangleF = new RectangleF(ponto, tamanho);
            graficos.FillRectangle(Brushes.White, rectangleF);
            string stringByStr;
            CLinha c;
            for (int i = 0; i < listaSaida.Count; i++)
            {
                c = (CLinha)listaSaida[i];
                linha++;
                ponto = new PointF(esquerda, topo + (linha * fonte.Height));
                // Rows with both value and unit are padded to 45, 10 and 6 characters so the
                // columns line up. Other rows print only their first column.
                if ((c.STRS[1] != null) && (c.STRS[2] != null) && (!c.STRS[1].Equals("")) && (!c.STRS[2].Equals(""))) stringByStr = string.Format("{0,-45}{1,-10}{2,-6}", c.STRS[0], c.STRS[1], c.STRS[2]);
                else stringByStr = c.STRS[0];
                graficos.DrawString(stringByStr, fonte, solidBrush, ponto);
            }
            solidBrush.Dispose();
            fonte.Dispose();
        } // Imprimir

        private void buttonSalvarComo_Click(object sender, EventArgs e)
        {
            if (saveFileDialogTXT.ShowDialog() == DialogResult.OK)
            {
                // Repaints the form after the dialog closes and before the file is written.
                this.Update();
                // FileMode.Create overwrites an existing file of the same name.
                FileStream outFile = new FileStream(saveFileDialogTXT.FileName, FileMode.Create, FileAccess.Write);
                StreamWriter outfile = new StreamWriter(outFile);
                saveFileDialogTXT.Dispose();
                string stringByStr;
                CLinha c;
                for (int i = 0; i < listaSaida.Count; i++)
                {
                    c = (CLinha)listaSaida[i];
                    // Uses the same layout as the printed page.
                    if ((c.STRS[1] != null) && (c.STRS[2] != null) && (!c.STRS[1].Equals("")) && (!c.STRS[2].Equals(""))) stringByStr = string.Format("{0,-45}{1,-10}{2,-6}", c.STRS[0], c.STRS[1], c.STRS[2]);
                    else stringByStr = c.STRS[0];
                    outfile.WriteLine(stringByStr);
                }
                // Flushes the writer before the streams are closed so the last rows reach the
                // file.
                outfile.Flush();
                outfile.Close();
                outFile.Close();
            }
        }
    }
}
