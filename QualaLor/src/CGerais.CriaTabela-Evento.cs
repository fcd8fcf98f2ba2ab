/*
 * Static helpers of the partial class CGerais: they lay out nested iTextSharp tables for PDF
 * pages, format the current date, switch WinForms controls off or uncheck them, and process
 * grayscale Bitmap images and CFantoma volumes. The image routines share one pattern. Each pixel
 * is read with GetPixel and turned into a gray byte by Converte. The result is written back with
 * SetPixel as equal R, G and B values. The neighbourhood filters clamp a window around each output
 * pixel, copy it into a fresh small Bitmap and reuse the whole-image Media and DesvioPadrao
 * overloads on it.
 */
#region Referências
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Management;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Color = System.Drawing.Color;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;
#endregion

namespace QualaLor
{ // começa namespace QualaLor
    public partial class CGerais
    { // começa classe CGerais
        #region CriaTabela

        /// <summary>
        /// Stacks three rows in a one-column table: strTitulo centred, then tabelaMeio as given,
        /// then strUltimaLinha right-aligned. The title and the last line each sit in their own
        /// one-column wrapper, and percentualLarguraTabela is given as WidthPercentage to all three
        /// tables.
        /// </summary>
        public static PdfPTable CriaTabela(string strTitulo, PdfPTable tabelaMeio, string strUltimaLinha, float percentualLarguraTabela, Font fonte)
        {
            PdfPTable tabela = new PdfPTable(1);
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.WidthPercentage = percentualLarguraTabela;
            tabela.DefaultCell.Border = Rectangle.NO_BORDER;
            // The cell sets its own Border because AddCell(PdfPCell) uses the cell's own
            // properties. DefaultCell only shapes cells that AddCell builds from tables or
            // phrases, such as the nested tables added below.
            PdfPCell celula = new PdfPCell(new Phrase(strTitulo, fonte));
            celula.HorizontalAlignment = Element.ALIGN_CENTER;
            celula.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula.Border = Rectangle.NO_BORDER;
            tabela.AddCell(celula);
            PdfPTable tabelaR2d = new PdfPTable(1);
            tabelaR2d.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaR2d.WidthPercentage = percentualLarguraTabela;
            tabelaR2d.DefaultCell.Border = Rectangle.NO_BORDER;
            celula = new PdfPCell(new Phrase(strUltimaLinha, fonte));
            celula.HorizontalAlignment = Element.ALIGN_RIGHT;
            celula.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula.Border = Rectangle.NO_BORDER;
            tabelaR2d.AddCell(celula);
            PdfPTable tabelaRetorno = new PdfPTable(1);
            tabelaRetorno.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaRetorno.WidthPercentage = percentualLarguraTabela;
            tabelaRetorno.DefaultCell.Border = Rectangle.NO_BORDER;
            // With one column every AddCell starts a new row, so the order of these three calls is
            // the top-to-bottom order on the page.
            tabelaRetorno.AddCell(tabela);
            tabelaRetorno.AddCell(tabelaMeio);
            tabelaRetorno.AddCell(tabelaR2d);
            return tabelaRetorno;
        }

        /// <summary>
        /// Two-row version of the overload above: the centred title, then tabelaBaixo, with no
        /// closing line.
        /// </summary>
        public static PdfPTable CriaTabela(string strTitulo, PdfPTable tabelaBaixo, float percentualLarguraTabela, Font fonte)
        {
            PdfPTable tabela = new PdfPTable(1);
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.WidthPercentage = percentualLarguraTabela;
            tabela.DefaultCell.Border = Rectangle.NO_BORDER;
            PdfPCell celula = new PdfPCell(new Phrase(strTitulo, fonte));
            celula.HorizontalAlignment = Element.ALIGN_CENTER;
            celula.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula.Border = Rectangle.NO_BORDER;
            tabela.AddCell(celula);
            PdfPTable tabelaRetorno = new PdfPTable(1);
            tabelaRetorno.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaRetorno.WidthPercentage = percentualLarguraTabela;
            tabelaRetorno.DefaultCell.Border = Rectangle.NO_BORDER;
            tabelaRetorno.AddCell(tabela);
            tabelaRetorno.AddCell(tabelaBaixo);
            return tabelaRetorno;
        }

        /// <summary>
        /// Places two tables side by side. The sum of the percentages becomes the table's
        /// WidthPercentage, and the same values scaled by 0.01 go to SetWidths, which only uses
        /// their ratio: {30, 70} gives a full-width table split 3:7, and {25, 25} gives half width
        /// with equal columns. The array needs at least two entries.
        /// </summary>
        public static PdfPTable CriaTabela(PdfPTable tabelaEsquerda, PdfPTable tabelaDireita, int[] vtiPercentuaisEsquerdaDireita)
        {
            PdfPTable tabela = new PdfPTable(2);
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.WidthPercentage = vtiPercentuaisEsquerdaDireita[0] + vtiPercentuaisEsquerdaDireita[1];
            tabela.SetWidths(new float[] { (float)(0.01 * vtiPercentuaisEsquerdaDireita[0]), (float)(0.01 * vtiPercentuaisEsquerdaDireita[1]) });
            tabela.DefaultCell.Border = Rectangle.NO_BORDER;
            tabela.AddCell(tabelaEsquerda);
            tabela.AddCell(tabelaDireita);
            return tabela;
        }

