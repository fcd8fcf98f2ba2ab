/*
 * Static helpers that build merged data files, draw radiation-field diagrams and estimate cancer
 * case counts from organ doses. The two file builders scan a fixed two-level folder tree under an
 * input path. They append each matching file, behind a "Chave:" key line, to one output file in
 * the data folder, show progress in the caller's form caption, and then copy that output to the
 * project folder. The two CriarImagemCampoFonte overloads read layout codes from kit.strNomeVisual
 * and geometry from kit.vtrDadosEntrada, draw either two projection panels side by side or one
 * square axial panel, and shrink the result to fit kit.pictureBoxGrafico.
 * CalculaNCasosIncidenciaMortalidade picks age columns from built-in coefficient tables,
 * interpolates between the bracketing ages and weighs each organ dose by its coefficient, while
 * Obter and AdicionaExtNomesArquivos are small list utilities that keep no state between calls.
 */
namespace CLFormasSecundarias
{
    #region referências

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    using QualaLor;
    #endregion

    /// <summary>
    /// Classe com funções auxiliares usadas pelo sistema SOM-RAD
    /// </summary>
    public class CGeraisCALDose
    {
        /// <summary>
        /// Criar um novo arquivo de dados para tabelas (.TAB)
        /// </summary>
        /// <compatibilidade>
        /// Somente para Framework v4.0 ou superior
        /// </compatibilidade>
        /// <param name="forma">variável que representa a forma atual</param>
        /// <param name="strCaminhoPastaEntrada">caminho da pasta de entrada</param>
        /// <param name="strCaminhoProjetoSaida">caminho da pasta de projeto de saída</param>
        /// <param name="strCaminhoDadosSaida">caminho da pasta de dados de saída</param>
        /// <param name="strNomeArquivoSaidaTAB">nome do arquivo de saída</param>
        public static void CriarNovoArquivoDadosTAB(
            Form forma,
            String strCaminhoPastaEntrada, String strCaminhoProjetoSaida, String strCaminhoDadosSaida,
            String strNomeArquivoSaidaTAB)
        {
            // Merges every file with ".TAB" in its path, found two folder levels below
            // strCaminhoPastaEntrada, into one file in strCaminhoDadosSaida, then copies the
            // finished text to strCaminhoProjetoSaida under the same name. Paths are joined with a
            // backslash, so the folder arguments are expected without a trailing separator.
            // FileMode.Create truncates any earlier file of that name, so each call replaces,
            // rather than extends, the previous merge.
            String strArquivoSaida = String.Format(@"{0}\{1}", strCaminhoDadosSaida, strNomeArquivoSaidaTAB);

            FileStream fsSaida = new FileStream(strArquivoSaida, FileMode.Create, FileAccess.Write);
            StreamWriter streamWriter = new StreamWriter(fsSaida);

            // The header is a title line, three institution lines, a creation line built from
            // CGerais.DataAtualPortugues, and one blank line. It precedes the first key block.
            streamWriter.WriteLine("ARQUIVO DE DADOS PARA RADIODIAGNÓSTICO - TABELAS");
            streamWriter.WriteLine("Instituição Exemplo A");
            streamWriter.WriteLine("Instituição Exemplo B");
            streamWriter.WriteLine("Instituição Exemplo C");
            streamWriter.WriteLine("Criado em " + CGerais.DataAtualPortugues());
            streamWriter.WriteLine();

            FileStream fsBase;
            StreamReader streamReaderBase;
            String strChave;

            // Matching uses String.Contains on the full path, not an extension test. Any file
            // whose path holds ".TAB" anywhere, even only in a folder name, is taken. The test is
            // case-sensitive, so ".tab" files are not taken.
            String strExtensao = ".TAB";
            // The finally guarantees fsSaida is closed even if a directory scan or a read throws.
            // The copy to the project folder below runs only when the whole scan finished without
            // an exception.
            try
            {

            String[] strsLinhaCaminho;
            // Only files exactly two directory levels below the input folder are visited. Files
            // directly in the input folder, in its immediate subfolders, or deeper than two levels
            // are never read. The order of blocks in the output is the order in which
            // Directory.GetDirectories and Directory.GetFiles return their entries.
            String[] strsPastas1Level = Directory.GetDirectories(strCaminhoPastaEntrada);
            String[] strsPastas2Level;
            String[] strsListaArquivos;

            // contagem only feeds the progress caption and is pre-incremented, so the first
            // appended file is reported as 1.
            int contagem = 0;

            for (int i = 0; i < strsPastas1Level.Length; i++)
            {
                strsPastas2Level = Directory.GetDirectories(strsPastas1Level[i]);
                for (int j = 0; j < strsPastas2Level.Length; j++)
                {
                    strsListaArquivos = Directory.GetFiles(strsPastas2Level[j]);
                    for (int k = 0; k < strsListaArquivos.Length; k++)
                    {
                        if (strsListaArquivos[k].Contains(strExtensao))
                        {
                            // Splitting on both separators leaves the bare file name as the last
                            // piece, whichever separator the path uses.
                            strsLinhaCaminho = strsListaArquivos[k].Split('\\', '/');
                            // The key is the first 15 characters of the file name. A name shorter
                            // than 15 characters makes Substring throw
                            // ArgumentOutOfRangeException, which ends the whole merge after the
                            // finally blocks close the streams. Two files that share their first
                            // 15 characters produce identical key lines.
                            strChave = strsLinhaCaminho[strsLinhaCaminho.Length - 1].Substring(0, 15);

                            fsBase = new FileStream(
                                strsListaArquivos[k], FileMode.Open, FileAccess.Read);
                            try
                            {

                            // Each block is the key line, the whole source text unchanged, and one
                            // line break. A source that already ends with a newline therefore
                            // leaves a blank line before the next key.
                            streamWriter.WriteLine("Chave: " + strChave);
                            streamReaderBase = new StreamReader(fsBase);

                            streamWriter.Write(streamReaderBase.ReadToEnd());
                            streamWriter.WriteLine();
                            // Flushing after every file pushes the block to the output stream
                            // before the next source is opened.
                            streamWriter.Flush();

                            // Closing the reader also closes fsBase. The finally closes fsBase
                            // again without effect, and it covers the case where writing throws
                            // before the reader is closed.
                            streamReaderBase.Close();
                            }
                            finally
                            {
                                fsBase.Close();
                            }

                            // Example: after the third matching file the caption reads "3 arquivos
                            // .TAB adicionados...".
                            forma.Text = String.Format("{0} arquivos {1} adicionados...", ++contagem, strExtensao);
                        }
                    }
                }
            }

            // Closing the writer flushes it and closes fsSaida, and the finally then closes
            // fsSaida again with no effect. The file has to be closed at this point because it is
            // reopened for reading just after the try block.
            streamWriter.Flush();
            streamWriter.Close();
            }
            finally
            {
                fsSaida.Close();
            }

            // The merged file is read back whole into memory and written under the same name in
            // the project folder, so both folders end with the same text. Any file already there
            // is overwritten.
            fsBase = new FileStream(strArquivoSaida, FileMode.Open, FileAccess.Read);
            streamReaderBase = new StreamReader(fsBase);

            fsSaida = new FileStream(
                String.Format(@"{0}\{1}", strCaminhoProjetoSaida, strNomeArquivoSaidaTAB), FileMode.Create, FileAccess.Write);
            streamWriter = new StreamWriter(fsSaida);

            streamWriter.Write(streamReaderBase.ReadToEnd());
            streamWriter.Flush();

            streamReaderBase.Close();
            fsBase.Close();

            fsSaida.Close();
        }

        /// <summary>
        /// Criar um novo arquivo de dados para tabelas (.ESAK, .INAK ou .KAP)
        /// </summary>
        /// <compatibilidade>
        /// Somente para Framework v4.0 ou superior
        /// </compatibilidade>
        /// <param name="forma">variável que representa a forma atual</param>
        /// <param name="strCaminhoPastaEntrada">caminho da pasta de entrada</param>
        /// <param name="strCaminhoProjetoSaida">caminho da(s) pasta(s) de projeto de saída</param>
        /// <param name="strCaminhoDadosSaida">caminho(s) da(s) pasta(s) de dados de saída</param>
        /// <param name="strNomeArquivoSaida">nome do(s) arquivo(s) de saída</param>
        public static void CriarNovoArquivoDadosESAK_INAK_KAP(
            Form forma, 
            String strCaminhoPastaEntrada,
            String strCaminhoProjetoSaida, String strCaminhoDadosSaida, String strNomeArquivoSaida)
        {
            // Performs the same two-level merge as CriarNovoArquivoDadosTAB, but for files marked
            // ".ESAK", ".INAK" or ".KAP" and with a different block layout. The header has no
            // trailing blank line, each block starts with a blank line and the key line, and no
            // line break is added after the file text. The finished file in strCaminhoDadosSaida
            // is then copied to strCaminhoProjetoSaida under the same name.
            String strArquivoSaida = String.Format(@"{0}\{1}", strCaminhoDadosSaida, strNomeArquivoSaida);

            FileStream fsSaida = new FileStream(strArquivoSaida, FileMode.Create, FileAccess.Write);
            StreamWriter streamWriter = new StreamWriter(fsSaida);

            streamWriter.WriteLine("ARQUIVO DE DADOS PARA RADIODIAGNÓSTICO");
            streamWriter.WriteLine("Instituição Exemplo A");
            streamWriter.WriteLine("Instituição Exemplo B");
            streamWriter.WriteLine("Instituição Exemplo C");
            streamWriter.WriteLine("Criado em " + CGerais.DataAtualPortugues());

            FileStream fsBase;
            StreamReader streamReaderBase;
            String strChave;

            // The three markers are tested together, so files of all three kinds are interleaved
            // in one output in scan order rather than grouped by kind.
            String strExtensaoESAK = ".ESAK";
            String strExtensaoINAK = ".INAK";
            String strExtensaoKAP = ".KAP";

            String[] strsLinhaCaminho;
            // As in the .TAB merge, only files in the subfolders of the subfolders of
            // strCaminhoPastaEntrada are considered.
            String[] strsPastas1Level = Directory.GetDirectories(strCaminhoPastaEntrada);
            String[] strsPastas2Level;
            String[] strsListaArquivos;

            int contagem = 0;

            for (int i = 0; i < strsPastas1Level.Length; i++)
            {
                strsPastas2Level = Directory.GetDirectories(strsPastas1Level[i]);
                for (int j = 0; j < strsPastas2Level.Length; j++)
                {
                    strsListaArquivos = Directory.GetFiles(strsPastas2Level[j]);
                    for (int k = 0; k < strsListaArquivos.Length; k++)
                    {
                        // A file is taken if its path contains any of the three markers,
                        // case-sensitively and anywhere in the path. A file that matches more than
                        // one marker is still appended only once, because the test is a single
                        // condition.
                        if (strsListaArquivos[k].Contains(strExtensaoESAK) || strsListaArquivos[k].Contains(strExtensaoINAK)
                            || strsListaArquivos[k].Contains(strExtensaoKAP))
                        {
                            strsLinhaCaminho = strsListaArquivos[k].Split('\\', '/');
                            // The key is the file name up to its first ".DATA". For example, a
                            // file named "X1.DATA.ESAK" gives the key "X1". A matching file
                            // without ".DATA" in its name makes IndexOf return -1, so Substring
                            // throws ArgumentOutOfRangeException and the merge stops.
                            strChave = strsLinhaCaminho[strsLinhaCaminho.Length - 1].Substring(0, strsLinhaCaminho[strsLinhaCaminho.Length - 1].IndexOf(".DATA"));

                            // Writing the blank line before each key separates the header from the
                            // first block, and each block from the next, even when a source file
                            // has no trailing newline.
                            streamWriter.WriteLine();
                            streamWriter.WriteLine("Chave: " + strChave);

                            fsBase = new FileStream(
                                strsListaArquivos[k], FileMode.Open, FileAccess.Read);

                            streamReaderBase = new StreamReader(fsBase);

                            streamWriter.Write(streamReaderBase.ReadToEnd());
                            streamWriter.Flush();

                            streamReaderBase.Close();
                            fsBase.Close();

                            // Example: after the fifth matching file the caption reads "5 arquivos
                            // (.ESAK, .INAK ou .KAP) adicionados...".
                            forma.Text = String.Format("{0} arquivos (.ESAK, .INAK ou .KAP) adicionados...", ++contagem);
                        }
                    }
                }
            }

            streamWriter.Flush();
            // The writer must be closed, which also releases fsSaida, before the same path is
            // opened for reading below.
            streamWriter.Close();

            // The finished text is copied whole into the project folder, overwriting any file with
            // that name there.
            fsBase = new FileStream(strArquivoSaida, FileMode.Open, FileAccess.Read);
            streamReaderBase = new StreamReader(fsBase);

            fsSaida = new FileStream(
                String.Format(@"{0}\{1}", strCaminhoProjetoSaida, strNomeArquivoSaida), FileMode.Create, FileAccess.Write);
            streamWriter = new StreamWriter(fsSaida);

            streamWriter.Write(streamReaderBase.ReadToEnd());
            streamWriter.Flush();

            streamReaderBase.Close();
            fsBase.Close();

            fsSaida.Close();
        }

        /// <summary>
        /// Cria uma imagem com o campo de radiação em fantoma antropomórfico (criado pelo SOM-RAD)
        /// </summary>
        /// <compatibilidade>
        /// Somente para Framework v4.0 ou superior
        /// </compatibilidade>
        /// <param name="kit">kit de imagem criado pelo SOM-RAD</param>
        /// <param name="strInformacoesImpressas">informações impressas na parte de baixo (Objeto, vistas, etc.)</param>
        /// <returns>objeto do tipo imagem do .Net Framework</returns>
        public static Image CriarImagemCampoFonte(kitImagem kit, String strInformacoesImpressas)
        {
            // Builds the diagram for one view and stamps strInformacoesImpressas on it.
            // kit.strNomeVisual must have at least seven characters. Character 0 selects the image
            // group or slice, characters 1–2 the projection code, and character 3 the branch and
            // variant; character 6 is read only into the axial lookup key, and characters 4–5 are
            // not read. kit.vtrDadosEntrada supplies the geometry, and its last element is the
            // scale base. The image comes back already shrunk to kit.pictureBoxGrafico, or null
            // when character 3 is "0".
            Image imgResultado;

            String strSalto = kit.strNomeVisual.Substring(0, 1);
            String strProjecao = kit.strNomeVisual.Substring(1, 2);
            String strVinculo = kit.strNomeVisual.Substring(3, 1);
            String strIlustracao = kit.strNomeVisual.Substring(6, 1);

            // This value is parsed from character 3, the same character as strVinculo, and not
            // from strIlustracao. A non-digit there makes Convert.ToInt32 throw FormatException.
            // Values 0–4 take the two-panel projection branch; 5–9 take the axial branch.
            int intIlustracao = Convert.ToInt32(strVinculo);

            String strResultado = null;
            Graphics graph;
            // msAfastamento is the diameter, in pixels, of the dot that marks the beam end in
            // every panel.
            int msAfastamento = 5;

            // label do campo de radiação
            PointF ptLabelCampoN = new PointF(0, 0);

            // Holds the three vertices of the triangle drawn from the beam start to the edges of
            // the field. Each branch fills them with its own geometry.
            Point[] vtLabelCampoPixel = new Point[3];
            float fDistanciaDeslocamentoFocoFilmeDFID = 0;
            float fDistanciaDeslocamentoFocoPlanoMesaLido = 0;

            if(intIlustracao < 5)
            {
                #region vistas anteroposterior, posteroanterior, lateral direita e lateral esquerda

                // lógica de adaptação de imagens
                Bitmap bmpI1 = null, bmpI2 = null, bmpI3 = null, bmpI4 = null;
                // Character 0 selects a group of kit.listaBitmapImagens: "1" uses entries 0–3, "2"
                // entries 4–6, "3" entries 7–10, and any other character entries 11–13. The list
                // must be long enough for the chosen group, for example at least 14 entries for
                // the last group. The groups with three images get a fourth bitmap built as a new
                // Bitmap from their first one.
                if (strSalto.Equals("1"))
                {
                    bmpI1 = kit.listaBitmapImagens[0];
                    bmpI2 = kit.listaBitmapImagens[1];
                    bmpI3 = kit.listaBitmapImagens[2];
                    bmpI4 = kit.listaBitmapImagens[3];
                }
                else if (strSalto.Equals("2"))
                {
                    bmpI1 = kit.listaBitmapImagens[4];
                    bmpI2 = kit.listaBitmapImagens[5];
                    bmpI3 = kit.listaBitmapImagens[6];
                    bmpI4 = new Bitmap(bmpI1);
                }
                else if (strSalto.Equals("3"))
                {
                    bmpI1 = kit.listaBitmapImagens[7];
                    bmpI2 = kit.listaBitmapImagens[8];
                    bmpI3 = kit.listaBitmapImagens[9];
                    bmpI4 = kit.listaBitmapImagens[10];
                }
                else
                {
                    bmpI1 = kit.listaBitmapImagens[11];
                    bmpI2 = kit.listaBitmapImagens[12];
                    bmpI3 = kit.listaBitmapImagens[13];
                    bmpI4 = new Bitmap(bmpI1);
                }
                Bitmap bmpA = null, bmpB = null;
                // Variant 1 pairs images 1 and 3, variant 2 pairs images 2 and 3, and variants 3,
                // 4 and 0 pair images 3 and 4. bmpA goes into the left panel under the field
                // rectangle; bmpB goes into the right panel behind the beam triangle.
                switch (intIlustracao)
                {
                    case 1:
                        bmpA = bmpI1; bmpB = bmpI3;
                        break;
                    case 2:
                        bmpA = bmpI2; bmpB = bmpI3;
                        break;
                    case 3:
                        bmpA = bmpI3; bmpB = bmpI4;
                        break;
                    default:
                        bmpA = bmpI3; bmpB = bmpI4;
                        break;
                }
                // fim da lógica

                // cálculos auxiliares
                float escala = kit.vtrDadosEntrada[kit.vtrDadosEntrada.Length - 1] * 3;
                // escala is three times the last entry of kit.vtrDadosEntrada, and this branch
                // divides lengths by it to get pixels. Entries 6 and 7 are the field width and
                // height, which also appear in the caption. Example: a last entry of 0.1 gives
                // escala 0.3, so a width of 9 becomes (int)(9 / 0.3 + 0.5) = 30 pixels.
                SizeF szA = new SizeF(kit.vtrDadosEntrada[6], kit.vtrDadosEntrada[7]);
                // The caption is in Portuguese when kit.bLinguaPortuguesa is true and in English
                // otherwise. The values are printed with the default float formatting of the
                // current culture.
                if (!kit.bLinguaPortuguesa)
                    strResultado = String.Format("Width = {0} cm\nHeight = {1} cm",
                        szA.Width, szA.Height);
                else
                    strResultado = String.Format("Largura = {0} cm\nAltura = {1} cm",
                        szA.Width, szA.Height);

                // The horizontal offset of the field centre comes from entry 0 for variants 1–2
                // and from entry 1 for variants 3–4. For variant 0 it stays 0, and that case
                // returns null further down. The vertical offset is always entry 2.
                if (strVinculo.Equals("1") || strVinculo.Equals("2"))
                    fDistanciaDeslocamentoFocoFilmeDFID = kit.vtrDadosEntrada[0];
                else if (strVinculo.Equals("3") || strVinculo.Equals("4"))
                    fDistanciaDeslocamentoFocoFilmeDFID = kit.vtrDadosEntrada[1];

                fDistanciaDeslocamentoFocoPlanoMesaLido = kit.vtrDadosEntrada[2];					// correto

                // Panel margins in pixels are 50 on the left, 50 on the right, 50 at the top and
                // 30 at the bottom. Projection code "05" gets a 55-pixel top margin instead.
                int iDestaqueIlustracaoCampoN = 50, iDestaqueIlustracaoFontanaR = 50, intMarginY = 50, intMarginYInferior = 30;
                if (strProjecao.Equals("05"))
                    intMarginY = 55;

                // The left panel is as wide as the wider of bmpA and bmpB plus both side margins,
                // and as tall as bmpA plus the top and bottom margins. bmpA's top-left corner sits
                // at (50, top margin), and that corner is the origin for the field offsets.
                Image imgDirA = new Bitmap(Math.Max(bmpA.Width, bmpB.Width) + iDestaqueIlustracaoCampoN + iDestaqueIlustracaoFontanaR, bmpA.Height + intMarginY + intMarginYInferior);
                Point ptCentroRelativoA = new Point(iDestaqueIlustracaoCampoN, intMarginY);
                // The field centre is the image corner shifted by each offset divided by escala,
                // truncated rather than rounded. Example with escala 0.3: offsets 6 and 3 give (50
                // + 20, 50 + 10) = (70, 60).
                Point ptCentroCampoPixel = new Point(
                    (int)(ptCentroRelativoA.X + fDistanciaDeslocamentoFocoFilmeDFID / escala),
                    (int)(ptCentroRelativoA.Y + fDistanciaDeslocamentoFocoPlanoMesaLido / escala));
                // The field size in pixels is rounded to the nearest integer. The rectangle is
                // placed with integer halves, so an odd size puts the extra pixel on the right or
                // bottom side of the centre; a 31-pixel width spans centre − 15 to centre + 16.
                Size szQuadradoCampoPixel = new Size(
                    (int)(szA.Width / escala + 0.5), (int)(szA.Height / escala + 0.5));
                Rectangle rectCampoPixel = new Rectangle(new Point(
                    ptCentroCampoPixel.X - szQuadradoCampoPixel.Width / 2,
                    ptCentroCampoPixel.Y - szQuadradoCampoPixel.Height / 2), szQuadradoCampoPixel);

                // desenhar a vista projeção à direita
                Graphics grDirA = Graphics.FromImage(imgDirA);
                // Brush 5 paints the whole panel first, so the images and marks are drawn over a
                // uniform background instead of the blank new bitmap.
                grDirA.FillRectangle(kit.vtPinceis[5], new Rectangle(new Point(0, 0), imgDirA.Size));
                grDirA.DrawImage(bmpA, ptCentroRelativoA);
                grDirA.DrawRectangle(kit.vtCanetas[8], rectCampoPixel);
                // The centre dot is filled with brush 6 and outlined with pen 4. msAfastamento / 2
                // is integer 2, so the 5-pixel circle spans centre − 2 to centre + 3.
                grDirA.FillEllipse(kit.vtPinceis[6], ptCentroCampoPixel.X - msAfastamento / 2,
                    ptCentroCampoPixel.Y - msAfastamento / 2, msAfastamento, msAfastamento);
                grDirA.DrawEllipse(kit.vtCanetas[4], ptCentroCampoPixel.X - msAfastamento / 2,
                    ptCentroCampoPixel.Y - msAfastamento / 2, msAfastamento, msAfastamento);
                // Variant 2 mirrors the finished left panel horizontally. The caption is drawn
                // after the flip, so its text reads normally at the top-left corner.
                if (intIlustracao == 2)
                    imgDirA.RotateFlip(RotateFlipType.RotateNoneFlipX);

                // The caption font is created and disposed here. kit.fonteBase is used only to
                // measure strInformacoesImpressas.
                using (Font fonteTexto = new Font("Times New Roman", 12))
                    grDirA.DrawString(strResultado, fonteTexto, kit.vtPinceis[6], new PointF(0, 0));

                // Entry 8 is the beam length. iDFMLidoF is that length in pixels, rounded, and it
                // is also the width of the right panel before margins.
                float fDistanciaFocoMesaLidoF = kit.vtrDadosEntrada[8];
                int iDFMLidoF = (int)(fDistanciaFocoMesaLidoF / escala + 0.5);
                float fTamanhoEscalaLidoP = (float)(bmpB.Width * escala);
                float fTamanhoSugeridoLidoP;
                // fTamanhoSugeridoLidoP sets how far bmpB is shifted from the beam end. Variants 1
                // and 3 add the absolute value of entry 1 or entry 0 to the scaled width of bmpB
                // and subtract the beam length. Variants 2 and 4 take that entry with its sign and
                // subtract the beam length. Example with escala 0.3, variant 2, entry 1 = 30 and
                // entry 8 = 24: 30 − 24 = 6, which becomes (int)(6 / 0.3 + 0.5) = 20 pixels.
                if (strVinculo.Equals("1"))
                    fTamanhoSugeridoLidoP = Math.Abs(kit.vtrDadosEntrada[1]) + fTamanhoEscalaLidoP - fDistanciaFocoMesaLidoF;
                else if (strVinculo.Equals("2"))
                    fTamanhoSugeridoLidoP = kit.vtrDadosEntrada[1] - fDistanciaFocoMesaLidoF;
                else if (strVinculo.Equals("3"))
                    fTamanhoSugeridoLidoP = Math.Abs(kit.vtrDadosEntrada[0]) + fTamanhoEscalaLidoP - fDistanciaFocoMesaLidoF;
                else if (strVinculo.Equals("4"))
                    fTamanhoSugeridoLidoP = kit.vtrDadosEntrada[0] - fDistanciaFocoMesaLidoF;
                else
                    fTamanhoSugeridoLidoP = 0;

                int iTamanhoSugeridoLidoP = (int)(fTamanhoSugeridoLidoP / escala + 0.5);
                // The right panel is iDFMLidoF plus 100 pixels wide, and as tall as bmpB plus the
                // vertical margins.
                Image imgDirC = new Bitmap(iDFMLidoF + iDestaqueIlustracaoCampoN + iDestaqueIlustracaoFontanaR, bmpB.Height + intMarginY + intMarginYInferior);
                Point ptCentroRelativoC = new Point(0, 0);
                Point ptCentroPlanoMesaLidoCampoPixel = new Point();
                Point ptFocoBucky;
                // Variants 1 and 3 put the beam start at the left margin, lowered by the vertical
                // offset, with the beam end iDFMLidoF pixels to its right; bmpB's right edge then
                // lies iTamanhoSugeridoLidoP pixels past the beam end. Variants 2 and 4 swap the
                // two ends, and bmpB's left edge lies iTamanhoSugeridoLidoP pixels left of the
                // beam end. In every case bmpB's top aligns with the top margin.
                if (strVinculo.Equals("1") || strVinculo.Equals("3"))
                {
                    ptCentroRelativoC = new Point(
                        ptCentroRelativoA.X, (int)(ptCentroRelativoA.Y + fDistanciaDeslocamentoFocoPlanoMesaLido / escala));
                    ptCentroPlanoMesaLidoCampoPixel = new Point(
                        ptCentroRelativoC.X + iDFMLidoF, ptCentroRelativoC.Y);
                    ptFocoBucky = new Point(
                        ptCentroPlanoMesaLidoCampoPixel.X - bmpB.Width + iTamanhoSugeridoLidoP, ptCentroRelativoA.Y);
                }
                else if (strVinculo.Equals("2") || strVinculo.Equals("4"))
                {
                    ptCentroPlanoMesaLidoCampoPixel = new Point(
                        ptCentroRelativoA.X, (int)(ptCentroRelativoA.Y + fDistanciaDeslocamentoFocoPlanoMesaLido / escala));
                    ptCentroRelativoC = new Point(
                        ptCentroPlanoMesaLidoCampoPixel.X + iDFMLidoF, ptCentroPlanoMesaLidoCampoPixel.Y);
                    ptFocoBucky = new Point(
                        ptCentroPlanoMesaLidoCampoPixel.X - iTamanhoSugeridoLidoP, ptCentroRelativoA.Y);
                }
                else
                    return null;

                // The triangle joins the beam start to the top and bottom of the field at the beam
                // end. Its base therefore has the field height in pixels, split in integer halves
                // like the left-panel rectangle.
                vtLabelCampoPixel[0] = ptCentroRelativoC;
                vtLabelCampoPixel[1] = new Point(
                    ptCentroPlanoMesaLidoCampoPixel.X, ptCentroPlanoMesaLidoCampoPixel.Y - szQuadradoCampoPixel.Height / 2);
                vtLabelCampoPixel[2] = new Point(
                    ptCentroPlanoMesaLidoCampoPixel.X, vtLabelCampoPixel[1].Y + szQuadradoCampoPixel.Height);

                Graphics grDirC = Graphics.FromImage(imgDirC);
                grDirC.FillRectangle(kit.vtPinceis[5], new Rectangle(new Point(0, 0), imgDirC.Size));
                // Drawing order sets what stays visible: the background first, then bmpB, then the
                // triangle, the beam line and the end dot on top of the image.
                grDirC.DrawImage(bmpB, ptFocoBucky);
                grDirC.DrawPolygon(kit.vtCanetas[5], vtLabelCampoPixel);
                grDirC.DrawLine(kit.vtCanetas[3], ptCentroRelativoC, ptCentroPlanoMesaLidoCampoPixel);		// linha do feixe de raios X
                grDirC.FillEllipse(kit.vtPinceis[6], ptCentroPlanoMesaLidoCampoPixel.X - msAfastamento / 2,
                    ptCentroPlanoMesaLidoCampoPixel.Y - msAfastamento / 2, msAfastamento, msAfastamento);
                grDirC.DrawEllipse(kit.vtCanetas[4], ptCentroPlanoMesaLidoCampoPixel.X - msAfastamento / 2,
                    ptCentroPlanoMesaLidoCampoPixel.Y - msAfastamento / 2, msAfastamento, msAfastamento);

                // final

                imgResultado = new Bitmap(imgDirA.Width + imgDirC.Width, Math.Max(imgDirA.Height, imgDirC.Height));
                graph = Graphics.FromImage(imgResultado);
                // The label is measured so the combined image can be widened when the two panels
                // are narrower than the text. The wider image is label width plus twice
                // iTamanhoSugeridoLidoP, and the height stays the larger panel height.
                SizeF szLabel = graph.MeasureString(strInformacoesImpressas, kit.fonteBase);
                if (imgResultado.Width < (int)szLabel.Width)
                {
                    graph.Dispose();
                    imgResultado.Dispose();
                    imgResultado = new Bitmap((int)(szLabel.Width + 2 * iTamanhoSugeridoLidoP),
                        Math.Max(imgDirA.Height, imgDirC.Height));
                    graph = Graphics.FromImage(imgResultado);
                }
                // The label's top sits one and a half label heights above the bottom edge, which
                // leaves half a label height of space under the text.
                ptLabelCampoN = new PointF(0, (float)(imgResultado.Height - 3 * szLabel.Height / 2));
                graph.DrawImage(imgDirA, new Point(0, 0));
                graph.DrawImage(imgDirC, new Point(imgDirA.Width, 0));
                // The panel graphics and bitmaps are released only after both panels have been
                // drawn into imgResultado. graph stays open for the label drawn after the branch.
                grDirA.Dispose();
                grDirC.Dispose();
                imgDirA.Dispose();
                imgDirC.Dispose();
                #endregion
            }
            else
            {
                #region vistas axiais
                // The lookup key is the integer parsed from characters 0, 1–2 and 6 joined
                // together; for example "1", "05" and "3" give 1053. The first entry of
                // kit.listaPointChavesKFatiasTransversais whose X equals the key supplies its Y as
                // the index passed to CGerais.Converte. With no match the index stays 0.
                int intArquivoBitmap = Convert.ToInt32(strSalto + strProjecao + strIlustracao);
                int intIndiceParaCurvaDeRendimento = 0;

                for (int vti = 0; vti < kit.listaPointChavesKFatiasTransversais.Count; vti++)
                    if (intArquivoBitmap == kit.listaPointChavesKFatiasTransversais[vti].X)
                    {
                        intIndiceParaCurvaDeRendimento = kit.listaPointChavesKFatiasTransversais[vti].Y;
                        break;
                    }
                CFantoma cf = null;
                // The slice is chosen by position: character "1" selects entry 0, "2" selects
                // entry 1, and so on. If no position matches, cf stays null and reading cf.Colunas
                // below throws NullReferenceException.
                for (int vti = 0; vti < kit.listaCFantomaFatiasTransversais.Count; vti++)
                    if (strSalto.Equals((vti+1).ToString()))
                    {
                        cf = kit.listaCFantomaFatiasTransversais[vti];
                        break;
                    }
                // The bitmap is cf.Colunas pixels wide and cf.Linhas high. CGerais.Converte
                // receives it together with the system colour table and the index found above, and
                // the result is drawn at its natural size.
                Bitmap bmpFonte = new Bitmap((int)cf.Colunas, (int)cf.Linhas);
                CGerais.Converte(
                    true, CGerais.TabelaCoresSistema(), intIndiceParaCurvaDeRendimento,
                    cf, bmpFonte);

                // cos(π/4) ≈ 0.7071 projects a length along a 45° line onto each axis: moving
                // Terco pixels on both x and y covers Terco·√2 along the diagonal, which is about
                // entry 8 / fEscala. Example with fEscala 0.2 and entry 8 = 20: Terco = (int)(20 ·
                // 0.7071 / 0.2 + 0.5) = 71, and 71 · √2 ≈ 100 = 20 / 0.2.
                float fAnguloIsocentrico = (float)Math.Cos(Math.PI / 4);
                // fEscala here is twice the last entry, whereas the projection branch uses three
                // times it.
                float fEscala = kit.vtrDadosEntrada[kit.vtrDadosEntrada.Length - 1] * 2;
                int msDistanciaFocoMesa_Terco = (int)((kit.vtrDadosEntrada[8] * fAnguloIsocentrico / fEscala) + 0.5);
                // SupTer is the same projection applied to half the field width (entry 6). The
                // triangle base runs from focus − SupTer to focus + SupTer on both axes, so it is
                // about entry 6 / fEscala long. Example: entry 6 = 10 with fEscala 0.2 gives
                // (int)(10 · 0.7071 / 0.4 + 0.5) = 18, and a base of 2 · 18 · √2 ≈ 51 ≈ 10 / 0.2.
                int msDistanciaFocoMesa_SupTer = (int)((kit.vtrDadosEntrada[6] * fAnguloIsocentrico / (2 * fEscala)) + 0.5);
                // The outer margin is 1.15 times SupTer, truncated; with SupTer 18 it is (int)20.7
                // = 20.
                int msDistanciaMesa_LidoMesa = (int)(1.15 * msDistanciaFocoMesa_SupTer);
                Point ptCentroPlanoMesa = new Point(0, 0);
                Point ptFocoPlanoMesa = new Point(0, 0);

                // In this branch the two offsets come from entries 0 and 1. Only their absolute
                // values, rounded to pixels, are used, as distances that separate the slice from
                // the beam start.
                fDistanciaDeslocamentoFocoFilmeDFID = kit.vtrDadosEntrada[0];
                fDistanciaDeslocamentoFocoPlanoMesaLido = kit.vtrDadosEntrada[1];

                int msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML = 
                    (int)(Math.Abs(fDistanciaDeslocamentoFocoFilmeDFID / fEscala) + 0.5);
                int msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL = 
                    (int)(Math.Abs(fDistanciaDeslocamentoFocoPlanoMesaLido / fEscala) + 0.5);
                int intMargemLateral = 0;
                // Characters 5–8 select one of four diagonal directions. In each case the beam
                // runs at 45° from vtLabelCampoPixel[0] to ptFocoPlanoMesa, Terco pixels along
                // each axis, and the triangle base is perpendicular to it and centred on
                // ptFocoPlanoMesa. In variant 5 the beam heads down and to the left from the top
                // margin. The slice sits at the left margin, lowered by the vertical offset
                // distance.
                if(strVinculo.Equals("5"))
                {
                    // onde a figura será projetada
                    intMargemLateral = Math.Max(
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML,
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL + bmpFonte.Height);
                    // onde o plano da mesa será projetado
                    ptCentroPlanoMesa = new Point(
                        msDistanciaMesa_LidoMesa, msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);

                    // parte do label do campo de radiação
                    vtLabelCampoPixel[0] = new Point(
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML, msDistanciaMesa_LidoMesa);
                    ptFocoPlanoMesa = new Point(
                        vtLabelCampoPixel[0].X - msDistanciaFocoMesa_Terco, vtLabelCampoPixel[0].Y + msDistanciaFocoMesa_Terco);
                    vtLabelCampoPixel[1] = new Point(
                        ptFocoPlanoMesa.X - msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y - msDistanciaFocoMesa_SupTer);
                    vtLabelCampoPixel[2] = new Point(
                        ptFocoPlanoMesa.X + msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y + msDistanciaFocoMesa_SupTer);
                }
                else if(strVinculo.Equals("6"))
                {
                    // In variant 6 the beam heads down and to the right from the top-left margin
                    // corner. The slice is shifted right and down by both offset distances, and
                    // both candidate extents include a slice dimension.
                    intMargemLateral = Math.Max(
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML + bmpFonte.Width,
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL + bmpFonte.Height);
                    ptCentroPlanoMesa = new Point(
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML,
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);

                    vtLabelCampoPixel[0] = new Point(
                        msDistanciaMesa_LidoMesa, msDistanciaMesa_LidoMesa);
                    ptFocoPlanoMesa = new Point(
                        vtLabelCampoPixel[0].X + msDistanciaFocoMesa_Terco, vtLabelCampoPixel[0].Y + msDistanciaFocoMesa_Terco);
                    vtLabelCampoPixel[1] = new Point(
                        ptFocoPlanoMesa.X - msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y + msDistanciaFocoMesa_SupTer);
                    vtLabelCampoPixel[2] = new Point(
                        ptFocoPlanoMesa.X + msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y - msDistanciaFocoMesa_SupTer);
                }
                else if(strVinculo.Equals("7"))
                {
                    // In variant 7 the slice sits at the top-left margin corner. The beam starts
                    // below and to the right of it, offset by both distances, and heads up and to
                    // the left; neither candidate extent adds a slice dimension.
                    intMargemLateral = Math.Max(
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML,
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);
                    ptCentroPlanoMesa = new Point(
                        msDistanciaMesa_LidoMesa, msDistanciaMesa_LidoMesa);

                    vtLabelCampoPixel[0] = new Point(
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML, 
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);
                    ptFocoPlanoMesa = new Point(
                        vtLabelCampoPixel[0].X - msDistanciaFocoMesa_Terco, vtLabelCampoPixel[0].Y - msDistanciaFocoMesa_Terco);
                    vtLabelCampoPixel[1] = new Point(
                        ptFocoPlanoMesa.X + msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y - msDistanciaFocoMesa_SupTer);
                    vtLabelCampoPixel[2] = new Point(
                        ptFocoPlanoMesa.X - msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y + msDistanciaFocoMesa_SupTer);
                }
                else if(strVinculo.Equals("8"))
                {
                    // In variant 8 the slice is shifted right by the horizontal distance. The beam
                    // starts at the left margin, lowered by the vertical distance, and heads up
                    // and to the right.
                    intMargemLateral = Math.Max(
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML + bmpFonte.Width,
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);
                    ptCentroPlanoMesa = new Point(
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML,
                        msDistanciaMesa_LidoMesa);

                    vtLabelCampoPixel[0] = new Point(
                        msDistanciaMesa_LidoMesa, msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);
                    ptFocoPlanoMesa = new Point(
                        vtLabelCampoPixel[0].X + msDistanciaFocoMesa_Terco, vtLabelCampoPixel[0].Y - msDistanciaFocoMesa_Terco);
                    vtLabelCampoPixel[1] = new Point(
                        ptFocoPlanoMesa.X - msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y - msDistanciaFocoMesa_SupTer);
                    vtLabelCampoPixel[2] = new Point(
                        ptFocoPlanoMesa.X + msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y + msDistanciaFocoMesa_SupTer);
                }

                // The result is a square of side intMargemLateral. When character 3 is "9", no
                // variant matches, the side stays 0, and new Bitmap(0, 0) throws
                // ArgumentException.
                imgResultado = new Bitmap(intMargemLateral, intMargemLateral);
                graph = Graphics.FromImage(imgResultado);
                graph.FillRectangle(
                    kit.vtPinceis[5], 
                    new Rectangle(
                        new Point(0, 0), imgResultado.Size));
                graph.DrawImage(
                    bmpFonte, ptCentroPlanoMesa);
                // Pen 7 frames the slice bitmap. Pen 5, pen 3, brush 6 and pen 4 draw the
                // triangle, the beam line and the focus dot, with the same pens and brushes the
                // projection branch uses for those roles.
                graph.DrawRectangle(kit.vtCanetas[7], new Rectangle(ptCentroPlanoMesa, bmpFonte.Size));
                graph.DrawPolygon(kit.vtCanetas[5], vtLabelCampoPixel);
                graph.DrawLine(
                    kit.vtCanetas[3], vtLabelCampoPixel[0], ptFocoPlanoMesa);
                graph.FillEllipse(kit.vtPinceis[6],
                    new Rectangle(
                        new Point(ptFocoPlanoMesa.X - msAfastamento / 2, ptFocoPlanoMesa.Y - msAfastamento / 2),
                        new Size(msAfastamento, msAfastamento)));
                graph.DrawEllipse(kit.vtCanetas[4],
                    new Rectangle(
                        new Point(ptFocoPlanoMesa.X - msAfastamento / 2, ptFocoPlanoMesa.Y - msAfastamento / 2), 
                        new Size(msAfastamento, msAfastamento)));

                // The caption is centred horizontally along the bottom, with its measured box
                // touching the bottom edge.
                SizeF szLabel = graph.MeasureString(strResultado, kit.fonteBase);
                PointF ptLabelBaseCampoN = new PointF(
                    (imgResultado.Width - szLabel.Width) / 2,
                    (imgResultado.Height - szLabel.Height));
                graph.DrawString(
                    strResultado, new Font("Times New Roman", 12), kit.vtPinceis[6], ptLabelBaseCampoN);
                #endregion
            }
            // In the axial branch ptLabelCampoN keeps its initial (0, 0), so the printed
            // information goes to the top-left corner. In the projection branch it is the bottom
            // position computed above.
            graph.DrawString(
                strInformacoesImpressas, new Font("Times New Roman", 12), kit.vtPinceis[6], ptLabelCampoN);

            #region ajeitar resultado para tamanho disponível na tela
            double dbPorcentagem;
            double dbAuxPorcentagemA, dbAuxPorcentagem;

            dbPorcentagem = 1;
            // The image is only shrunk, never enlarged. If kit.pictureBoxGrafico is null, or
            // already large enough on both axes, the factor stays 1; otherwise the smaller of the
            // two ratios keeps the aspect. Example: an 800×400 image in a 400×300 box gives ratios
            // 0.5 and 0.75, so the factor is 0.5 and the result is 400×200.
            if (kit.pictureBoxGrafico != null &&
                (kit.pictureBoxGrafico.Width < imgResultado.Width || kit.pictureBoxGrafico.Height < imgResultado.Height))
            {
                dbAuxPorcentagemA = 1.0 * kit.pictureBoxGrafico.Height / imgResultado.Height;
                dbAuxPorcentagem = 1.0 * kit.pictureBoxGrafico.Width / imgResultado.Width;

                dbPorcentagem = Math.Min(dbAuxPorcentagem, dbAuxPorcentagemA);
            }

            Size szImagemReduzida = new Size(
                (int)(imgResultado.Width * dbPorcentagem),
                (int)(imgResultado.Height * dbPorcentagem));
            // new Bitmap(Image, Size) returns a resampled copy, so the caller always receives a
            // separate image object, even when the factor is 1.
            Image imgResultadoReduzida = new Bitmap(imgResultado, szImagemReduzida);
            #endregion
            return imgResultadoReduzida;
        }