        /// <summary>
        /// Two-column table filled left to right, wrapping after every second AddCell. The two
        /// centred titles form the first row and the two tables form the second, so the order of
        /// the AddCell calls fixes which title heads which table.
        /// </summary>
        public static PdfPTable CriaTabela(PdfPTable tabelaEsquerda, PdfPTable tabelaDireita, int[] vtiPercentuaisEsquerdaDireita, string[] strsTitulosEsquerdaDireita, Font fonte)
        {
            PdfPCell celula1 = new PdfPCell(new Phrase(strsTitulosEsquerdaDireita[0], fonte));
            celula1.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula1.HorizontalAlignment = Element.ALIGN_CENTER;
            celula1.Border = Rectangle.NO_BORDER;
            PdfPCell celula2 = new PdfPCell(new Phrase(strsTitulosEsquerdaDireita[1], fonte));
            celula2.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula2.HorizontalAlignment = Element.ALIGN_CENTER;
            celula2.Border = Rectangle.NO_BORDER;
            PdfPTable tabela = new PdfPTable(2);
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.WidthPercentage = vtiPercentuaisEsquerdaDireita[0] + vtiPercentuaisEsquerdaDireita[1];
            tabela.SetWidths(new float[] { (float)(0.01 * vtiPercentuaisEsquerdaDireita[0]), (float)(0.01 * vtiPercentuaisEsquerdaDireita[1]) });
            tabela.DefaultCell.Border = Rectangle.NO_BORDER;
            tabela.AddCell(celula1);
            tabela.AddCell(celula2);
            tabela.AddCell(tabelaEsquerda);
            tabela.AddCell(tabelaDireita);
            return tabela;
        }

        /// <summary>
        /// Same layout as the string overload, but it takes ready Phrase objects, so each heading
        /// keeps its own font and content instead of sharing one Font.
        /// </summary>
        public static PdfPTable CriaTabela(PdfPTable tabelaEsquerda, PdfPTable tabelaDireita, int[] vtiPercentuaisEsquerdaDireita, Phrase[] frasesTitulosEsquerdaDireita)
        {
            PdfPCell celula1 = new PdfPCell(frasesTitulosEsquerdaDireita[0]);
            celula1.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula1.HorizontalAlignment = Element.ALIGN_CENTER;
            celula1.Border = Rectangle.NO_BORDER;
            PdfPCell celula2 = new PdfPCell(frasesTitulosEsquerdaDireita[1]);
            celula2.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula2.HorizontalAlignment = Element.ALIGN_CENTER;
            celula2.Border = Rectangle.NO_BORDER;
            PdfPTable tabela = new PdfPTable(2);
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.WidthPercentage = vtiPercentuaisEsquerdaDireita[0] + vtiPercentuaisEsquerdaDireita[1];
            tabela.SetWidths(new float[] { (float)(0.01 * vtiPercentuaisEsquerdaDireita[0]), (float)(0.01 * vtiPercentuaisEsquerdaDireita[1]) });
            tabela.DefaultCell.Border = Rectangle.NO_BORDER;
            tabela.AddCell(celula1);
            tabela.AddCell(celula2);
            tabela.AddCell(tabelaEsquerda);
            tabela.AddCell(tabelaDireita);
            return tabela;
        }

        /// <summary>
        /// Three-column version: the first row holds the three centred titles and the second row
        /// the three tables. Both arrays need at least three entries; {20, 30, 50} gives a
        /// full-width table split 2:3:5.
        /// </summary>
        public static PdfPTable CriaTabela(PdfPTable tabelaEsquerda, PdfPTable tabelaCentro, PdfPTable tabelaDireita, int[] vtiPercentuaisEsquerdaCentroDireita, string[] strsTitulosEsquerdaCentroDireita, Font fonte)
        {
            PdfPCell celula1 = new PdfPCell(new Phrase(strsTitulosEsquerdaCentroDireita[0], fonte));
            celula1.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula1.HorizontalAlignment = Element.ALIGN_CENTER;
            celula1.Border = Rectangle.NO_BORDER;
            PdfPCell celula2 = new PdfPCell(new Phrase(strsTitulosEsquerdaCentroDireita[1], fonte));
            celula2.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula2.HorizontalAlignment = Element.ALIGN_CENTER;
            celula2.Border = Rectangle.NO_BORDER;
            PdfPCell celula3 = new PdfPCell(new Phrase(strsTitulosEsquerdaCentroDireita[2], fonte));
            celula3.VerticalAlignment = Element.ALIGN_MIDDLE;
            celula3.HorizontalAlignment = Element.ALIGN_CENTER;
            celula3.Border = Rectangle.NO_BORDER;
            PdfPTable tabela = new PdfPTable(3);
            tabela.HorizontalAlignment = Element.ALIGN_LEFT;
            tabela.WidthPercentage = vtiPercentuaisEsquerdaCentroDireita[0] + vtiPercentuaisEsquerdaCentroDireita[1] + vtiPercentuaisEsquerdaCentroDireita[2];
            tabela.SetWidths(new float[] { (float)(0.01 * vtiPercentuaisEsquerdaCentroDireita[0]), (float)(0.01 * vtiPercentuaisEsquerdaCentroDireita[1]), (float)(0.01 * vtiPercentuaisEsquerdaCentroDireita[2]) });
            tabela.DefaultCell.Border = Rectangle.NO_BORDER;
            tabela.AddCell(celula1);
            tabela.AddCell(celula2);
            tabela.AddCell(celula3);
            tabela.AddCell(tabelaEsquerda);
            tabela.AddCell(tabelaCentro);
            tabela.AddCell(tabelaDireita);
            return tabela;
        }