        /// <summary>
        /// Cria uma imagem com o campo de radiação em fantoma antropomórfico (criado pelo SOM-RAD)
        /// </summary>
        /// <compatibilidade>
        /// Somente para Framework v4.0 ou superior
        /// </compatibilidade>
        /// <param name="kit">kit de imagem criado pelo SOM-RAD</param>
        /// <returns>objeto do tipo imagem do .Net Framework</returns>
        public static Image CriarImagemCampoFonte(kitImagem kit)
        {
            // Draws the same two kinds of diagram as the overload that takes
            // strInformacoesImpressas, but prints no extra information text. In the projection
            // branch it uses a 30-pixel right margin, draws the caption with kit.fonteBase, and
            // never widens the combined image; in the axial branch it draws the caption with
            // kit.fonteBase. The same kit.strNomeVisual and kit.vtrDadosEntrada layout applies,
            // including the null result when character 3 is "0".
            Image imgResultado;

            String strSalto = kit.strNomeVisual.Substring(0, 1);
            String strProjecao = kit.strNomeVisual.Substring(1, 2);
            String strVinculo = kit.strNomeVisual.Substring(3, 1);
            String strIlustracao = kit.strNomeVisual.Substring(6, 1);

            // As in the labelled overload, this value is parsed from character 3. Values 0–4
            // select the projection panels, higher digits the axial panel, and a non-digit makes
            // the parse throw.
            int intIlustracao = Convert.ToInt32(strVinculo);

            String strResultado = null;
            Graphics graph;
            int msAfastamento = 5;

            // label do campo de radiação
            Point[] vtLabelCampoPixel = new Point[3];
            float fDistanciaDeslocamentoFocoFilmeDFID = 0;
            float fDistanciaDeslocamentoFocoPlanoMesaLido = 0;

            if (intIlustracao < 5)
            {
                #region vistas anteroposterior, posteroanterior, lateral direita e lateral esquerda

                // lógica de adaptação de imagens
                Bitmap bmpI1 = null, bmpI2 = null, bmpI3 = null, bmpI4 = null;
                // The image groups selected by character 0 are the same index ranges of
                // kit.listaBitmapImagens as in the labelled overload.
                if (strSalto.Equals("1"))
                {
                    bmpI1 = kit.listaBitmapImagens[0];
                    bmpI2 = kit.listaBitmapImagens[1];
                    bmpI3 = kit.listaBitmapImagens[2];
                    bmpI4 = kit.listaBitmapImagens[3];
                }
                else if (strSalto.Equals("2"))
                {
                    bmpI1 = kit.listaBitmapImagens[4];
                    bmpI2 = kit.listaBitmapImagens[5];
                    bmpI3 = kit.listaBitmapImagens[6];
                    bmpI4 = new Bitmap(bmpI1);
                }
                else if (strSalto.Equals("3"))
                {
                    bmpI1 = kit.listaBitmapImagens[7];
                    bmpI2 = kit.listaBitmapImagens[8];
                    bmpI3 = kit.listaBitmapImagens[9];
                    bmpI4 = kit.listaBitmapImagens[10];
                }
                else
                {
                    bmpI1 = kit.listaBitmapImagens[11];
                    bmpI2 = kit.listaBitmapImagens[12];
                    bmpI3 = kit.listaBitmapImagens[13];
                    bmpI4 = new Bitmap(bmpI1);
                }
                Bitmap bmpA = null, bmpB = null;
                switch (intIlustracao)
                {
                    case 1:
                        bmpA = bmpI1; bmpB = bmpI3;
                        break;
                    case 2:
                        bmpA = bmpI2; bmpB = bmpI3;
                        break;
                    case 3:
                        bmpA = bmpI3; bmpB = bmpI4;
                        break;
                    default:
                        bmpA = bmpI3; bmpB = bmpI4;
                        break;
                }
                // fim da lógica

                // cálculos auxiliares
                float escala = kit.vtrDadosEntrada[kit.vtrDadosEntrada.Length - 1] * 3;
                SizeF szA = new SizeF(kit.vtrDadosEntrada[6], kit.vtrDadosEntrada[7]);
                // The test is written the other way round from the labelled overload, but the
                // outcome is the same: Portuguese when kit.bLinguaPortuguesa is true.
                if (kit.bLinguaPortuguesa)
                    strResultado = String.Format("Largura = {0} cm\nAltura = {1} cm",
                        szA.Width, szA.Height);
                else
                    strResultado = String.Format("Width = {0} cm\nHeight = {1} cm",
                        szA.Width, szA.Height );

                if (strVinculo.Equals("1") || strVinculo.Equals("2"))
                    fDistanciaDeslocamentoFocoFilmeDFID = kit.vtrDadosEntrada[0];
                else if (strVinculo.Equals("3") || strVinculo.Equals("4"))
                    fDistanciaDeslocamentoFocoFilmeDFID = kit.vtrDadosEntrada[1];
                fDistanciaDeslocamentoFocoPlanoMesaLido = kit.vtrDadosEntrada[2];					// correto

                // The right margin is 30 pixels here, so each panel comes out 20 pixels narrower
                // than in the labelled overload for the same input.
                int iDestaqueIlustracaoCampoN = 50, iDestaqueIlustracaoFontanaR = 30, intMarginY = 50, intMarginYInferior = 30;
                if (strProjecao.Equals("05"))
                    intMarginY = 55;

                Image imgDirA = new Bitmap(Math.Max(bmpA.Width, bmpB.Width) + iDestaqueIlustracaoCampoN + iDestaqueIlustracaoFontanaR, bmpA.Height + intMarginY + intMarginYInferior);
                Point ptCentroRelativoA = new Point(iDestaqueIlustracaoCampoN, intMarginY);
                Point ptCentroCampoPixel = new Point(
                    (int)(ptCentroRelativoA.X + fDistanciaDeslocamentoFocoFilmeDFID / escala),
                    (int)(ptCentroRelativoA.Y + fDistanciaDeslocamentoFocoPlanoMesaLido / escala));
                Size szQuadradoCampoPixel = new Size(
                    (int)(szA.Width / escala + 0.5), (int)(szA.Height / escala + 0.5));
                Rectangle rectCampoPixel = new Rectangle(new Point(
                    ptCentroCampoPixel.X - szQuadradoCampoPixel.Width / 2, ptCentroCampoPixel.Y - szQuadradoCampoPixel.Height / 2), szQuadradoCampoPixel);

                // desenhar a vista projeção à direita
                Graphics grDirA = Graphics.FromImage(imgDirA);
                grDirA.FillRectangle(kit.vtPinceis[5], new Rectangle(new Point(0, 0), imgDirA.Size));
                grDirA.DrawImage(bmpA, ptCentroRelativoA);
                grDirA.DrawRectangle(kit.vtCanetas[8], rectCampoPixel);
                grDirA.FillEllipse(kit.vtPinceis[6], ptCentroCampoPixel.X - msAfastamento / 2,
                    ptCentroCampoPixel.Y - msAfastamento / 2, msAfastamento, msAfastamento );
                grDirA.DrawEllipse(kit.vtCanetas[4], ptCentroCampoPixel.X - msAfastamento / 2,
                    ptCentroCampoPixel.Y - msAfastamento / 2, msAfastamento, msAfastamento );
                if (intIlustracao == 2)
                    imgDirA.RotateFlip(RotateFlipType.RotateNoneFlipX);

                // The caption uses kit.fonteBase directly instead of a 12-point Times New Roman
                // font created for the call.
                grDirA.DrawString(strResultado, kit.fonteBase, kit.vtPinceis[6], new PointF(0, 0));

                float fDistanciaFocoMesaLidoF = kit.vtrDadosEntrada[8];
                int iDFMLidoF = (int)(fDistanciaFocoMesaLidoF / escala + 0.5);
                float fTamanhoEscalaLidoP = (float)(bmpB.Width * escala);
                // The value starts at 0 and gets no else branch. Variant 0 therefore keeps a zero
                // shift until the null return below.
                float fTamanhoSugeridoLidoP = 0;
                if (strVinculo.Equals("1"))
                    fTamanhoSugeridoLidoP = Math.Abs(kit.vtrDadosEntrada[1]) + fTamanhoEscalaLidoP - fDistanciaFocoMesaLidoF;
                else if (strVinculo.Equals("2"))
                    fTamanhoSugeridoLidoP = kit.vtrDadosEntrada[1] - fDistanciaFocoMesaLidoF;
                else if (strVinculo.Equals("3"))
                    fTamanhoSugeridoLidoP = Math.Abs(kit.vtrDadosEntrada[0]) + fTamanhoEscalaLidoP - fDistanciaFocoMesaLidoF;
                else if (strVinculo.Equals("4"))
                    fTamanhoSugeridoLidoP = kit.vtrDadosEntrada[0] - fDistanciaFocoMesaLidoF;

                int iTamanhoSugeridoLidoP = (int)(fTamanhoSugeridoLidoP / escala + 0.5);
                Image imgDirC = new Bitmap(iDFMLidoF + iDestaqueIlustracaoCampoN + iDestaqueIlustracaoFontanaR, bmpB.Height + intMarginY + intMarginYInferior);
                Point ptCentroRelativoC = new Point(0, 0);
                Point ptCentroPlanoMesaLidoCampoPixel = new Point();
                Point ptFocoBucky;
                // The beam and image placement rules for variants 1–4 are the same as in the
                // labelled overload.
                if (strVinculo.Equals("1") || strVinculo.Equals("3"))
                {
                    ptCentroRelativoC = new Point(
                        ptCentroRelativoA.X, (int)(ptCentroRelativoA.Y + fDistanciaDeslocamentoFocoPlanoMesaLido / escala));
                    ptCentroPlanoMesaLidoCampoPixel = new Point(
                        ptCentroRelativoC.X + iDFMLidoF, ptCentroRelativoC.Y);
                    ptFocoBucky = new Point(
                        ptCentroPlanoMesaLidoCampoPixel.X - bmpB.Width + iTamanhoSugeridoLidoP, ptCentroRelativoA.Y);
                }
                else if (strVinculo.Equals("2") || strVinculo.Equals("4"))
                {
                    ptCentroPlanoMesaLidoCampoPixel = new Point(
                        ptCentroRelativoA.X, (int)(ptCentroRelativoA.Y + fDistanciaDeslocamentoFocoPlanoMesaLido / escala));
                    ptCentroRelativoC = new Point(
                        ptCentroPlanoMesaLidoCampoPixel.X + iDFMLidoF, ptCentroPlanoMesaLidoCampoPixel.Y);
                    ptFocoBucky = new Point(
                        ptCentroPlanoMesaLidoCampoPixel.X - iTamanhoSugeridoLidoP, ptCentroRelativoA.Y);
                }
                else
                    return null;

                vtLabelCampoPixel[0] = ptCentroRelativoC;
                vtLabelCampoPixel[1] = new Point(
                    ptCentroPlanoMesaLidoCampoPixel.X, ptCentroPlanoMesaLidoCampoPixel.Y - szQuadradoCampoPixel.Height / 2);
                vtLabelCampoPixel[2] = new Point(
                    ptCentroPlanoMesaLidoCampoPixel.X, vtLabelCampoPixel[1].Y + szQuadradoCampoPixel.Height);

                Graphics grDirC = Graphics.FromImage(imgDirC);
                grDirC.FillRectangle(kit.vtPinceis[5], new Rectangle(new Point(0, 0), imgDirC.Size));
                grDirC.DrawImage(bmpB, ptFocoBucky);
                grDirC.DrawPolygon(kit.vtCanetas[5], vtLabelCampoPixel);
                grDirC.DrawLine(kit.vtCanetas[3], ptCentroRelativoC, ptCentroPlanoMesaLidoCampoPixel);		// linha do feixe de raios X
                grDirC.FillEllipse(kit.vtPinceis[6], ptCentroPlanoMesaLidoCampoPixel.X - msAfastamento / 2,
                    ptCentroPlanoMesaLidoCampoPixel.Y - msAfastamento/2, msAfastamento, msAfastamento );
                grDirC.DrawEllipse(kit.vtCanetas[4], ptCentroPlanoMesaLidoCampoPixel.X - msAfastamento / 2,
                    ptCentroPlanoMesaLidoCampoPixel.Y - msAfastamento / 2, msAfastamento, msAfastamento );

                // final

                imgResultado = new Bitmap(imgDirA.Width + imgDirC.Width, Math.Max(imgDirA.Height, imgDirC.Height));
                // Without printed information the combined image is never widened: it is exactly
                // the two panels side by side, with height equal to the taller panel.
                graph = Graphics.FromImage(imgResultado);

                graph.DrawImage(imgDirA, new Point(0, 0));
                graph.DrawImage(imgDirC, new Point(imgDirA.Width, 0));
                #endregion
            }
            else
            {
                #region vistas axiais
                // Same key construction as in the labelled overload: characters 0, 1–2 and 6
                // parsed as one integer, defaulting to index 0 when no entry matches.
                int intArquivoBitmap = Convert.ToInt32(strSalto + strProjecao + strIlustracao);
                int intIndiceParaCurvaDeRendimento = 0;

                for (int vti = 0; vti < kit.listaPointChavesKFatiasTransversais.Count; vti++)
                    if (intArquivoBitmap == kit.listaPointChavesKFatiasTransversais[vti].X)
                    {
                        intIndiceParaCurvaDeRendimento = kit.listaPointChavesKFatiasTransversais[vti].Y;
                        break;
                    }
                CFantoma cf = null;
                for (int vti = 0; vti < kit.listaCFantomaFatiasTransversais.Count; vti++)
                    if (strSalto.Equals((vti + 1).ToString()))
                    {
                        cf = kit.listaCFantomaFatiasTransversais[vti];
                        break;
                    }
                Bitmap bmpFonte = new Bitmap((int)cf.Colunas, (int)cf.Linhas);
                CGerais.Converte(
                    true, CGerais.TabelaCoresSistema(), intIndiceParaCurvaDeRendimento,
                    cf, bmpFonte);

                float fAnguloIsocentrico = (float)Math.Cos(Math.PI / 4);
                // The axial geometry uses the same factors: fEscala is twice the last entry, and
                // cos(π/4) projects the beam and field lengths onto the diagonal.
                float fEscala = kit.vtrDadosEntrada[kit.vtrDadosEntrada.Length - 1] * 2;
                int msDistanciaFocoMesa_Terco = (int)((kit.vtrDadosEntrada[8] * fAnguloIsocentrico / fEscala) + 0.5);
                int msDistanciaFocoMesa_SupTer = (int)((kit.vtrDadosEntrada[6] * fAnguloIsocentrico / (2 * fEscala)) + 0.5);
                int msDistanciaMesa_LidoMesa = (int)(1.15 * msDistanciaFocoMesa_SupTer);
                Point ptCentroPlanoMesa = new Point(0, 0);
                Point ptFocoPlanoMesa = new Point(0, 0);

                fDistanciaDeslocamentoFocoFilmeDFID = kit.vtrDadosEntrada[0];
                fDistanciaDeslocamentoFocoPlanoMesaLido = kit.vtrDadosEntrada[1];

                int msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML =
                    (int)(Math.Abs(fDistanciaDeslocamentoFocoFilmeDFID / fEscala) + 0.5);
                int msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL =
                    (int)(Math.Abs(fDistanciaDeslocamentoFocoPlanoMesaLido / fEscala) + 0.5);
                int intMargemLateral = 0;
                if (strVinculo.Equals("5"))
                {
                    // onde a figura será projetada
                    intMargemLateral = Math.Max(
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML,
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL + bmpFonte.Height);
                    // onde o plano da mesa será projetado
                    ptCentroPlanoMesa = new Point(
                        msDistanciaMesa_LidoMesa, msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);

                    // parte do label do campo de radiação
                    vtLabelCampoPixel[0] = new Point(
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML, msDistanciaMesa_LidoMesa);
                    ptFocoPlanoMesa = new Point(
                        vtLabelCampoPixel[0].X - msDistanciaFocoMesa_Terco, vtLabelCampoPixel[0].Y + msDistanciaFocoMesa_Terco);
                    vtLabelCampoPixel[1] = new Point(
                        ptFocoPlanoMesa.X - msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y - msDistanciaFocoMesa_SupTer);
                    vtLabelCampoPixel[2] = new Point(
                        ptFocoPlanoMesa.X + msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y + msDistanciaFocoMesa_SupTer);
                }
                else if (strVinculo.Equals("6"))
                {
                    intMargemLateral = Math.Max(
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML + bmpFonte.Width,
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL + bmpFonte.Height);
                    ptCentroPlanoMesa = new Point(
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML,
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);

                    vtLabelCampoPixel[0] = new Point(
                        msDistanciaMesa_LidoMesa, msDistanciaMesa_LidoMesa);
                    ptFocoPlanoMesa = new Point(
                        vtLabelCampoPixel[0].X + msDistanciaFocoMesa_Terco, vtLabelCampoPixel[0].Y + msDistanciaFocoMesa_Terco);
                    vtLabelCampoPixel[1] = new Point(
                        ptFocoPlanoMesa.X - msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y + msDistanciaFocoMesa_SupTer);
                    vtLabelCampoPixel[2] = new Point(
                        ptFocoPlanoMesa.X + msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y - msDistanciaFocoMesa_SupTer);
                }
                else if (strVinculo.Equals("7"))
                {
                    intMargemLateral = Math.Max(
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML,
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);
                    ptCentroPlanoMesa = new Point(
                        msDistanciaMesa_LidoMesa, msDistanciaMesa_LidoMesa);

                    vtLabelCampoPixel[0] = new Point(
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML,
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);
                    ptFocoPlanoMesa = new Point(
                        vtLabelCampoPixel[0].X - msDistanciaFocoMesa_Terco, vtLabelCampoPixel[0].Y - msDistanciaFocoMesa_Terco);
                    vtLabelCampoPixel[1] = new Point(
                        ptFocoPlanoMesa.X + msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y - msDistanciaFocoMesa_SupTer);
                    vtLabelCampoPixel[2] = new Point(
                        ptFocoPlanoMesa.X - msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y + msDistanciaFocoMesa_SupTer);
                }
                else if (strVinculo.Equals("8"))
                {
                    intMargemLateral = Math.Max(
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML + bmpFonte.Width,
                        2 * msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);
                    ptCentroPlanoMesa = new Point(
                        msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFIDeQuadradoDFML,
                        msDistanciaMesa_LidoMesa);

                    vtLabelCampoPixel[0] = new Point(
                        msDistanciaMesa_LidoMesa, msDistanciaMesa_LidoMesa + msDistanciaPlanoMesaLidoMesaLimiteQuadradoDFPL);
                    ptFocoPlanoMesa = new Point(
                        vtLabelCampoPixel[0].X + msDistanciaFocoMesa_Terco, vtLabelCampoPixel[0].Y - msDistanciaFocoMesa_Terco);
                    vtLabelCampoPixel[1] = new Point(
                        ptFocoPlanoMesa.X - msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y - msDistanciaFocoMesa_SupTer);
                    vtLabelCampoPixel[2] = new Point(
                        ptFocoPlanoMesa.X + msDistanciaFocoMesa_SupTer, ptFocoPlanoMesa.Y + msDistanciaFocoMesa_SupTer);
                }

                // When character 3 is "9" the side stays 0 here too, and the Bitmap constructor
                // rejects the zero size.
                imgResultado = new Bitmap(intMargemLateral, intMargemLateral);
                graph = Graphics.FromImage(imgResultado);
                graph.FillRectangle(kit.vtPinceis[5], new Rectangle(
                    new Point(0, 0), imgResultado.Size));
                graph.DrawImage(bmpFonte,
                    ptCentroPlanoMesa);
                graph.DrawRectangle(kit.vtCanetas[7],
                    new Rectangle(ptCentroPlanoMesa, bmpFonte.Size));
                graph.DrawPolygon(kit.vtCanetas[5], vtLabelCampoPixel);
                graph.DrawLine(kit.vtCanetas[3],
                    vtLabelCampoPixel[0], ptFocoPlanoMesa);
                graph.FillEllipse(kit.vtPinceis[6],
                    new Rectangle(
                        new Point(ptFocoPlanoMesa.X - msAfastamento / 2, ptFocoPlanoMesa.Y - msAfastamento / 2),
                        new Size(msAfastamento, msAfastamento)));
                graph.DrawEllipse(kit.vtCanetas[4],
                    new Rectangle(
                        new Point(ptFocoPlanoMesa.X - msAfastamento / 2, ptFocoPlanoMesa.Y - msAfastamento / 2),
                        new Size(msAfastamento, msAfastamento)));

                SizeF szLabel = graph.MeasureString(strResultado, kit.fonteBase);
                PointF ptLabelBaseCampoN = new PointF(
                    (imgResultado.Width - szLabel.Width) / 2,
                    (imgResultado.Height - szLabel.Height));
                // The caption is drawn with kit.fonteBase, the same font used to measure it, so
                // the centred position matches the drawn text.
                graph.DrawString(
                    strResultado, kit.fonteBase, kit.vtPinceis[6], ptLabelBaseCampoN);
                #endregion
            }
            
            #region ajeitar resultado para tamanho disponível na tela
            double dbPorcentagem;
            double dbAuxPorcentagemA, dbAuxPorcentagem;

            dbPorcentagem = 1;
            // Same shrink-to-fit rule as the labelled overload: a factor of 1 unless the picture
            // box is smaller on either axis.
            if (kit.pictureBoxGrafico != null &&
                (kit.pictureBoxGrafico.Width < imgResultado.Width || kit.pictureBoxGrafico.Height < imgResultado.Height))
            {
                dbAuxPorcentagemA = 1.0 * kit.pictureBoxGrafico.Height / imgResultado.Height;
                dbAuxPorcentagem = 1.0 * kit.pictureBoxGrafico.Width / imgResultado.Width;

                dbPorcentagem = Math.Min(dbAuxPorcentagem, dbAuxPorcentagemA);
            }

            Size szImagemReduzida = new Size(
                (int)(imgResultado.Width * dbPorcentagem),
                (int)(imgResultado.Height * dbPorcentagem));
            Image imgResultadoReduzida = new Bitmap(imgResultado, szImagemReduzida);
            #endregion
            return imgResultadoReduzida;
        }

        /// <summary>
        /// Obter o nome do arquivo de dados tabulados para curvas de RDI
        /// </summary>
        /// <param name="strsListaArquivoCurvasRendimento">lista dos nomes dos arquivos</param>
        /// <param name="strFiltro">filtro a ser pesquisado</param>
        /// <param name="vtptstr2dIdentificacaoAdicional">nome completo do arquivo encontrado</param>
        public static void Obter(List<String> strsListaArquivoCurvasRendimento, String strFiltro, vtptstr2D vtptstr2dIdentificacaoAdicional)
        {
            // For each entry equal to strFiltro (exact, case-sensitive), stores the entry that
            // follows it as ptstr2D("1", name), filling VTPTSTR2D from slot 0 upwards. Example:
            // with ["A", "x.dat", "B", "y.dat", "A", "z.dat"] and filter "A", slots 0 and 1
            // receive "x.dat" and "z.dat". A match in the last position makes the List indexer
            // throw ArgumentOutOfRangeException. VTPTSTR2D must have a slot for every match.
            String strNomeArq;
            int couternPTSTR2D = 0;

            for (int i=0; i < strsListaArquivoCurvasRendimento.Count; i++)
            {
                strNomeArq = strsListaArquivoCurvasRendimento[i];
                if (strNomeArq.Equals(strFiltro))
                {
                    // Stepping i here moves to the entry after the match, and the loop's own i++
                    // then steps past it. An entry that follows a match is therefore never itself
                    // tested against strFiltro.
                    i += 1;
                    strNomeArq = strsListaArquivoCurvasRendimento[i];
                    vtptstr2dIdentificacaoAdicional.VTPTSTR2D[couternPTSTR2D] = new ptstr2D("1", strNomeArq);
                    couternPTSTR2D++;
                }
            }
        }