        /// <summary>
        /// Adds a third row to the three-column layout, with the strings from
        /// strsUltimasLinhasEsquerdaCentroDireita right-aligned under their tables.
        /// </summary>
        public static PdfPTable CriaTabela(PdfPTable tabelaEsquerda, PdfPTable tabelaCentro, PdfPTable tabelaDireita, int[] vtiPercentuaisEsquerdaCentroDireita, string[] strsTitulosEsquerdaCentroDireita, string[] strsUltimasLinhasEsquerdaCentroDireita, Font fonte)
        {
            PdfPCell celulaTitulo1 = new PdfPCell(new Phrase(strsTitulosEsquerdaCentroDireita[0], fonte));
            celulaTitulo1.VerticalAlignment = Element.ALIGN_MIDDLE;
            celulaTitulo1.HorizontalAlignment = Element.ALIGN_CENTER;
            celulaTitulo1.Border = Rectangle.NO_BORDER;
            PdfPCell celulaTitulo2 = new PdfPCell(new Phrase(strsTitulosEsquerdaCentroDireita[1], fonte));
            celulaTitulo2.VerticalAlignment = Element.ALIGN_MIDDLE;
            celulaTitulo2.HorizontalAlignment = Element.ALIGN_CENTER;
            celulaTitulo2.Border = Rectangle.NO_BORDER;
            PdfPCell celulaTitulo3 = new PdfPCell(new Phrase(strsTitulosEsquerdaCentroDireita[2], fonte));
            celulaTitulo3.VerticalAlignment = Element.ALIGN_MIDDLE;
            celulaTitulo3.HorizontalAlignment = Element.ALIGN_CENTER;
            celulaTitulo3.Border = Rectangle.NO_BORDER;
            // Unlike the title cells, these three cells never set Border. DefaultCell does not
            // apply to PdfPCell objects added directly, so they keep the border that PdfPCell
            // gives by default.
            PdfPCell celulaUltimaLinha1 = new PdfPCell(new Phrase(strsUltimasLinhasEsquerdaCentroDireita[0], fonte));
            celulaUltimaLinha1.VerticalAlignment = Element.ALIGN_MIDDLE;
            celulaUltimaLinha1.HorizontalAlignment = Element.ALIGN_RIGHT;
            PdfPCell celulaUltimaLinha2 = new PdfPCell(new Phrase(strsUltimasLinhasEsquerdaCentroDireita[1], fonte));
            celulaUltimaLinha2.VerticalAlignment = Element.ALIGN_MIDDLE;
            celulaUltimaLinha2.HorizontalAlignment = Element.ALIGN_RIGHT;
            PdfPCell celulaUltimaLinha3 = new PdfPCell(new Phrase(strsUltimasLinhasEsquerdaCentroDireita[2], fonte));
            celulaUltimaLinha3.VerticalAlignment = Element.ALIGN_MIDDLE;
            celulaUltimaLinha3.HorizontalAlignment = Element.ALIGN_RIGHT;
            PdfPTable tabelaRetorno = new PdfPTable(3);
            tabelaRetorno.HorizontalAlignment = Element.ALIGN_LEFT;
            tabelaRetorno.WidthPercentage = vtiPercentuaisEsquerdaCentroDireita[0] + vtiPercentuaisEsquerdaCentroDireita[1] + vtiPercentuaisEsquerdaCentroDireita[2];
            tabelaRetorno.SetWidths(new float[] { (float)(0.01 * vtiPercentuaisEsquerdaCentroDireita[0]), (float)(0.01 * vtiPercentuaisEsquerdaCentroDireita[1]), (float)(0.01 * vtiPercentuaisEsquerdaCentroDireita[2]) });
            tabelaRetorno.DefaultCell.Border = Rectangle.NO_BORDER;
            tabelaRetorno.AddCell(celulaTitulo1);
            tabelaRetorno.AddCell(celulaTitulo2);
            tabelaRetorno.AddCell(celulaTitulo3);
            tabelaRetorno.AddCell(tabelaEsquerda);
            tabelaRetorno.AddCell(tabelaCentro);
            tabelaRetorno.AddCell(tabelaDireita);
            tabelaRetorno.AddCell(celulaUltimaLinha1);
            tabelaRetorno.AddCell(celulaUltimaLinha2);
            tabelaRetorno.AddCell(celulaUltimaLinha3);
            return tabelaRetorno;
        }
        #endregion

        #region DataAtual
        /// <summary>
        /// Builds day/month/year from DateTime.Now, padding day and month by hand to two digits:
        /// day 5 of month 3 gives "05/03/" followed by the year.
        /// </summary>
        public static string DataAtualPortugues()
        {
            // DateTime.Now is read once, so day, month and year all come from the same moment and
            // a call at midnight cannot mix two dates.
            DateTime data = DateTime.Now;
            int dia, mes, ano;
            string strDia, strMes, strAno, strRetorno;

            dia = data.Day;
            strDia = dia.ToString();
            if (dia < 10)
                strDia = string.Format("0{0}", strDia);
            mes = data.Month;
            strMes = mes.ToString();
            if (mes < 10)
                strMes = string.Format("0{0}", strMes);
            ano = data.Year;
            strAno = ano.ToString();
            strRetorno = string.Format("{0}/{1}/{2}", strDia, strMes, strAno);
            return strRetorno;
        }

        /// <summary>
        /// Month comes first and nothing is padded: day 5 of month 3 gives "3/5/" followed by the
        /// year, so the length changes with one- or two-digit day and month.
        /// </summary>
        public static string DataAtualIngles()
        {
            DateTime data = DateTime.Now;
            int dia, mes, ano;
            string strDia, strMes, strAno, strRetorno;

            dia = data.Day;
            strDia = dia.ToString();
            mes = data.Month;
            strMes = mes.ToString();
            ano = data.Year;
            strAno = ano.ToString();
            strRetorno = string.Format("{0}/{1}/{2}", strMes, strDia, strAno);
            return strRetorno;
        }
        #endregion

        #region Deleta
        /// <summary>
        /// Fills fanS from fanE without slice fatiaAtual. A box at the origin with depth fatiaAtual
        /// and a box starting at slice fatiaAtual + 1 are each passed to Corta with fanE and a new
        /// CFantoma of the box's size. The two results then go to Adicao with fanS, whose bool is
        /// returned. For fatiaAtual = 3, the first box has depth 3 and the second starts at z = 4.
        /// </summary>
        public static bool Deleta(uint fatiaAtual, CFantoma fanE, CFantoma fanS)
        {
            sizeint3D sz3DCorteSuperior = new sizeint3D(fanS.Colunas, fanS.Linhas, fatiaAtual);
            paralelepipedo paraSuperior = new paralelepipedo(new ptint3D(0, 0, 0), sz3DCorteSuperior);
            CFantoma fanSuperior = new CFantoma(sz3DCorteSuperior);
            fanSuperior.Nome = fanS.Nome;
            Corta(paraSuperior, fanE, fanSuperior);
            // The depth comes from fanS.Fatias, so the two boxes together span fatiaAtual +
            // (fanS.Fatias - fatiaAtual) = fanS.Fatias slices.
            sizeint3D sz3DCorteInferior = new sizeint3D(fanS.Colunas, fanS.Linhas, fanS.Fatias - fatiaAtual);
            paralelepipedo paraInferior = new paralelepipedo(new ptint3D(0, 0, (int)fatiaAtual + 1), sz3DCorteInferior);
            CFantoma fanInferior = new CFantoma(sz3DCorteInferior);
            fanInferior.Nome = fanS.Nome;
            Corta(paraInferior, fanE, fanInferior);
            return Adicao(fanSuperior, fanInferior, fanS);
        }
        #endregion

        #region DesabilitaColecaoControl
        /// <summary>
        /// Only the direct members of the collection are set; controls nested inside them are not
        /// visited.
        /// </summary>
        public static void DesabilitaColecaoControl(Control.ControlCollection controlCollection)
        {
            for (int i = 0; i < controlCollection.Count; i++)
                controlCollection[i].Enabled = false;
        }
        #endregion

        #region DesmarcaColecaoRadioButton
        /// <summary>
        /// The as cast yields null for any control that is not a RadioButton, so those are skipped.
        /// Only direct members are checked, and nested containers are not searched.
        /// </summary>
        public static void DesmarcaColecaoRadioButton(Control.ControlCollection controlCollection)
        {
            RadioButton radioButton;

            for (int i = 0; i < controlCollection.Count; i++)
            {
                radioButton = controlCollection[i] as RadioButton;

                if (radioButton != null)
                    radioButton.Checked = false;
            }
        }
        #endregion

        #region DesabilitaEDesmarcaColecaoRadioButton
        /// <summary>
        /// Calls ObtemEstadosControlesEnabledEDisabilita on the collection first, and only then
        /// clears the Checked state of its radio buttons.
        /// </summary>
        public static void DesabilitaEDesmarcaColecaoRadioButton(Control.ControlCollection controlCollection)
        {
            ObtemEstadosControlesEnabledEDisabilita(controlCollection);
            DesmarcaColecaoRadioButton(controlCollection);
        }
        #endregion

        #region DesvioPadrao
        /// <summary>
        /// Population standard deviation: the squared distances from Media(vt) are averaged over N,
        /// not N - 1. For {2, 4, 4, 4, 5, 5, 7, 9} the mean is 5, the squares add up to 32, 32 / 8
        /// = 4 and the root is 2. The sum is kept in double and converted to float only at the end.
        /// </summary>
        public static float DesvioPadrao(float[] vt)
        {
            float media = Media(vt);
            double soma = 0, desvio;
            
            for (int i = 0; i < vt.Length; i++)
                soma += Math.Pow(vt[i] - media, 2);

            soma /= vt.Length;
            desvio = Math.Sqrt(soma);
            return Convert.ToSingle(desvio);
        }

        /// <summary>
        /// Double version of the same N-divisor formula, with no conversion of the result.
        /// </summary>
        public static double DesvioPadrao(double[] vt)
        {
            double media = Media(vt);
            double soma = 0, desvio;

            for (int i = 0; i < vt.Length; i++)
                soma += Math.Pow(vt[i] - media, 2);

            soma /= vt.Length;
            desvio = Math.Sqrt(soma);
            return desvio;
        }