        /// <summary>
        /// Adiciona uma lista de nomes de arquivos uma extensão
        /// </summary>
        /// <param name="strsNomesBase">lista de nomes base dos arquivos</param>
        /// <param name="extComPonto">extensão dos arquivos a ser adicionada</param>
        /// <returns>retorna a lista com o nome das extensões adicionadas</returns>
        public static String[] AdicionaExtNomesArquivos(String[] strsNomesBase, String extComPonto)
        {
            // Returns a new array of the same length with extComPonto appended to each name. The
            // caller supplies the dot: {"a", "b"} with ".TAB" gives {"a.TAB", "b.TAB"}. An empty
            // input gives an empty array, and a null element becomes just the extension, because
            // string concatenation treats null as empty.
            String[] strsSaida = new String[strsNomesBase.Length];

            for(int iFor = 0; iFor < strsNomesBase.Length; iFor++)
                strsSaida[iFor] = strsNomesBase[iFor] + extComPonto;
            return strsSaida;
        }

        /// <summary>
        /// Estimates incidence and mortality for the organ doses in sortedListNomesDosesOrgaosAtual
        /// from built-in coefficient tables, chosen by strFantoma ("1" or "2" selects one pair of
        /// tables, "3" or "4" the other) and by age. Each row holds an English name, a Portuguese
        /// name and seven coefficients for ages 20 to 80 in steps of ten. Organ keys are matched
        /// against the name in the language chosen by bLinguaPortuguesa. separador replaces the '.'
        /// in the coefficient text before parsing.
        /// </summary>
        public static void CalculaNCasosIncidenciaMortalidade(char separador, bool bLinguaPortuguesa, float idadeAnos, String strFantoma, SortedList<String, float> sortedListNomesDosesOrgaosAtual,
            out float nCasosIncidencia, out float nCasosMortalidade)
        {
            // Out parameters must be assigned before any return. This also makes both results 0
            // when strFantoma is not one of the four codes.
            nCasosIncidencia = nCasosMortalidade = 0f;

            // STRS positions 0 and 1 hold the two names, so the column for index k of itrIdades is
            // read at STRS[k + 2].
            const int CLINHA_INDEX_START = 2;

            #region informações referentes aos fantomas 1 e 2
            // The seven ages are the column headings for every table below, so each row must list
            // exactly seven coefficients in the same order.
            int[] itrIdades = new int[] { 20, 30, 40, 50, 60, 70, 80 };
            // The four ArrayList capacities (11, 10, 9, 8) equal the number of rows each list
            // receives, and the arrays below are sized from Capacity. Adding or removing a row
            // without changing the capacity therefore makes the copy loops index past the last row
            // and throw. In every table the OTHER row is last, and the matching loops depend on
            // that position.
            ArrayList alstIncidenciaF = new ArrayList(11);
            alstIncidenciaF.Add(
                new CLinha("STOMACH WALL", "Parede do Estômago", "52", "36", "35", "32", "27", "19", "11"));
            alstIncidenciaF.Add(
                new CLinha("COLON WALL", "Parede do Cólon", "114", "82", "79", "73", "62", "45", "23"));
            alstIncidenciaF.Add(
                new CLinha("LIVER", "Fígado", "14", "10", "10", "9", "7", "5", "2"));
            alstIncidenciaF.Add(
                new CLinha("LUNGS", "Pulmões", "346", "242", "240", "230", "201", "147", "77"));
            alstIncidenciaF.Add(
                new CLinha("BREASTS, glandular", "Seios, glândulas", "429", "253", "141", "70", "31", "12", "4"));
            alstIncidenciaF.Add(
                new CLinha("BLADDER WALL", "Bexiga", "109", "79", "78", "74", "64", "47", "24"));
            alstIncidenciaF.Add(
                new CLinha("UTERUS", "Útero", "26", "18", "16", "13", "9", "5", "2"));
            alstIncidenciaF.Add(
                new CLinha("OVARIES", "Ovários", "50", "34", "31", "25", "18", "11", "5"));
            alstIncidenciaF.Add(
                new CLinha("THYROID", "Tireóide", "113", "41", "14", "4", "1", "0.3", "0"));
            alstIncidenciaF.Add(
                new CLinha("MAXIMUM RBM ABSORBED DOSE", "Máxima Dose Absorvida na RBM", "71", "63", "62", "62", "57", "51", "37"));
            alstIncidenciaF.Add(
                new CLinha("OTHER", "Outros", "17.9", "11.5", "10.1", "8.2", "6.1", "3.8", "1.7"));

            ArrayList alstMortalidadeF = new ArrayList(10);
            alstMortalidadeF.Add(
                new CLinha("STOMACH WALL", "Parede do Estômago", "29", "21", "20", "19", "16", "13", "8"));
            alstMortalidadeF.Add(
                new CLinha("COLON WALL", "Parede do Cólon", "53", "38", "37", "35", "31", "25", "15"));
            alstMortalidadeF.Add(
                new CLinha("LIVER", "Fígado", "12", "9", "8", "8", "7", "5", "3"));
            alstMortalidadeF.Add(
                new CLinha("LUNGS", "Pulmões", "305", "213", "212", "204", "183", "140", "81"));
            alstMortalidadeF.Add(
                new CLinha("BREASTS, glandular", "Seios, glândulas", "101", "61", "35", "19", "9", "5", "2"));
            alstMortalidadeF.Add(
                new CLinha("BLADDER WALL", "Bexiga", "31", "23", "23", "22", "22", "19", "13"));
            alstMortalidadeF.Add(
                new CLinha("UTERUS", "Útero", "6", "4", "4", "3", "3", "2", "1"));
            alstMortalidadeF.Add(
                new CLinha("OVARIES", "Ovários", "28", "20", "20", "18", "15", "10", "5"));
            alstMortalidadeF.Add(
                new CLinha("MAXIMUM RBM ABSORBED DOSE", "Máxima Dose Absorvida na RBM", "51", "51", "52", "54", "55", "52", "38"));
            alstMortalidadeF.Add(
                new CLinha("OTHER", "Outros", "8.2", "5.7", "5.4", "4.8", "3.8", "2.6", "1.3"));
            #endregion

            #region informações referentes aos fantomas 3 e 4
            ArrayList alstIncidenciaM = new ArrayList(9);
            alstIncidenciaM.Add(
                new CLinha("STOMACH WALL", "Parede do Estômago", "40", "28", "27", "25", "20", "14", "7"));
            alstIncidenciaM.Add(
                new CLinha("COLON WALL", "Parede do Cólon", "173", "125", "122", "113", "94", "65", "30"));
            alstIncidenciaM.Add(
                new CLinha("LIVER", "Fígado", "30", "22", "21", "19", "14", "8", "3"));
            alstIncidenciaM.Add(
                new CLinha("LUNGS", "Pulmões", "149", "105", "104", "101", "89", "65", "34"));
            alstIncidenciaM.Add(
                new CLinha("PROSTATE", "Próstata", "48", "35", "35", "33", "26", "14", "5"));
            alstIncidenciaM.Add(
                new CLinha("BLADDER WALL", "Bexiga", "108", "79", "79", "76", "66", "47", "23"));
            alstIncidenciaM.Add(
                new CLinha("THYROID", "Tireóide", "21", "9", "3", "1", "0.3", "0.1", "0"));
            alstIncidenciaM.Add(
                new CLinha("MAXIMUM RBM ABSORBED DOSE", "Máxima Dose Absorvida na RBM", "96", "84", "84", "84", "82", "73", "48"));
            alstIncidenciaM.Add(
                new CLinha("OTHER", "Outros", "15.6", "9.9", "8.6", "7", "4.9", "2.9", "1.2"));

            ArrayList alstMortalidadeM = new ArrayList(8);
            alstMortalidadeM.Add(
                new CLinha("STOMACH WALL", "Parede do Estômago", "21", "16", "15", "13", "11", "8", "4"));
            alstMortalidadeM.Add(
                new CLinha("COLON WALL", "Parede do Cólon", "84", "61", "60", "57", "49", "36", "21"));
            alstMortalidadeM.Add(
                new CLinha("LIVER", "Fígado", "23", "16", "16", "14", "12", "8", "4"));
            alstMortalidadeM.Add(
                new CLinha("LUNGS", "Pulmões", "151", "107", "107", "104", "93", "71", "42"));
            alstMortalidadeM.Add(
                new CLinha("PROSTATE", "Próstata", "9", "7", "7", "7", "7", "6", "5"));
            alstMortalidadeM.Add(
                new CLinha("BLADDER WALL", "Bexiga", "23", "17", "17", "17", "17", "15", "10"));
            alstMortalidadeM.Add(
                new CLinha("MAXIMUM RBM ABSORBED DOSE", "Máxima Dose Absorvida na RBM", "67", "64", "67", "71", "73", "69", "51"));
            alstMortalidadeM.Add(
                new CLinha("OTHER", "Outros", "6.7", "4.7", "4.4", "3.9", "2.9", "1.8", "0.9"));
            #endregion

            // faixa de idades buscada na tabela
            int i = 0;
            // The loop finds the tabulated ages that bracket idadeAnos. iMaxValor and iMaxOrden
            // end as the largest age not above it; iMinValor and iMinOrden as the smallest age not
            // below it, where the loop stops. Example: 35 gives 30 (index 1) and 40 (index 2),
            // while exactly 40 gives index 2 for both.
            int iMaxValor = Int32.MaxValue;
            int iMinValor = Int32.MinValue;

            int iMaxOrden = Int32.MaxValue;
            int iMinOrden = Int32.MinValue;
            for (i = 0; i < itrIdades.Length; i++)
            {
                if (itrIdades[i] <= idadeAnos)
                {
                    iMaxValor = itrIdades[i];
                    iMaxOrden = i;
                }
                if (itrIdades[i] >= idadeAnos)
                {
                    iMinValor = itrIdades[i];
                    iMinOrden = i;

                    break;
                }
            }
            // Below 20 no age is ≤ idadeAnos, so both ends take age 20 (index 0). Above 80 no age
            // is ≥ idadeAnos, so both ends take 80 (index 6). Ages outside the table are clamped
            // to the nearest column rather than extrapolated.
            if (iMaxOrden == Int32.MaxValue)
            {
                iMaxValor = iMinValor;
                iMaxOrden = iMinOrden;
            }
            if (iMinOrden == Int32.MinValue)
            {
                iMinValor = iMaxValor;
                iMinOrden = iMaxOrden;
            }

            CLinha cl;
            String strM;
            ptstr3D[] vtptstr3DMortalidadeMaxima;
            ptstr3D[] vtptstr3DMortalidadeMinima;
            ptstr3D[] vtptstr3DIncidenciaMaxima;
            ptstr3D[] vtptstr3DIncidenciaMinima;

            // The OTHER coefficient is divided by 16 and applied to the summed dose of all organs
            // that have no row of their own; see the two sums at the end.
            int iQuantidadeCategoriaRadiosensisibilidade = 16;

            if (strFantoma.Equals("1") || strFantoma.Equals("2"))
            {
                #region fantomas 1 e 2
                #region extraindo os coeficientes associados ao fator de evento -- Incidência
                // The lower bracketing age's column is copied into ptstr3D triples (English name,
                // Portuguese name, coefficient text). The Minima arrays are only allocated here
                // and are filled by the Array.Copy below.
                vtptstr3DIncidenciaMaxima = new ptstr3D[alstIncidenciaF.Capacity];
                vtptstr3DIncidenciaMinima = new ptstr3D[alstIncidenciaF.Capacity];
                for (i = 0; i < vtptstr3DIncidenciaMaxima.Length; i++)
                {
                    cl = (CLinha)alstIncidenciaF[i];
                    // Replacing '.' with separador lets Convert.ToSingle, which parses with the
                    // current culture, read values such as "17.9" when separador is that culture's
                    // decimal separator.
                    strM = cl.STRS[iMaxOrden + CLINHA_INDEX_START].Replace('.', separador);

                    vtptstr3DIncidenciaMaxima[i] = new ptstr3D(cl.STRS[0], cl.STRS[1], strM);
                }
                #endregion
                #region extraindo os coeficientes associados ao fator de evento -- Mortalidade
                vtptstr3DMortalidadeMaxima = new ptstr3D[alstMortalidadeF.Capacity];
                vtptstr3DMortalidadeMinima = new ptstr3D[alstMortalidadeF.Capacity];
                for (i = 0; i < vtptstr3DMortalidadeMaxima.Length; i++)
                {
                    cl = (CLinha)alstMortalidadeF[i];
                    strM = cl.STRS[iMaxOrden + CLINHA_INDEX_START].Replace('.', separador);

                    vtptstr3DMortalidadeMaxima[i] = new ptstr3D(cl.STRS[0], cl.STRS[1], strM);
                }
                #endregion
                #endregion
            }
            else if (strFantoma.Equals("3") || strFantoma.Equals("4"))
            {
                #region fantomas 3 e 4
                #region extraindo os coeficientes associados ao fator de evento -- Incidência
                vtptstr3DIncidenciaMaxima = new ptstr3D[alstIncidenciaM.Capacity];
                vtptstr3DIncidenciaMinima = new ptstr3D[alstIncidenciaM.Capacity];
                for (i = 0; i < vtptstr3DIncidenciaMaxima.Length; i++)
                {
                    cl = (CLinha)alstIncidenciaM[i];
                    strM = cl.STRS[iMaxOrden + CLINHA_INDEX_START].Replace('.', separador);
                    vtptstr3DIncidenciaMaxima[i] = new ptstr3D(cl.STRS[0], cl.STRS[1], strM);
                }
                #endregion
                #region extraindo os coeficientes associados ao fator de evento -- Mortalidade
                vtptstr3DMortalidadeMaxima = new ptstr3D[alstMortalidadeM.Capacity];
                vtptstr3DMortalidadeMinima = new ptstr3D[alstMortalidadeM.Capacity];
                for (i = 0; i < vtptstr3DMortalidadeMaxima.Length; i++)
                {
                    cl = (CLinha)alstMortalidadeM[i];
                    strM = cl.STRS[iMaxOrden + CLINHA_INDEX_START].Replace('.', separador);
                    vtptstr3DMortalidadeMaxima[i] = new ptstr3D(cl.STRS[0], cl.STRS[1], strM);
                }
                #endregion
                #endregion
            }
            else
                return;

            // When no interpolation happens, the results use the lower-age column as it is.
            // Array.Copy gives the Minima arrays the same entries, and their STRZ values are
            // replaced below only when the two bracketing ages differ.
            Array.Copy(vtptstr3DIncidenciaMaxima,
                vtptstr3DIncidenciaMinima, vtptstr3DIncidenciaMinima.Length);
            Array.Copy(vtptstr3DMortalidadeMaxima,
                vtptstr3DMortalidadeMinima, vtptstr3DMortalidadeMinima.Length);

            ptstr3D[] vtptstr3DMortalidadeMinimoMaximo;
            ptstr3D[] vtptstr3DIncidenciaMinimoMaximo;
            PointF ptOrdenadaIdadeMinima;
            PointF ptOrdenadaIdadeMaxima;
            float fOrdenadaAjustada;

            // Interpolation runs only when idadeAnos lies strictly between two tabulated ages,
            // because clamped and exact ages leave both indexes equal.
            if (iMaxOrden != iMinOrden)
            {
                if (strFantoma.Equals("1") || strFantoma.Equals("2"))
                {
                    #region fantomas 1 e 2
                    #region extraindo os coeficientes associados ao fator de evento -- Incidência
                    // This block extracts the same coefficients at the upper bracketing age, index
                    // iMinOrden, for use as the second interpolation point.
                    vtptstr3DIncidenciaMinimoMaximo = new ptstr3D[alstIncidenciaF.Capacity];
                    for (i = 0; i < vtptstr3DIncidenciaMinimoMaximo.Length; i++)
                    {
                        cl = (CLinha)alstIncidenciaF[i];
                        strM = cl.STRS[iMinOrden + CLINHA_INDEX_START].Replace('.', separador);

                        vtptstr3DIncidenciaMinimoMaximo[i] = new ptstr3D(cl.STRS[0], cl.STRS[1], strM);
                    }
                    #endregion
                    #region extraindo os coeficientes associados ao fator de evento -- Mortalidade
                    vtptstr3DMortalidadeMinimoMaximo = new ptstr3D[alstMortalidadeF.Capacity];
                    for (i = 0; i < vtptstr3DMortalidadeMinimoMaximo.Length; i++)
                    {
                        cl = (CLinha)alstMortalidadeF[i];
                        strM = cl.STRS[iMinOrden + CLINHA_INDEX_START].Replace('.', separador);

                        vtptstr3DMortalidadeMinimoMaximo[i] = new ptstr3D(cl.STRS[0], cl.STRS[1], strM);
                    }
                    #endregion
                    #endregion
                }
                else if (strFantoma.Equals("3") || strFantoma.Equals("4"))
                {
                    #region fantomas 3 e 4
                    #region extraindo os coeficientes associados ao fator de evento -- Incidência
                    vtptstr3DIncidenciaMinimoMaximo = new ptstr3D[alstIncidenciaM.Capacity];
                    for (i = 0; i < vtptstr3DIncidenciaMinimoMaximo.Length; i++)
                    {
                        cl = (CLinha)alstIncidenciaM[i];
                        strM = cl.STRS[iMinOrden + CLINHA_INDEX_START].Replace('.', separador);
                        vtptstr3DIncidenciaMinimoMaximo[i] = new ptstr3D(cl.STRS[0], cl.STRS[1], strM);
                    }
                    #endregion
                    #region extraindo os coeficientes associados ao fator de evento -- Mortalidade
                    vtptstr3DMortalidadeMinimoMaximo = new ptstr3D[alstMortalidadeM.Capacity];
                    for (i = 0; i < vtptstr3DMortalidadeMinimoMaximo.Length; i++)
                    {
                        cl = (CLinha)alstMortalidadeM[i];
                        strM = cl.STRS[iMinOrden + CLINHA_INDEX_START].Replace('.', separador);
                        vtptstr3DMortalidadeMinimoMaximo[i] = new ptstr3D(cl.STRS[0], cl.STRS[1], strM);
                    }
                    #endregion
                    #endregion
                }
                else
                    return;

                for (i = 0; i < vtptstr3DIncidenciaMinima.Length; i++)
                {
                    // interpolação de retas, para determinar reta consequente idade
                    ptOrdenadaIdadeMinima = new PointF(iMaxValor, Convert.ToSingle(vtptstr3DIncidenciaMaxima[i].STRZ));
                    // Each coefficient goes to CGerais.InterpolacaoLinear together with idadeAnos
                    // and the points (lower age, lower coefficient) and (upper age, upper
                    // coefficient). The returned value is stored back as text in the current
                    // culture. Example: lungs in the first table at age 35 use (30, 242) and (40,
                    // 240); a straight line through them gives 241.
                    ptOrdenadaIdadeMaxima = new PointF(iMinValor, Convert.ToSingle(vtptstr3DIncidenciaMinimoMaximo[i].STRZ));
                    fOrdenadaAjustada = CGerais.InterpolacaoLinear(idadeAnos, ptOrdenadaIdadeMinima, ptOrdenadaIdadeMaxima);
                    vtptstr3DIncidenciaMinima[i].STRZ = fOrdenadaAjustada.ToString();
                }
                for (i = 0; i < vtptstr3DMortalidadeMinima.Length; i++)
                {
                    ptOrdenadaIdadeMinima = new PointF(iMaxValor, Convert.ToSingle(vtptstr3DMortalidadeMaxima[i].STRZ));
                    ptOrdenadaIdadeMaxima = new PointF(iMinValor, Convert.ToSingle(vtptstr3DMortalidadeMinimoMaximo[i].STRZ));
                    fOrdenadaAjustada = CGerais.InterpolacaoLinear(idadeAnos, ptOrdenadaIdadeMinima, ptOrdenadaIdadeMaxima);
                    vtptstr3DMortalidadeMinima[i].STRZ = fOrdenadaAjustada.ToString();
                }
            }

            // cálculos para determinação da probabilidade de um paciente desenvolver um câncer ionizante & irá morrer disto
            float f;
            // iAcumulador collects the doses of organs that match no named row, and iCoutner is
            // the row index in the matching loops.
            float iAcumulador = 0f;
            int iCoutner = 0;
            String strNovaM;
            String strAntigoM;

            #region estimando incidência
            // Each organ dose f is compared with every row except the last (OTHER). A match adds
            // coefficient × f × 0.01 and ends the search. When the last compared row also fails,
            // the dose goes to iAcumulador. Both names get the same comma-to-space replacement and
            // CGerais.StrComApenasUmEspaco before an exact, case-sensitive Equals. Example at age
            // 20 with strFantoma "1" and English names: LUNGS with dose 2 adds 346 × 2 × 0.01 =
            // 6.92.
            for (i = 0; i < sortedListNomesDosesOrgaosAtual.Count; i++)
            {
                f = sortedListNomesDosesOrgaosAtual.Values[i];

                for (iCoutner = 0; iCoutner < vtptstr3DIncidenciaMinima.Length - 1; iCoutner++)
                {
                    if (bLinguaPortuguesa)
                        strNovaM = CGerais.StrComApenasUmEspaco(vtptstr3DIncidenciaMinima[iCoutner].STRY.Replace(',', ' '));
                    else
                        strNovaM = CGerais.StrComApenasUmEspaco(vtptstr3DIncidenciaMinima[iCoutner].STRX.Replace(',', ' '));
                    strAntigoM = CGerais.StrComApenasUmEspaco(sortedListNomesDosesOrgaosAtual.Keys[i].Replace(',', ' '));

                    if (strAntigoM.Equals(strNovaM))
                    {
                        nCasosIncidencia = (float)(nCasosIncidencia + Convert.ToSingle(vtptstr3DIncidenciaMinima[iCoutner].STRZ) * f * 0.01);
                        break;
                    }
                    else
                        if (iCoutner == vtptstr3DIncidenciaMinima.Length - 2)
                            iAcumulador += f;
                }
            }
            // The shared OTHER share is added for all unmatched doses at once. Example, same case:
            // unmatched doses summing to 3 add 17.9 / 16 × 3 × 0.01 ≈ 0.0336. An empty dose list
            // leaves iAcumulador at 0, so the result stays 0.
            nCasosIncidencia = (float)(nCasosIncidencia + Convert.ToSingle(vtptstr3DIncidenciaMinima[vtptstr3DIncidenciaMinima.Length - 1].STRZ) / iQuantidadeCategoriaRadiosensisibilidade * iAcumulador * 0.01);	// órgãos sem coeficiente próprio -- categoria "Outros"
            #endregion
            #region estimando mortalidade
            // The accumulator is reset because the mortality tables list different organs. For
            // example, neither mortality table has a THYROID row, so a thyroid dose that had its
            // own incidence coefficient falls into the OTHER share here.
            iAcumulador = 0;
            for (i = 0; i < sortedListNomesDosesOrgaosAtual.Count; i++)
            {
                f = sortedListNomesDosesOrgaosAtual.Values[i];

                for (iCoutner = 0; iCoutner < vtptstr3DMortalidadeMinima.Length - 1; iCoutner++)
                {
                    if (bLinguaPortuguesa)
                        strNovaM = CGerais.StrComApenasUmEspaco(vtptstr3DMortalidadeMinima[iCoutner].STRY.Replace(',', ' '));
                    else
                        strNovaM = CGerais.StrComApenasUmEspaco(vtptstr3DMortalidadeMinima[iCoutner].STRX.Replace(',', ' '));
                    strAntigoM = CGerais.StrComApenasUmEspaco(sortedListNomesDosesOrgaosAtual.Keys[i].Replace(',', ' '));

                    if (strAntigoM.Equals(strNovaM))
                    {
                        nCasosMortalidade = (float)(nCasosMortalidade + Convert.ToSingle(vtptstr3DMortalidadeMinima[iCoutner].STRZ) * f * 0.01);
                        break;
                    }
                    else
                        if (iCoutner == vtptstr3DMortalidadeMinima.Length - 2)
                            iAcumulador += f;
                }
            }
            nCasosMortalidade = (float)(nCasosMortalidade + Convert.ToSingle(vtptstr3DMortalidadeMinima[vtptstr3DMortalidadeMinima.Length - 1].STRZ) / iQuantidadeCategoriaRadiosensisibilidade * iAcumulador * 0.01);	// órgãos sem coeficiente próprio -- categoria "Outros"
            #endregion

            #region forçar mortalidade a ser menor ou igual a incidência
            // After both sums, incidence is raised to the mortality value whenever it came out
            // smaller, so the pair returned always has incidence ≥ mortality.
            if (nCasosIncidencia < nCasosMortalidade)
                // problema de arredondamento
                nCasosIncidencia = nCasosMortalidade;
            #endregion
        }
    }
}