        /// <summary>
        /// Same formula over a 2-D array. mt.Length counts every element, so a 3 × 4 array divides
        /// by 12.
        /// </summary>
        public static float DesvioPadrao(float[,] mt)
        {
            float media = Media(mt);
            double soma = 0, desvio;
            
            for (int i = 0; i < mt.GetLength(0); i++)
                for (int j = 0; j < mt.GetLength(1); j++)
                    soma += Math.Pow(mt[i,j] - media, 2);

            soma /= mt.Length;
            desvio = Math.Sqrt(soma);
            return Convert.ToSingle(desvio);
        }

        /// <summary>
        /// Flattens the 3-D array with Converte into a vector sized by the product of all three
        /// dimensions, then reuses the 1-D overload.
        /// </summary>
        public static float DesvioPadrao(float[,,] mt)
        {
            float[] vt = new float[mt.GetLength(0) * mt.GetLength(1) * mt.GetLength(2)];

            Converte(mt, vt);
            return DesvioPadrao(vt);
        }

        /// <summary>
        /// Each pixel's gray byte from Converte is one sample, divided over Height × Width pixels.
        /// Because the samples lie in 0..255, the deviation cannot exceed 127.5.
        /// </summary>
        public static float DesvioPadrao(Bitmap bmp)
        {
            double media = Media(bmp), cr;
            double soma = 0, desvio;
            Color cor;

            for (int i = 0; i < bmp.Height; i++)
            {
                for (int j = 0; j < bmp.Width; j++)
                {
                    cor = bmp.GetPixel(j, i);
                    cr = Converte(cor);
                    soma += Math.Pow(cr - media, 2);
                }
            }

            soma /= bmp.Height * bmp.Width;
            desvio = Math.Sqrt(soma);
            return Convert.ToSingle(desvio);
        }

        /// <summary>
        /// Local standard-deviation filter: each output pixel gets the deviation of the gray values
        /// in a window centred on it. The window edges are clamped to the image, so borders use
        /// smaller windows. With a 3 × 3 size, pixel (0, 0) uses a 2 × 2 window. An even size such
        /// as 4 gives a 5-wide window, because Width / 2 is added on both sides. The result is
        /// truncated to int and never exceeds 127, so FromArgb always gets a valid value.
        /// </summary>
        public static void DesvioPadrao(Size sizeViz, Bitmap bmpE, Bitmap bmpS)
        {
            int nctRetorno;
            int yi, yf, xi, xf, nct;
            Bitmap bmp;

            for (int y = 0; y < bmpS.Height; y++)
            {
                for (int x = 0; x < bmpS.Width; x++)
                {
                    yi = y - sizeViz.Height / 2;
                    if (yi < 0) yi = 0;
                    yf = y + sizeViz.Height / 2;
                    // The clamps use bmpS's size while pixels are read from bmpE at the same
                    // coordinates, so bmpE must be at least as large as bmpS.
                    if (yf > bmpS.Height - 1) yf = bmpS.Height - 1;

                    xi = x - sizeViz.Width / 2;
                    if (xi < 0) xi = 0;
                    xf = x + sizeViz.Width / 2;
                    if (xf > bmpS.Width - 1) xf = bmpS.Width - 1;

                    // A new bitmap per output pixel lets DesvioPadrao(Bitmap), and the Media call
                    // inside it, run on the window alone.
                    bmp = new Bitmap(xf - xi + 1, yf - yi + 1);

                    for (int k = yi; k <= yf; k++)
                    {
                        for (int j = xi; j <= xf; j++)
                        {
                            nct = Converte(bmpE.GetPixel(j, k));
                            bmp.SetPixel(j - xi, k - yi, Color.FromArgb(nct, nct, nct));
                        }
                    }

                    nctRetorno = (int)DesvioPadrao(bmp);
                    bmpS.SetPixel(x, y, Color.FromArgb(nctRetorno, nctRetorno, nctRetorno));
                }
            }
        }
        #endregion
        
        #region EqualizacaoHist
        /// <summary>
        /// Histogram equalisation through a table filled by ContaAcumCT. For each pixel, the first
        /// entry whose X, truncated to int, equals the gray level supplies Y. Y is scaled by 255
        /// and rounded by Convert.ToInt32, with ties to even, so Y = 0.5 gives 127.5 and then 128.
        /// Y must stay within [0, 1], or the value leaves 0..255 and FromArgb throws.
        /// </summary>
        public static void EqualizacaoHist(Bitmap bmpE, Bitmap bmpS)
        {
            vtptreal2D vtptrAcum = new vtptreal2D(256);
            int nct;

            ContaAcumCT(vtptrAcum, bmpE);

            // Declared outside the loops, so a gray level with no matching entry repeats the value
            // written for the previous pixel, or 0 for the very first pixel.
            int nctRetorno = 0;

            for (int y = 0; y < bmpS.Height; y++)
            {
                for (int x = 0; x < bmpS.Width; x++)
                {
                    nct = Converte(bmpE.GetPixel(x, y));

                    // A linear search through the whole table for every pixel.
                    for (int i = 0; i < vtptrAcum.VTPTR2D.Length; i++)
                    {
                        if (nct == (int)vtptrAcum.VTPTR2D[i].X)
                        {
                            nctRetorno = Convert.ToInt32(vtptrAcum.VTPTR2D[i].Y * 255);
                            break;
                        }
                    }
                    
                    bmpS.SetPixel(x, y, Color.FromArgb(nctRetorno, nctRetorno, nctRetorno));
                }
            }
        }

        /// <summary>
        /// Equalises every slice into fanS.Buf1D. With b3D, one table built by ContaAcumCT from the
        /// whole fanE serves all slices, so a level maps the same way in every slice. Otherwise
        /// each slice gets a table built from its own bitmap only. A voxel whose level matches no
        /// entry keeps whatever fanS already held.
        /// </summary>
        public static void EqualizacaoHist(bool b3D, CFantoma fanE, CFantoma fanS)
        {
            Bitmap bmp;
            int nct, index;
            vtptreal2D vtptrAcum;

            if (b3D)
            {
                vtptrAcum = new vtptreal2D(256);
                ContaAcumCT(vtptrAcum, fanE);

                // The loop bound is fanS.Fatias while slices are read from fanE, so fanE must have
                // at least that many slices.
                for (uint k = 0; k < fanS.Fatias; k++)
                {
                    bmp = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
                    Converte(k, fanE, bmp);

                    for (int i = 0; i < bmp.Height; i++)
                    {
                        for (int j = 0; j < bmp.Width; j++)
                        {
                            nct = Converte(bmp.GetPixel(j, i));

                            for (int l = 0; l < vtptrAcum.VTPTR2D.Length; l++)
                            {
                                if (nct == (int)vtptrAcum.VTPTR2D[l].X)
                                {
                                    // The buffer index comes from slice k, bitmap row i and bitmap
                                    // column j, the same order as the GetPixel coordinates read
                                    // above.
                                    index = (int)fanS.VoxelAtual((int)k, i, j);
                                    // Convert.ToByte rounds the scaled Y and throws
                                    // OverflowException outside 0..255, so Y must lie in [0, 1].
                                    fanS.Buf1D[index] = Convert.ToByte(vtptrAcum.VTPTR2D[l].Y * 255);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                for (uint k = 0; k < fanS.Fatias; k++)
                {
                    bmp = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
                    Converte(k, fanE, bmp);
                    vtptrAcum = new vtptreal2D(256);
                    ContaAcumCT(vtptrAcum, bmp);

                    for (int i = 0; i < bmp.Height; i++)
                    {
                        for (int j = 0; j < bmp.Width; j++)
                        {
                            nct = Converte(bmp.GetPixel(j, i));

                            for (int l = 0; l < vtptrAcum.VTPTR2D.Length; l++)
                            {
                                if (nct == (int)vtptrAcum.VTPTR2D[l].X)
                                {
                                    index = (int)fanS.VoxelAtual((int)k, i, j);
                                    fanS.Buf1D[index] = Convert.ToByte(vtptrAcum.VTPTR2D[l].Y * 255);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Equalises one slice with a table built from that slice alone, and shows progress in the
        /// form title: fatiaAtual 0 of 40 slices shows "1a." and 40. The caller drives the loop
        /// over slices.
        /// </summary>
        public static void EqualizacaoHist(Form forma, uint fatiaAtual, CFantoma fanE, CFantoma fanS)
        {
            forma.Text = string.Format("Equalizando a {0}a. de {1} fatias", (fatiaAtual + 1).ToString(), fanS.Fatias.ToString());

            Bitmap bmp = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
            Converte((int)fatiaAtual, fanE, bmp);
            vtptreal2D vtptrAcum = new vtptreal2D(256);
            ContaAcumCT(vtptrAcum, bmp);

            int index, nct;

            for (int i = 0; i < bmp.Height; i++)
            {
                for (int j = 0; j < bmp.Width; j++)
                {
                    nct = Converte(bmp.GetPixel(j, i));

                    for (int l = 0; l < vtptrAcum.VTPTR2D.Length; l++)
                    {
                        if (nct == (int)vtptrAcum.VTPTR2D[l].X)
                        {
                            index = (int)fanS.VoxelAtual((int)fatiaAtual, i, j);
                            fanS.Buf1D[index] = Convert.ToByte(vtptrAcum.VTPTR2D[l].Y * 255);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same per-slice work, but the table comes from the caller, so one table can be built once
        /// and reused for every slice without being rebuilt on each call.
        /// </summary>
        public static void EqualizacaoHist(Form forma, uint fatiaAtual, vtptreal2D vtptrAcum, CFantoma fanE, CFantoma fanS)
        {
            forma.Text = string.Format("Equalizando a {0}a. de {1} fatias", (fatiaAtual + 1).ToString(), fanS.Fatias.ToString());

            Bitmap bmp = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
            Converte((int)fatiaAtual, fanE, bmp);

            int index, nct;

            for (int i = 0; i < bmp.Height; i++)
            {
                for (int j = 0; j < bmp.Width; j++)
                {
                    nct = Converte(bmp.GetPixel(j, i));

                    for (int l = 0; l < vtptrAcum.VTPTR2D.Length; l++)
                    {
                        if (nct == (int)vtptrAcum.VTPTR2D[l].X)
                        {
                            index = (int)fanS.VoxelAtual((int)fatiaAtual, i, j);
                            fanS.Buf1D[index] = Convert.ToByte(vtptrAcum.VTPTR2D[l].Y * 255);
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region ErroRelativo
        /// <summary>
        /// FUNÇÃO: ERRORELATIVO - Calcular o erro relativo
        /// Sintaxe: 'float ERRORELATIVO(valTeste, valRef);'
        /// <para>Onde:
        /// 'valTeste': valor de teste
        /// 'valRef': valor de referência
        /// valTeste e valRef são do tipo float
        /// Retorna um float cujo valor é dado por |(valTeste-valRef)*100/valRef|
        /// </para>
        /// </summary>
        public static float ErroRelativo(float valTeste, float valRef)
        {
            // Testing 110 or 90 against 100 both give 10, because of the absolute value. A valRef
            // of zero makes the float division give infinity, or NaN when valTeste is also zero,
            // and no exception is thrown.
            return (float)(Math.Abs((valTeste - valRef) * 100 / valRef));
        }
        #endregion

        #region EspectroFourierCentro
        /// <summary>
        /// Centred Fourier amplitude spectrum computed by a direct 2-D DFT. Multiplying f(x, y) by
        /// (-1)^(x+y) moves the zero frequency from (0, 0) to (height/2, width/2). The magnitude,
        /// divided by the pixel count, is then stretched linearly to 0..255. Each output term sums
        /// over every pixel, so the cost grows with the square of the pixel count.
        /// </summary>
        public static void EspectroFourierCentro(Form forma, Bitmap bmpE, Bitmap bmpS)
        {
            int nct, width = bmpE.Width, height = bmpE.Height, tamanho = width * height;
            double[,] xFourier = new double[height, width], yFourier = new double[height, width];
            double[,] inte = new double[height, width], inteLog = new double[height, width];

            forma.Text = "Obtendo f(x,y)*(-1)(x+y)...";

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    nct = Converte(bmpE.GetPixel(x, y));
                    inte[y, x] = nct;

                    // A sign flip on odd x + y is the same as multiplying by (-1)^(x+y).
                    if ((x + y) % 2 != 0)
                        inte[y, x] = -nct;
                }
            }

            double d;
            double op = 2 * Math.PI;

            for (int u = 0; u < height; u++)
            {
                forma.Text = string.Format("Obtendo a {0}a linha da imagem do espectro...", (u + 1).ToString());

                // Only v from 0 through width/2 is computed. For real input |F(u, v)| = |F(-u,
                // -v)|, so each value is also copied to its mirror point, which covers every
                // column for odd and even widths. With height = width = 4, (1, 1) also fills (3,
                // 3), and (0, 0) maps onto itself.
                for (int v = 0; v <= width / 2; v++)
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            // Phase of e^(-i2π(vx/W + uy/H)): the cosine builds the real part and
                            // the minus sine the imaginary part. The += relies on the new double
                            // arrays starting at zero.
                            d = op * ((v * x) / Convert.ToDouble(width) + (u * y) / Convert.ToDouble(height));
                            xFourier[u, v] += inte[y, x] * Math.Cos(d);
                            yFourier[u, v] -= inte[y, x] * Math.Sin(d);
                        }
                    }

                    xFourier[u, v] /= tamanho;
                    yFourier[u, v] /= tamanho;
                    // inteLog holds the plain magnitude; no logarithm is taken here.
                    inteLog[u, v] = Math.Sqrt(Math.Pow(xFourier[u, v], 2) + Math.Pow(yFourier[u, v], 2));
                    inteLog[(height - u) % height, (width - v) % width] = inteLog[u, v];
                }
            }

            forma.Text = "Ajuste para o intervalo [055]...";

            // The X of the result is used as the minimum and Y as the maximum. The smallest
            // magnitude maps to 0 and the largest to 255; with min 0 and max 50, a magnitude of 25
            // gives 127.5, truncated to 127.
            PointF ptfMinMax = ptMinMax(inteLog);

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    nct = (int)(255 * (inteLog[y, x] - ptfMinMax.X) / (ptfMinMax.Y - ptfMinMax.X));
                    bmpS.SetPixel(x, y, Color.FromArgb(nct, nct, nct));
                }
            }
        }
        #endregion

        #region EstatisticaHist
        /// <summary>
        /// Local enhancement: compares each pixel's window against the whole image. The gray level
        /// is multiplied by E where the window mean is at most k0 times the global mean and the
        /// window deviation lies between k1 and k2 times the global deviation. Every other pixel is
        /// copied unchanged. ptr3dk carries k0, k1 and k2 in X, Y and Z.
        /// </summary>
        public static void EstatisticaHist(SizeF sizeViz, float E, ptreal3D ptr3dk, Bitmap bmpE, Bitmap bmpS)
        {
            float media = Media(bmpE), desvio = DesvioPadrao(bmpE);
            float k0 = ptr3dk.X, k1 = ptr3dk.Y, k2 = ptr3dk.Z;
            Bitmap bmp;
            int nct, nctRetorno, yi, yf, xi, xf;
            int mediaViz, desvioViz;

            for (int y = 0; y < bmpS.Height; y++)
            {
                for (int x = 0; x < bmpS.Width; x++)
                {
                    // sizeViz is float, so half the size can be fractional, and the int cast
                    // truncates toward zero. A height of 3 at y = 5 gives 3.5 → 3 and 6.5 → 6, a
                    // 4-row window. At y = 0, -1.5 truncates to -1 and is clamped to 0.
                    yi = (int)(y - sizeViz.Height / 2);
                    if (yi < 0) yi = 0;
                    yf = (int)(y + sizeViz.Height / 2);
                    if (yf > bmpS.Height - 1) yf = bmpS.Height - 1;

                    xi = (int)(x - sizeViz.Width / 2);
                    if (xi < 0) xi = 0;
                    xf = (int)(x + sizeViz.Width / 2);
                    if (xf > bmpS.Width - 1) xf = bmpS.Width - 1;

                    bmp = new Bitmap(xf - xi + 1, yf - yi + 1);

                    for (int k = yi; k <= yf; k++)
                    {
                        for (int j = xi; j <= xf; j++)
                        {
                            nct = Converte(bmpE.GetPixel(j, k));
                            bmp.SetPixel(j - xi, k - yi, Color.FromArgb(nct, nct, nct));
                        }
                    }

                    // The window statistics are truncated to int before the comparison, and so are
                    // the scaled thresholds.
                    mediaViz = (int)Media(bmp);
                    desvioViz = (int)DesvioPadrao(bmp);

                    nct = Converte(bmpE.GetPixel(x, y));
                    nctRetorno = nct;

                    // With a global mean of 100 and k0 = 0.4 the mean limit is 40. With a global
                    // deviation of 20, k1 = 0.02 and k2 = 0.4, the accepted band is 0..8.
                    if (mediaViz <= (int)(k0 * media) && desvioViz >= (int)(k1 * desvio) && desvioViz <= (int)(k2 * desvio))
                    {
                        // The product is clamped only from above: with E = 4, level 30 becomes 120
                        // and level 80 becomes 320, stored as 255. A negative E would give a
                        // negative value, which FromArgb rejects.
                        nctRetorno = (int)(E * nct);
                        if (nctRetorno > 255) nctRetorno = 255;
                    }

                    bmpS.SetPixel(x, y, Color.FromArgb(nctRetorno, nctRetorno, nctRetorno));
                }
            }
        }
        #endregion

        #region Evento
        /// <summary>
        /// Mouse-move helper: subtracts pt, where the bitmap is drawn, from the mouse position to
        /// get bitmap coordinates. It shows the gray level there and clears the label when the
        /// pointer is outside. With pt (10, 20) and the mouse at (15, 22), pixel (5, 2) is read.
        /// </summary>
        public static void Evento(Label label, MouseEventArgs e, Point pt, Bitmap bmp)
        {
            byte nct;
            int x = e.X - pt.X, y = e.Y - pt.Y;

            if (x >= 0 && x < bmp.Width && y >= 0 && y < bmp.Height)
            {
                nct = Converte(bmp.GetPixel(x, y));
                label.Text = string.Format("nct = {0}   (x, y) = ({1}, {2})", nct, x, y);
            }
            else
                label.Text = "";
        }

        /// <summary>
        /// When bTabelaDeCores is set, the value shown is the index of the first palette entry with
        /// the same R, G and B, with alpha ignored. If nothing matches, the last iteration falls
        /// back to Converte. An empty palette skips the loop and leaves nct at 0.
        /// </summary>
        public static void Evento(bool bTabelaDeCores, vtCores vtTabelaCoresSistema, Label label, MouseEventArgs e, Point pt, Bitmap bmp)
        {
            byte nct = 0;

            int x = e.X - pt.X, y = e.Y - pt.Y;

            if (x >= 0 && x < bmp.Width && y >= 0 && y < bmp.Height)
            {
                if (bTabelaDeCores)
                {
                    Color corPixel = bmp.GetPixel(x, y), cor;

                    for (int i = 0; i < vtTabelaCoresSistema.VTC.Length; i++)
                    {
                        cor = vtTabelaCoresSistema.VTC[i];

                        if (corPixel.R == cor.R && corPixel.G == cor.G && corPixel.B == cor.B)
                        {
                            nct = (byte)i;
                            break;
                        }
                        else if (i == vtTabelaCoresSistema.VTC.Length - 1)
                            nct = Converte(bmp.GetPixel(x, y));
                    }
                }
                else
                    nct = Converte(bmp.GetPixel(x, y));

                label.Text = string.Format("nct = {0}   (x, y) = ({1}, {2})", nct, x, y);
            }
            else
                label.Text = "";
        }

        /// <summary>
        /// Same as the first overload, except that outside the bitmap the label gets legendaVelha
        /// back instead of being cleared.
        /// </summary>
        public static void Evento(Label label, MouseEventArgs e, string legendaVelha, Point pt, Bitmap bmp)
        {
            byte nct;
            int x = e.X - pt.X, y = e.Y - pt.Y;

            if (x >= 0 && x < bmp.Width && y >= 0 && y < bmp.Height)
            {
                nct = Converte(bmp.GetPixel(x, y));
                label.Text = string.Format("nct = {0}   (x, y) = ({1}, {2})", nct, x, y);
            }
            else
                label.Text = legendaVelha;
        }

        /// <summary>
        /// Writes into the form title instead of a label. It also switches to a cross cursor over
        /// the bitmap and restores the default cursor, together with legendaVelha, outside it.
        /// </summary>
        public static void Evento(Form forma, MouseEventArgs e, string legendaVelha, Point pt, Bitmap bmp)
        {
            byte nct;
            int x = e.X - pt.X, y = e.Y - pt.Y;

            if (x >= 0 && x < bmp.Width && y >= 0 && y < bmp.Height)
            {
                forma.Cursor = Cursors.Cross;
                nct = Converte(bmp.GetPixel(x, y));
                forma.Text = string.Format("nct = {0}   (x, y) = ({1}, {2})", nct.ToString(), x.ToString(), y.ToString());
            }
            else
            {
                forma.Text = legendaVelha;
                forma.Cursor = Cursors.Default;
            }
        }
        #endregion
    } // termina classe CGerais
} // termina namespace QualaLor
