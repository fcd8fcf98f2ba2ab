/*
 * Builds the start window of the dose tool. The constructor loads the embedded resources (the
 * exam-name table, fourteen field images, a binary file of phantom slices and the examinations
 * table) and picks Portuguese or English from the culture's decimal separator. It then fills lists
 * that every secondary window receives through kitImagem. A File-menu handler, dispatched on each
 * item's Tag, rebuilds data files or opens viewing windows, and buttonEntrar_Click builds per-exam
 * key and range strings before opening the dose-input window. The binary that menu option 3 writes
 * has exactly the layout PreencheListas reads back at start-up, and option 2 writes the three
 * header lines that the constructor skips.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.IO; // Para Directory.GetDirectories e Stream...
using System.Globalization;
using System.Linq;
using QualaLor;
using CLFormasSecundarias;

namespace CALDose
{
    public partial class Form1 : Form
    {
        //-----------------------------------------------VARIÁVEIS DE ESCOPO HOMOGÊNEO - PAINEL CADASTRO
        #region Variáveis do Escopo homogêneo
        Boolean bLinguaPortuguesa, bDesenhar;
        /// <summary>
        /// Fourteen field images in a fixed order, female models first and male second; consumers
        /// get only the list, so an image is identified by its position alone.
        /// </summary>
        List<Bitmap> listaBitmapImagensCampos;
        /// <summary>
        /// One phantom per model slot 1 to 4, filled by PreencheListas; a slot whose id is absent
        /// from the binary holds null, which keeps list indexes aligned with model ids.
        /// </summary>
        List<CFantoma> listaCFantomaFatiasTransversais;
        /// <summary>
        /// Two integers per slice of every loaded phantom, appended in storage order: X is the key
        /// written by menu option 3 and Y is the slice's running index within its model.
        /// </summary>
        List<Point> listaPointChavesKFatiasTransversais;
        /// <summary>
        /// filtragemAluminio is parsed from the first line of the Examinations_5 resource;
        /// arestaVoxel is handed unchanged to every secondary window.
        /// </summary>
        float filtragemAluminio, arestaVoxel = 0.12F;
        Image imagemFundo;
        /// <summary>
        /// Decimal character of the current culture ('.' or ','), used to rewrite numbers from the
        /// resources before Convert parses them and passed on to the secondary windows.
        /// </summary>
        char separador;
        /// <summary>
        /// Rebuilt on every click of buttonEntrar, one "key min max min max" line per Examinations
        /// row, from the two min-max pairs in its columns 4 and 5.
        /// </summary>
        List<string> strsListaChave6KVPminmaxFDDminmax;
        /// <summary>
        /// strsLista4Fantomas is built only when idDebugRelease is 0 and is read by menu option 2;
        /// the _STA and _SUP lists pair a two-digit exam id with its English and Portuguese names
        /// as "id,English,Portuguese".
        /// </summary>
        List<string> strsLista4Fantomas, strsListaIdExNomeExInglesPortugues_STA, strsListaIdExNomeExInglesPortugues_SUP, strsListaDoArquivoExaminations5, strsListaDoArquivoNomesExames, strsListaDoArquivoDeDados, strsListaDoArquivoCurvasDeRendimento;
        /// <summary>
        /// legenda is the window title restored after a tool run changes Text; the four
        /// Nome...Obliquo fields are full .sgi paths under the Dados folder, set only in the
        /// idDebugRelease == 0 branch.
        /// </summary>
        string legenda, strVersao, strArquivoDados, strCaminhoPastaDados, strCaminhoPastaProjeto, strArquivoNomesExames, strArquivoCurvasRendimento, strArquivoDadosTAB, strArquivoImagensFantomas, NomeFaxhStaObliquo, NomeMaxhStaObliquo, NomeFaxhSupObliquo, NomeMaxhSupObliquo;
        #endregion
        /// <summary>
        /// InitializeComponent must run before the later lines because they rename menu items, set
        /// dialog titles and resize the form; bDesenhar is set last so that the Resize events
        /// raised while sizing keep the background scaled here.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            // idDebugRelease selects the setup path below: 0 searches the disk for the Dados
            // folder and builds the phantom key list, 1 leaves only the two viewing items of the
            // File menu enabled, and any other value, such as the 2 used here, hides the File
            // menu.
            int idDebugRelease = 2, i;
            strVersao = "CALDose_X_5.0";
            // imagemFundo keeps the unscaled picture, so each resize rescales from the original
            // rather than from an already scaled copy; when the culture is not Portuguese it is
            // replaced below by the English picture.
            imagemFundo = new Bitmap(global::CALDose.Properties.Resources.CaldosePT);
            Icon = global::CALDose.Properties.Resources.app;

            //Preenche a lista da estrutura dos exames do arquivo ArquivoNomesExames
            String[] vstr_aux2;
            String vstr_aux3;
            // The text is split on '\n', and the loop stops one element short because a final
            // newline leaves an empty last element. It also skips indexes 0 to 2, the title, blank
            // line and column-header line that option 2 writes at the top of this file.
            vstr_aux2 = global::CALDose.Properties.Resources.ArquivoNomesExames.Split('\n');
            strsListaDoArquivoNomesExames = new List<string>();
            for (i = 0; i < vstr_aux2.Length - 1; i++)
            {
                if (i > 2)
                {
                    // Splitting on '\n' alone leaves the '\r' of Windows line ends, which is
                    // removed here. The row is then passed through CGerais.StrComApenasUmEspaco,
                    // because option 3 splits these rows on single spaces and reads columns by
                    // index.
                    vstr_aux3 = vstr_aux2[i].TrimEnd('\r');
                    vstr_aux3 = CGerais.StrComApenasUmEspaco(vstr_aux3);
                    strsListaDoArquivoNomesExames.Add(vstr_aux3);
                }
            }

            //Preenche a lista de Imagens de Campos do Fantoma
            listaBitmapImagensCampos = new List<Bitmap>();
            // Female images: three standing views, one StaSB view, then three supine views; the
            // male set from 490 repeats the same order, so index i+7 holds the male counterpart of
            // index i.
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.FashSta_Frontal);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.FashSta_Frontal_PA);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.FashSta_Lateral);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.FashStaSB_Frontal);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.FashSup_Frontal);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.FashSup_Frontal_PA);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.FashSup_Lateral);

            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.MashSta_Frontal);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.MashSta_Frontal_PA);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.MashSta_Lateral);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.MashStaSB_Frontal);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.MashSup_Frontal);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.MashSup_Frontal_PA);
            listaBitmapImagensCampos.Add(global::CALDose.Properties.Resources.MashSup_Lateral);

            //Preenche a lista de Fatias Tansversais do Fantoma
            Byte[] vtbFantomas = global::CALDose.Properties.Resources.ArquivoImagensFantomas;

            listaCFantomaFatiasTransversais = new List<CFantoma>();
            listaPointChavesKFatiasTransversais = new List<Point>();

            // The first byte of the resource is the id of its first model block, and reading
            // starts at offset 4 because option 3 writes that id as a 4-byte integer.
            PreencheListas(vtbFantomas[0], 4, vtbFantomas);

            //Preenche a lista de Institution Identification e Examination Name: "nome do exame em inglês - nome do exame em português"
            strsListaIdExNomeExInglesPortugues_STA = new List<string>();
            // The ids match the first tab field of the Examinations rows, zero-padded to two
            // digits. Standing and supine exams have separate lists because some ids occur in only
            // one posture; for example 05 Cranium appears only here and 19 Small intestine only in
            // the SUP list.
            strsListaIdExNomeExInglesPortugues_STA.Add("01,Upper arm,Parte superior do braço");
            strsListaIdExNomeExInglesPortugues_STA.Add("02,Shoulder,Ombro");
            strsListaIdExNomeExInglesPortugues_STA.Add("03,Clavicle,Clavícula");
            strsListaIdExNomeExInglesPortugues_STA.Add("04,Scapula,Escápula");
            strsListaIdExNomeExInglesPortugues_STA.Add("05,Cranium,Crânio");
            strsListaIdExNomeExInglesPortugues_STA.Add("06,Cervical spine,Espinha cervical");
            strsListaIdExNomeExInglesPortugues_STA.Add("07,Thorarcic spine,Espinha torácica");
            strsListaIdExNomeExInglesPortugues_STA.Add("08,Lumbar spine,Espinha lombar");
            strsListaIdExNomeExInglesPortugues_STA.Add("11,Spine (thor. + lumbar),Espinha (torácica + lombar)");
            strsListaIdExNomeExInglesPortugues_STA.Add("12,Pelvis,Pélvis");
            strsListaIdExNomeExInglesPortugues_STA.Add("15,Thorax,Tórax");
            strsListaIdExNomeExInglesPortugues_STA.Add("16,Upper airways,Vias aéreas superiores");
            strsListaIdExNomeExInglesPortugues_STA.Add("17,Abdomen,Abdome");
            strsListaIdExNomeExInglesPortugues_STA.Add("18,Oesophagus,Esôfago");
            strsListaIdExNomeExInglesPortugues_STA.Add("20,Gall bladder,Vesícula Biliar");
            strsListaIdExNomeExInglesPortugues_STA.Add("22,Kidneys/Urinary bladder,Rins/Bexiga");

            strsListaIdExNomeExInglesPortugues_SUP = new List<string>();
            strsListaIdExNomeExInglesPortugues_SUP.Add("01,Upper arm,Parte superior do braço");
            strsListaIdExNomeExInglesPortugues_SUP.Add("02,Shoulder,Ombro");
            strsListaIdExNomeExInglesPortugues_SUP.Add("07,Thorarcic spine,Espinha torácica");
            strsListaIdExNomeExInglesPortugues_SUP.Add("08,Lumbar spine,Espinha lombar");
            strsListaIdExNomeExInglesPortugues_SUP.Add("09,Lumbo-sacral joint,Articulação lombo-sacral");
            strsListaIdExNomeExInglesPortugues_SUP.Add("10,Sacrum,Sacro");
            strsListaIdExNomeExInglesPortugues_SUP.Add("12,Pelvis,Pélvis");
            strsListaIdExNomeExInglesPortugues_SUP.Add("13,Hip joint,Articulação dos quadris");
            strsListaIdExNomeExInglesPortugues_SUP.Add("14,Upper leg,Parte superior da perna");
            strsListaIdExNomeExInglesPortugues_SUP.Add("15,Thorax,Tórax");
            strsListaIdExNomeExInglesPortugues_SUP.Add("17,Abdomen,Abdome");
            strsListaIdExNomeExInglesPortugues_SUP.Add("18,Oesophagus,Esôfago");
            strsListaIdExNomeExInglesPortugues_SUP.Add("19,Small intestine,Intestino delgado");
            strsListaIdExNomeExInglesPortugues_SUP.Add("21,Kidneys,Rins");
            strsListaIdExNomeExInglesPortugues_SUP.Add("23,Urinary bladder,Bexiga");
            strsListaIdExNomeExInglesPortugues_SUP.Add("24,Large intestine,Intestino grosso");

            //definição da separador dos números decimais;
            String separadorDecimal = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

            // The culture's decimal separator doubles as the language switch: "," keeps the
            // Portuguese designer texts, and any other separator switches labels, dialog titles,
            // title bar and background picture to English.
            if (separadorDecimal.Equals(",")) bLinguaPortuguesa = true; else bLinguaPortuguesa = false; //"."

            if (!bLinguaPortuguesa)
            {
                // A '.' culture parses "2.5" directly; separador is still set because later code
                // replaces '.' with it before calling Convert.
                separador = '.';
                legenda = "CALDose_X - Absorbed Dose Assessment for Diagnostic X-Ray Examinations";
                Text = legenda;
                toolStripMenuItemArquivo.Text = "File";
                toolStripMenuItemTAB.Text = "Create New ArquivosDadosTAB.txt File...";
                toolStripMenuItemArquivoDados.Text = "Create New ArquivoDados.txt File...";
                toolStripMenuItemNomesExames.Text = "Create New File ArquivoNomesExames.txt...";
                toolStripMenuItemBIN.Text = "Create New File ArquivoImagensFantomas.bin...";
                toolStripMenuItemCurvaRendimento.Text = "Create New File ArquivoCurvasRendimento.txt...";
                toolStripMenuItemVisualizar.Text = "Display Examination of Database...";
                toolStripMenuItemVisualizarPlanejar.Text = "Display Planned Examination...";
                toolStripMenuItemAjuda.Text = "Help";
                toolStripMenuItemFecharPrograma.Text = "Exit";
                toolStripMenuItemAjudaSobre.Text = string.Format("About {0}...", strVersao);

                buttonEntrar.Text = "Enter"; buttonFecharPrograma.Text = "Exit";
                openFileDialogTXT.Title = "Open Text File...";
                saveFileDialogJPG.Title = "Save Image File As...";

                imagemFundo = new Bitmap(global::CALDose.Properties.Resources.CaldoseEN);
            }
            else
            {
                // In Portuguese the designer title becomes legenda, so every later restore of Text
                // returns to it.
                separador = ',';
                legenda = Text;
            }

            //Dimensionamento do painel de fundo
            ClientSize = new Size((int)(0.99 * SystemInformation.VirtualScreen.Width), ((int)(0.9 * SystemInformation.VirtualScreen.Height)));
            // The window takes 99% of the virtual screen's width and 90% of its height; for
            // example 1920x1080 gives 1900x972 after the int casts, and the background is scaled
            // to that client area. Setting ClientSize raises Resize, but bDesenhar is still false
            // then, so the handler only moves the buttons.
            BackgroundImage = new Bitmap(imagemFundo, ClientSize);

            //Preenche a lista de Exams do arquivo Exams.txt
            String[] vstr_aux = global::CALDose.Properties.Resources.Examinations_5.Split('\n');
            strsListaDoArquivoExaminations5 = new List<string>();
            for (i = 0; i < vstr_aux.Length - 1; i++)
            {
                String vstr_aux6 = vstr_aux[i];
                if (i == 0)
                {
                    vstr_aux2 = vstr_aux6.Split('\t');
                    vstr_aux2 = vstr_aux2[1].Split(' ');
                    vstr_aux6 = vstr_aux2[vstr_aux2.Length - 1].Replace('.', separador);
                    filtragemAluminio = Convert.ToSingle(vstr_aux6);
                }
                else if (i > 1) strsListaDoArquivoExaminations5.Add(vstr_aux6.TrimEnd('\r'));
            }

            // These are bare file names: the tool branches join them with the Dados or project
            // folder, while buttonEntrar_Click passes two of them to CGerais.Converte as they are.
            strArquivoDados = "ArquivoDados.txt";
            strArquivoNomesExames = "ArquivoNomesExames.txt";
            strArquivoCurvasRendimento = "ArquivoCurvasRendimento.txt";
            strArquivoDadosTAB = "ArquivosDadosTAB.txt";
            strArquivoImagensFantomas = "ArquivoImagensFantomas.bin";

            int i3aux;
            String[] vstr_aux8, vstr_aux5;
            // Only this branch sets the folder paths, strsLista4Fantomas and the .sgi paths. Menu
            // options 0 to 4 rely on those values, which is why the other branches disable or hide
            // them.
            if (idDebugRelease == 0)
            {
                //Procurando o caminho da pasta Dados para montar a Tabela e os vetores dos 4 Fantoma
                strCaminhoPastaDados = Directory.GetCurrentDirectory();
                vstr_aux8 = strCaminhoPastaDados.Split('\\');
                vstr_aux5 = Directory.GetDirectories(strCaminhoPastaDados);

                String dada = "Dados";
                // Walks the directory tree from the working directory until it finds a
                // subdirectory whose path contains "dados", "Dados" or "DADOS". Segments are cut
                // with Remove(IndexOf(segment)), which cuts at the first place that segment's text
                // occurs anywhere in the path.
                while (true)
                {
                    // A directory with no subdirectories cannot hold the Dados folder, so its last
                    // segment is cut and the parent is listed instead; for example "C:\a\b"
                    // becomes "C:\a\".
                    if (vstr_aux5.Length == 0)
                    {
                        strCaminhoPastaDados = strCaminhoPastaDados.Remove(strCaminhoPastaDados.IndexOf(vstr_aux8[vstr_aux8.Length - 1]));
                        vstr_aux5 = Directory.GetDirectories(strCaminhoPastaDados);
                        vstr_aux8 = strCaminhoPastaDados.Split('\\');
                    }
                    else
                    {
                        i3aux = 0;
                        while (true)
                        {
                            // Contains tests the subdirectory's whole path, not only its final
                            // name.
                            if (vstr_aux5[i3aux].Contains("dados") || vstr_aux5[i3aux].Contains("Dados") || vstr_aux5[i3aux].Contains("DADOS"))
                            {
                                // The scanned directory, minus its final character, becomes the
                                // project folder, and the matching subdirectory becomes the Dados
                                // folder. dada takes that folder's real last segment so that the
                                // test at 648 ends the search.
                                strCaminhoPastaProjeto = strCaminhoPastaDados.Substring(0, strCaminhoPastaDados.Length - 1);
                                strCaminhoPastaDados = vstr_aux5[i3aux];
                                vstr_aux8 = strCaminhoPastaDados.Split('\\');
                                dada = vstr_aux8[vstr_aux8.Length - 1];
                                break;
                            }
                            else if (i3aux == (vstr_aux5.Length - 1))
                            {
                                // When the last subdirectory has been checked without a match, the
                                // path is cut at its second-to-last segment and the scan restarts
                                // there; for example "C:\a\b" splits into C:, a and b and is cut
                                // to "C:\".
                                strCaminhoPastaDados = strCaminhoPastaDados.Remove(strCaminhoPastaDados.IndexOf(vstr_aux8[vstr_aux8.Length - 2]));
                                vstr_aux5 = Directory.GetDirectories(strCaminhoPastaDados);
                                vstr_aux8 = strCaminhoPastaDados.Split('\\');
                            }
                            else
                            {
                                i3aux++;
                                continue;
                            }
                            // Reached after a match or a cut, leaving the inner scan so that the
                            // outer loop can re-test the path.
                            break;
                        }
                    }
                    // The outer loop ends once the current path contains dada, which starts as
                    // "Dados" and, after a match, holds the found folder's own name.
                    if (strCaminhoPastaDados.Contains(dada)) break;
                }

                // The two lists are parallel: entry k of lStr_aux holds
                // "id,name,posture,projection", and entry k of lStr_aux2 holds the three trailing
                // fields of the same Examinations row, so entries must always be appended in
                // pairs.
                List<string> lStr_aux = new List<string>(), lStr_aux2 = new List<string>();

                String strCoord, strIden, strFrenteTrasD, strFrenteTrasE, strFrenteTras, strTudoJunto, strNomeAlternativo;
                int idExame;
                String[] vstr_aux9, vstr_aux4, vstr_aux12, vstr_aux10, vstr_aux11, vstr_aux7;
                // Each Examinations row is tab-separated: field 0 is the id, field 1 holds one or
                // two comma-separated names, field 2 is STA or SUP, field 3 holds one or two
                // comma-separated projections, and the last three fields hold the slash-separated
                // values used below.
                for (int i1aux = 0; i1aux < strsListaDoArquivoExaminations5.Count; i1aux++)
                {
                    String termo = strsListaDoArquivoExaminations5[i1aux];
                    vstr_aux8 = termo.Split('\t');
                    idExame = Convert.ToInt32(vstr_aux8[0]);
                    // For example, id 5 gives "05" and id 15 stays "15", matching the two-digit
                    // ids of the _STA and _SUP lists.
                    strIden = idExame < 10 ? string.Format("0{0}", idExame) : idExame.ToString();
                    vstr_aux9 = vstr_aux8[1].Split(',');
                    strCoord = vstr_aux8[2];
                    vstr_aux4 = vstr_aux8[3].Split(',');
                    strFrenteTrasE = vstr_aux8[vstr_aux8.Length - 3];
                    strFrenteTrasD = vstr_aux8[vstr_aux8.Length - 2];
                    strFrenteTras = vstr_aux8[vstr_aux8.Length - 1];

                    // A single name gives one entry per projection. With two names, the second
                    // name is derived and every name/projection pair gets its own entry.
                    if (vstr_aux9.Length == 1)
                    {
                        lStr_aux.Add(string.Format("{0},{1},{2},{3}", strIden, vstr_aux9[0], strCoord, vstr_aux4[0]));
                        lStr_aux2.Add(string.Format("{0},{1},{2}", strFrenteTrasE, strFrenteTrasD, strFrenteTras));
                        if (vstr_aux4.Length > 1)
                        {
                            lStr_aux.Add(string.Format("{0},{1},{2},{3}", strIden, vstr_aux9[0], strCoord, vstr_aux4[1]));
                            lStr_aux2.Add(string.Format("{0},{1},{2}", strFrenteTrasE, strFrenteTrasD, strFrenteTras));
                        }
                    }
                    else
                    {
                        // The alternative name replaces the first name's last word with the
                        // trimmed second name. For example, "Shoulder right, left" with
                        // projections "AP, PA" yields entries in the order right/AP, right/PA,
                        // left/AP, left/PA; the second projection keeps its leading space until
                        // the Trim at 713.
                        vstr_aux12 = vstr_aux9[0].Split(' ');
                        strNomeAlternativo = vstr_aux9[0].Replace(vstr_aux12[vstr_aux12.Length - 1], vstr_aux9[1].Trim());
                        lStr_aux.Add(string.Format("{0},{1},{2},{3}", strIden, vstr_aux9[0], strCoord, vstr_aux4[0]));
                        lStr_aux2.Add(string.Format("{0},{1},{2}", strFrenteTrasE, strFrenteTrasD, strFrenteTras));
                        if (vstr_aux4.Length == 1)
                        {
                            lStr_aux.Add(string.Format("{0},{1},{2},{3}", strIden, strNomeAlternativo, strCoord, vstr_aux4[0]));
                            lStr_aux2.Add(string.Format("{0},{1},{2}", strFrenteTrasE, strFrenteTrasD, strFrenteTras));
                        }
                        else
                        {
                            lStr_aux.Add(string.Format("{0},{1},{2},{3}", strIden, vstr_aux9[0], strCoord, vstr_aux4[1]));
                            lStr_aux2.Add(string.Format("{0},{1},{2}", strFrenteTrasE, strFrenteTrasD, strFrenteTras));
                            lStr_aux.Add(string.Format("{0},{1},{2},{3}", strIden, strNomeAlternativo, strCoord, vstr_aux4[0]));
                            lStr_aux2.Add(string.Format("{0},{1},{2}", strFrenteTrasE, strFrenteTrasD, strFrenteTras));
                            lStr_aux.Add(string.Format("{0},{1},{2},{3}", strIden, strNomeAlternativo, strCoord, vstr_aux4[1]));
                            lStr_aux2.Add(string.Format("{0},{1},{2}", strFrenteTrasE, strFrenteTrasD, strFrenteTras));
                        }
                    }
                }

                // Each entry becomes two "key E D T" lines, one per model. STA rows give keys
                // starting with 1 and 3, and SUP rows keys starting with 2 and 4, the same model
                // ids that option 3 writes into the binary file.
                strsLista4Fantomas = new List<string>();
                string strFrenteTras2 = null;
                // This loop runs only once: its break follows the for loop, and the return inside
                // the for loop leaves the constructor.
                while (true)
                {
                    for (int i7aux = 0; i7aux < lStr_aux.Count; i7aux++)
                    {
                        vstr_aux8 = lStr_aux[i7aux].Split(',');
                        vstr_aux11 = lStr_aux2[i7aux].Split(',');
                        // A trailing field with '/' holds one part per model: index 1 feeds the
                        // keys starting with 1 and 2, and index 0 feeds those starting with 3 and
                        // 4.
                        vstr_aux7 = vstr_aux11[0].Split('/');
                        vstr_aux10 = vstr_aux11[1].Split('/');
                        vstr_aux12 = vstr_aux11[2].Split('/');
                        // The key joins the model digit, the two-digit id and the trimmed
                        // projection; for example id 15 with AP gives "115AP" for the first model
                        // and "315AP" for the third.
                        strFrenteTras2 = (vstr_aux8[3].Trim());

                        if (vstr_aux8[2].Equals("STA"))
                        {
                            strTudoJunto = string.Format("1{0}{1}", vstr_aux8[0], strFrenteTras2);
                            strFrenteTras = vstr_aux7[1];
                            // A field without '/' is shared by both models: "0" stays "0", and any
                            // other value is replaced by this model's fixed default. With '/', the
                            // model's part may be "a-b"; the left value is taken for names
                            // containing "right" and the right value otherwise.
                            if (vstr_aux10.Length == 1) strFrenteTrasE = (vstr_aux10[0].Equals("0")) ? "0" : "221"; //FASH Frontal Oblíquo
                            else
                            {
                                vstr_aux5 = vstr_aux10[1].Split('-');
                                if (vstr_aux5.Length == 1) strFrenteTrasE = vstr_aux5[0];
                                else
                                    strFrenteTrasE = vstr_aux8[1].Contains("right") ? vstr_aux5[0] : vstr_aux5[1];
                            }

                            // The middle trailing field follows the same rule, without the
                            // right/left choice.
                            if (vstr_aux12.Length == 1) strFrenteTrasD = (vstr_aux12[0].Equals("0")) ? "0" : "128";
                            else strFrenteTrasD = vstr_aux12[1];
                            strsLista4Fantomas.Add(string.Format("{0} {1} {2} {3}", strTudoJunto, strFrenteTrasE, strFrenteTrasD, strFrenteTras));

                            // The second line of a STA entry, built from index 0 of each
                            // slash-separated field and using its own defaults.
                            strTudoJunto = string.Format("3{0}{1}", vstr_aux8[0], strFrenteTras2);
                            strFrenteTras = vstr_aux7[0];
                            if (vstr_aux10.Length == 1) strFrenteTrasE = (vstr_aux10[0].Equals("0")) ? "0" : "239"; //MASH Frontal Oblíquo
                            else
                            {
                                vstr_aux5 = vstr_aux10[0].Split('-');
                                if (vstr_aux5.Length == 1) strFrenteTrasE = vstr_aux5[0];
                                else
                                    strFrenteTrasE = vstr_aux8[1].Contains("right") ? vstr_aux5[0] : vstr_aux5[1];
                            }

                            if (vstr_aux12.Length == 1) strFrenteTrasD = (vstr_aux12[0].Equals("0")) ? "0" : "129";
                            else strFrenteTrasD = vstr_aux12[0];
                            strsLista4Fantomas.Add(string.Format("{0} {1} {2} {3}", strTudoJunto, strFrenteTrasE, strFrenteTrasD, strFrenteTras));
                        }
                        else if (vstr_aux8[2].Equals("SUP"))
                        {
                            // SUP rows repeat the STA logic, using model digits 2 and 4 and their
                            // own defaults.
                            strTudoJunto = string.Format("2{0}{1}", vstr_aux8[0], strFrenteTras2);
                            strFrenteTras = vstr_aux7[1];
                            if (vstr_aux10.Length == 1) strFrenteTrasE = (vstr_aux10[0].Equals("0")) ? "0" : "260"; //FASH Frontal Oblíquo
                            else
                            {
                                vstr_aux5 = vstr_aux10[1].Split('-');
                                if (vstr_aux5.Length == 1) strFrenteTrasE = vstr_aux5[0];
                                else
                                    strFrenteTrasE = vstr_aux8[1].Contains("right") ? vstr_aux5[0] : vstr_aux5[1];
                            }

                            if (vstr_aux12.Length == 1) strFrenteTrasD = (vstr_aux12[0].Equals("0")) ? "0" : "104";
                            else strFrenteTrasD = vstr_aux12[1];
                            strsLista4Fantomas.Add(string.Format("{0} {1} {2} {3}", strTudoJunto, strFrenteTrasE, strFrenteTrasD, strFrenteTras));

                            strTudoJunto = string.Format("4{0}{1}", vstr_aux8[0], strFrenteTras2);
                            strFrenteTras = vstr_aux7[0];
                            if (vstr_aux10.Length == 1) strFrenteTrasE = (vstr_aux10[0].Equals("0")) ? "0" : "263"; //MASH Frontal Oblíquo
                            else
                            {
                                vstr_aux5 = vstr_aux10[0].Split('-');
                                if (vstr_aux5.Length == 1) strFrenteTrasE = vstr_aux5[0];
                                else
                                    strFrenteTrasE = vstr_aux8[1].Contains("right") ? vstr_aux5[0] : vstr_aux5[1];
                            }
                            if (vstr_aux12.Length == 1) strFrenteTrasD = (vstr_aux12[0].Equals("0")) ? "0" : "118";
                            else strFrenteTrasD = vstr_aux12[0];
                            strsLista4Fantomas.Add(string.Format("{0} {1} {2} {3}", strTudoJunto, strFrenteTrasE, strFrenteTrasD, strFrenteTras));
                        }
                        else
                        {
                            // Any posture other than STA or SUP stops construction here. The .sgi
                            // paths stay null and bDesenhar stays false, so later resizes no
                            // longer rescale the background.
                            MessageBox.Show("Problemas na lista strsLista4Fantomas!!!");
                            return;
                        }
                    }
                    break;
                }

                // Full paths of the four oblique phantom files in the Dados folder; menu option 3
                // loads them.
                NomeFaxhStaObliquo = strCaminhoPastaDados + "\\FASH2_sta_221_128_1354.sgi";
                NomeFaxhSupObliquo = strCaminhoPastaDados + "\\FASH2_sup_260_104_1354.sgi";
                NomeMaxhStaObliquo = strCaminhoPastaDados + "\\MASH3_sta_237_127_1462.sgi";
                NomeMaxhSupObliquo = strCaminhoPastaDados + "\\MASH3_sup_263_118_1462.sgi";
            }
            else
            {
                if (idDebugRelease == 1)
                {
                    // With idDebugRelease == 1 only the two viewing items stay usable, because the
                    // creation items need folder paths that only branch 0 sets.
                    toolStripMenuItemTAB.Enabled = false; toolStripMenuItemArquivoDados.Enabled = false; toolStripMenuItemNomesExames.Enabled = false;
                    toolStripMenuItemBIN.Enabled = false; toolStripMenuItemCurvaRendimento.Enabled = false; toolStripMenuItemVisualizar.Enabled = true;
                    toolStripMenuItemVisualizarPlanejar.Enabled = true;
                }
                else toolStripMenuItemArquivo.Visible = false;

            }

            // Set last so that resizes during construction keep the background scaled to
            // ClientSize; from here on every resize rescales imagemFundo.
            bDesenhar = true;
        }//EncerraConstrutor
         //**************************************************************************************************************************************************************************************************
        //**************************************************************************************************************************************************************************************************
        private void buttonFecharPrograma_Click(object sender, EventArgs e)
        {
            // Application.Exit closes every open form, including the non-modal windows opened with
            // Show; both Sair menu items are also wired to this handler.
            Application.Exit();
        }
        //------------------------------------------------
        private void arquivosToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each File menu item carries its option number, 0 to 6, as a string in Tag, and the
            // branches below are chosen by that number.
            int idForm1Indicacao = Convert.ToInt16(((ToolStripMenuItem)sender).Tag);
            string strMsg = null, strAux, strAux2, strAux3;
            String[] vstr1, vstr2, vstrAux3;
            DialogResult result;

            /*-----------------------------------------------------CRIAR NOVO ARQUIVO TAB.TXT-------------------------------------*/
            if (idForm1Indicacao < 2)
            {
                // Options 0 and 1 share the open dialog and differ only in its title, the
                // CGeraisCALDose method called and the output file name.
                if (idForm1Indicacao == 0) openFileDialogTXT.Title = "Abrir um dos arquivos TAB...";
                else if (idForm1Indicacao == 1) openFileDialogTXT.Title = "Abrir um dos arquivos ESAK, INAK ou AKAP...";
                if (openFileDialogTXT.ShowDialog() == DialogResult.OK)
                {
                    Update();
                    // The chosen file must sit two folders below the folder that is passed on. For
                    // example, "C:\p\Dados\TAB\a.txt" splits into five segments, the third from
                    // the end is "Dados", and the text before it, without the final backslash,
                    // gives "C:\p".
                    vstr1 = openFileDialogTXT.FileName.Split('\\');
                    //Endereço do arquivo TAB/ESAK com extensão .txt, DEVE ser salvo em uma pasta com nome Dados.
                    strAux = openFileDialogTXT.FileName.Substring(0, openFileDialogTXT.FileName.IndexOf(vstr1[vstr1.Length - 3]) - 1);
                    // A wait cursor is shown while CGeraisCALDose builds the file; the form
                    // itself, the source folder, both configured folders and the output name are
                    // passed to it.
                    Cursor = Cursors.WaitCursor;
                    if (idForm1Indicacao == 0)
                    {
                        CGeraisCALDose.CriarNovoArquivoDadosTAB(this, strAux, strCaminhoPastaProjeto, strCaminhoPastaDados, strArquivoDadosTAB);
                        strMsg = string.Format("Os dados foram salvos no arquivo {0}, nas pastas\n{1}\ne\n{2}\nDeseja fechar o CALDose?", strArquivoDadosTAB, strCaminhoPastaDados, strCaminhoPastaProjeto);
                    }
                    else if (idForm1Indicacao == 1)
                    {
                        CGeraisCALDose.CriarNovoArquivoDadosESAK_INAK_KAP(this, strAux, strCaminhoPastaProjeto, strCaminhoPastaDados, strArquivoDados);
                        strMsg = string.Format("Os dados foram salvos no arquivo {0}, nas pastas\n{1}\ne\n{2}\nDeseja fechar o CALDose?", strArquivoDados, strCaminhoPastaDados, strCaminhoPastaProjeto);

                    }
                    // The title is restored to legenda after the tool run, and answering Yes
                    // closes this window.
                    Cursor = Cursors.Default; Text = legenda;
                    result = MessageBox.Show(strMsg, "Fim de Execução!", MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes) Close();
                }
            }

            /*-----------------------------------------------CRIAR NOVO ARQUIVO NOMESEXAMES.TXT-----------------------------------*/
            else if (idForm1Indicacao == 2)
            {
                // Update processes pending paints so that the closed menu's area is redrawn before
                // the long read loop blocks the UI thread.
                Update();

                // Reads ArquivosDadosTAB.txt from the Dados folder and writes the exam-name table
                // to the project folder. The three header lines written next are the ones the
                // constructor skips when it reads the embedded copy.
                FileStream fs = new FileStream(string.Format("{0}\\{1}", strCaminhoPastaDados, strArquivoDadosTAB), FileMode.Open, FileAccess.Read);
                StreamReader sr = new StreamReader(fs);

                FileStream fs2 = new FileStream(string.Format("{0}\\{1}", strCaminhoPastaProjeto, strArquivoNomesExames), FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs2);
                // The format has one left-aligned 18-character key column and eleven right-aligned
                // 8-character columns. vstrAux3 holds the twelve values in header order, CHAVE at
                // index 0 through KVP at index 11.
                strMsg = "{0,-18}{1,8}{2,8}{3,8}{4,8}{5,8}{6,8}{7,8}{8,8}{9,8}{10,8}{11,8}";
                string strAux4 = "Chave: ", strAux5 = "SOURCE AT: ", strAux6 = "SOURCE-TO-SKIN: ", strAux7 = "FIELD SIZE IN DETECTOR PLANE: ", strAux8 = "SPECTRUM NO. ";
                String[] vstrAux, vstrAux2;
                vstrAux3 = new String[12];

                sw.WriteLine("DADOS ADICIONAIS DE ENTRADA");
                sw.WriteLine();
                sw.WriteLine(strMsg, "CHAVE", "XS", "YS", "ZS", "XCAMPO", "YCAMPO", "ZCAMPO", "FW", "FH", "FDD", "FSD", "KVP");
                Text = string.Format("Obtendo o arquivo {0}...", strArquivoNomesExames);
                Cursor = Cursors.WaitCursor;

                while (true)
                {
                    strAux2 = sr.ReadLine();

                    // A record starts at a line containing "Chave: ". Its second space-separated
                    // word is the key: character 3 (a1) is compared with projection codes below,
                    // and characters 8 to 10 are stored as the FDD column.
                    if (!string.IsNullOrEmpty(strAux2) && strAux2.Contains(strAux4))
                    {
                        vstrAux = strAux2.Split(' ');
                        vstrAux3[0] = vstrAux[1];
                        int a1 = Convert.ToInt32(vstrAux3[0].Substring(3, 1)); vstrAux3[9] = vstrAux3[0].Substring(8, 3);
                        // Searches for the model line whose key, with its projection replaced by a
                        // digit, prefixes the TAB key. AP gives 1, PA gives 2, LAT takes a1 when
                        // a1 is 3 or 4, and AP-obl takes a1 when it is above 4; for example
                        // "115AP" becomes "1151". The first match copies its three values into
                        // XCAMPO, YCAMPO and ZCAMPO.
                        for (int i = 0; i < strsLista4Fantomas.Count; i++)
                        {
                            String termo = strsLista4Fantomas[i];
                            vstrAux2 = termo.Split(' ');
                            strAux = vstrAux2[0].Substring(0, 3);
                            // "AP-obl" also contains "AP", so the oblique case has to be tested
                            // inside the AP branch.
                            if (vstrAux2[0].Contains("AP"))
                            {
                                if (vstrAux2[0].Contains("AP-obl"))
                                {
                                    if (a1 > 4) strAux = strAux + a1;
                                }
                                else strAux = strAux + 1;
                            }
                            else if (vstrAux2[0].Contains("PA")) strAux = strAux + 2;
                            else if (vstrAux2[0].Contains("LAT"))
                            {
                                if (a1 > 2 && a1 < 5) strAux = strAux + a1;
                            }
                            // When no digit was appended, only the three-character prefix is
                            // compared, so the first line with the same model and id matches.
                            if (strAux.Equals((vstrAux3[0].Substring(0, strAux.Length))))
                            {
                                vstrAux3[4] = vstrAux2[1];
                                vstrAux3[5] = vstrAux2[2];
                                vstrAux3[6] = vstrAux2[3];
                                break;
                            }
                        }
                        int a8;
                        // Reads the record's following lines up to its SPECTRUM line, taking
                        // coordinates and sizes from the words that contain a decimal point.
                        while (true)
                        {
                            strAux2 = sr.ReadLine();
                            // The first three words containing '.' become XS, YS and ZS.
                            if (strAux2.Contains(strAux5))
                            {
                                a1 = a8 = 0;
                                vstrAux2 = strAux2.Split(' ');
                                while ((a1 < 3) && (a8 < vstrAux2.Length))
                                {
                                    if (vstrAux2[a8].Contains('.'))
                                    {
                                        vstrAux3[a1 + 1] = vstrAux2[a8];
                                        a1++;
                                    }
                                    a8++;
                                }
                            }
                            else if (strAux2.Contains(strAux6))
                            {
                                // The first word containing '.' becomes FSD.
                                a8 = 0;
                                vstrAux2 = strAux2.Split(' ');
                                while (a8 < vstrAux2.Length)
                                {
                                    if (vstrAux2[a8].Contains('.'))
                                    {
                                        vstrAux3[vstrAux3.Length - 2] = vstrAux2[a8];
                                        break;
                                    }
                                    else a8++;
                                }
                            }
                            else if (strAux2.Contains(strAux7))
                            {
                                // The first two words containing '.' become FW and FH.
                                a1 = a8 = 0;
                                vstrAux2 = strAux2.Split(' ');
                                while ((a1 < 2) && (a8 < vstrAux2.Length))
                                {
                                    if (vstrAux2[a8].Contains('.'))
                                    {
                                        vstrAux3[a1 + 7] = vstrAux2[a8];
                                        a1++;
                                    }
                                    a8++;
                                }
                            }
                            else if (strAux2.Contains(strAux8))
                            {
                                // The fourth non-empty word becomes KVP; for example, "SPECTRUM
                                // NO. 7 80" gives the words SPECTRUM, NO., 7 and 80, so "80" is
                                // stored.
                                a1 = a8 = 0;
                                vstrAux2 = strAux2.Split(' ');
                                while (a8 < vstrAux2.Length)
                                {
                                    if ((!vstrAux2[a8].Equals("")) && (a1 < 4))
                                    {
                                        if (a1 == 3)
                                        {
                                            vstrAux3[vstrAux3.Length - 1] = vstrAux2[a8];
                                            break;
                                        }
                                        a1++;
                                    }
                                    a8++;
                                }
                                // Every column must be filled before the row is written; a null
                                // entry aborts with an exception.
                                a1 = 0;
                                while (true)
                                {
                                    if (vstrAux3[a1] == null)
                                        throw new Exception("Problemas na criação do arquivo ArquivoNomesExames.txt!");
                                    a1++;
                                    if (a1 >= vstrAux3.Length) break;
                                }
                                // The SPECTRUM line ends the record: the row is written and the
                                // inner loop is left, while every other line continues the record.
                                sw.WriteLine(strMsg, vstrAux3);
                                break;
                            }
                            continue;
                        }
                    }
                    // ReadLine returns null at end of file, which ends the outer loop.
                    if (strAux2 == null) break;
                }
                // The writer is flushed and closed so the last rows reach the file; the message
                // names the project folder.
                sr.Close(); fs.Close(); sw.Flush(); sw.Close(); fs2.Close();
                Cursor = Cursors.Default; Text = legenda;
                MessageBox.Show(string.Format("Arquivo {0} salvo em {1}", strArquivoNomesExames, strCaminhoPastaProjeto));
            }

            /*-----------------------------------------------CRIAR NOVO ARQUIVO BIN.BIN-------------------------------------*/
            else if (idForm1Indicacao == 3)
            {
                // Builds ArquivoImagensFantomas.bin from the embedded exam-name table loaded at
                // start-up, not from a file just written by option 2, so that resource must
                // already hold the wanted rows.
                Cursor = Cursors.WaitCursor; Text = "Obtendo o arquivo binário com as imagens dos 4 fantomas...";
                String strAjuda = "1234", strAux11 = null;
                List<string> lStrFash_Sta = new List<string>(), lStrFash_Sup = new List<string>(), lStrMash_Sta = new List<string>(), lStrMash_Sup = new List<string>();
                int i8aux = 0, i9aux1 = 0, i9aux2 = 0, i9aux3 = 0, i9aux4 = 0;
                // A row is taken only when its key character 3 is above 4 and its first three
                // characters differ from those of the last accepted row, so a run of consecutive
                // rows for one model and exam contributes a single slice.
                for (int i11aux = 0; i11aux < strsListaDoArquivoNomesExames.Count; i11aux++)
                {
                    strAux11 = strsListaDoArquivoNomesExames[i11aux];
                    vstrAux3 = strAux11.Split(' ');
                    // Word 0 is the key and its first character is the model digit; word 6 is the
                    // ZCAMPO column that option 2 writes.
                    string strPosteroAnteroAux = vstrAux3[0], strFonteAux = strPosteroAnteroAux.Substring(0, 1); //Fash, Fsup, Mash ou Msup
                    strAux2 = vstrAux3[6];
                    i8aux = Convert.ToInt32(strPosteroAnteroAux.Substring(3, 1));
                    string strObliquidAux = strPosteroAnteroAux.Substring(6, 1);
                    if (i8aux > 4 && !strAjuda.Substring(0, 3).Equals(strPosteroAnteroAux.Substring(0, 3)))
                    {
                        // Stored as "key4 ZCAMPO index": key4 is the first three key characters
                        // plus character 6, for example "115" and "3" give "1153", and index
                        // counts each model's accepted rows from 0.
                        strAjuda = strPosteroAnteroAux.Substring(0, 3) + strObliquidAux;
                        // Model digit 1 goes to Fash_Sta, 2 to Fash_Sup, 3 to Mash_Sta, and any
                        // other digit to Mash_Sup.
                        if (strFonteAux.Equals("1"))
                        {
                            lStrFash_Sta.Add(string.Format("{0} {1} {2}", strAjuda, strAux2, i9aux1.ToString()));
                            i9aux1++;
                        }
                        else if (strFonteAux.Equals("2"))
                        {
                            lStrFash_Sup.Add(string.Format("{0} {1} {2}", strAjuda, strAux2, i9aux2.ToString()));
                            i9aux2++;
                        }
                        else if (strFonteAux.Equals("3"))
                        {
                            lStrMash_Sta.Add(string.Format("{0} {1} {2}", strAjuda, strAux2, i9aux3.ToString()));
                            i9aux3++;
                        }
                        else
                        {
                            lStrMash_Sup.Add(string.Format("{0} {1} {2}", strAjuda, strAux2, i9aux4.ToString()));
                            i9aux4++;
                        }
                    }
                }
                // All four .sgi phantoms are loaded whether or not any row selected them; their
                // row and column counts size the output phantoms.
                CFantoma f_Fash_Sta_Obliquo = new CFantoma(NomeFaxhStaObliquo),
                        f_Fash_Sup_Obliquo = new CFantoma(NomeFaxhSupObliquo),
                        f_Mash_Sta_Obliquo = new CFantoma(NomeMaxhStaObliquo),
                        f_Mash_Sup_Obliquo = new CFantoma(NomeMaxhSupObliquo),
                        fAux_Fash_Sta = null, fAux_Fash_Sup = null, fAux_Mash_Sta = null, fAux_Mash_Sup = null;

                // A model with no selected rows gets no output phantom and no block in the file.
                if (i9aux1 > 0)
                {
                    fAux_Fash_Sta = new CFantoma((UInt32)i9aux1, f_Fash_Sta_Obliquo.Linhas, f_Fash_Sta_Obliquo.Colunas);
                    for (int i9aux5 = 0; i9aux5 < i9aux1; i9aux5++)
                    {
                        strAux11 = lStrFash_Sta[i9aux5];
                        vstrAux3 = strAux11.Split(' ');
                        // CGerais.Adicao receives the row's ZCAMPO value, the source phantom, the
                        // target slice index and the target phantom; slice k of the output
                        // corresponds to entry k of the model's list.
                        CGerais.Adicao(Convert.ToUInt32(vstrAux3[1]), f_Fash_Sta_Obliquo, (UInt32)i9aux5, fAux_Fash_Sta);
                    }
                }

                if (i9aux2 > 0)
                {
                    fAux_Fash_Sup = new CFantoma((UInt32)i9aux2, f_Fash_Sup_Obliquo.Linhas, f_Fash_Sup_Obliquo.Colunas);
                    for (int i9aux6 = 0; i9aux6 < i9aux2; i9aux6++)
                    {
                        strAux11 = lStrFash_Sup[i9aux6];
                        vstrAux3 = strAux11.Split(' ');
                        CGerais.Adicao(Convert.ToUInt32(vstrAux3[1]), f_Fash_Sup_Obliquo, (UInt32)i9aux6, fAux_Fash_Sup);
                    }
                }

                if (i9aux3 > 0)
                {
                    fAux_Mash_Sta = new CFantoma((UInt32)i9aux3, f_Mash_Sta_Obliquo.Linhas, f_Mash_Sta_Obliquo.Colunas);
                    for (int i9aux7 = 0; i9aux7 < i9aux3; i9aux7++)
                    {
                        strAux11 = lStrMash_Sta[i9aux7];
                        vstrAux3 = strAux11.Split(' ');
                        CGerais.Adicao(Convert.ToUInt32(vstrAux3[1]), f_Mash_Sta_Obliquo, (UInt32)i9aux7, fAux_Mash_Sta);
                    }
                }

                if (i9aux4 > 0)
                {
                    fAux_Mash_Sup = new CFantoma((UInt32)i9aux4, f_Mash_Sup_Obliquo.Linhas, f_Mash_Sup_Obliquo.Colunas);
                    for (int i9aux8 = 0; i9aux8 < i9aux4; i9aux8++)
                    {
                        strAux11 = lStrMash_Sup[i9aux8];
                        vstrAux3 = strAux11.Split(' ');
                        CGerais.Adicao(Convert.ToUInt32(vstrAux3[1]), f_Mash_Sup_Obliquo, (UInt32)i9aux8, fAux_Mash_Sup);
                    }
                }

                // The layout is repeated for each model present: an Int32 model id, the columns,
                // rows and slices, the voxel bytes, and then an Int32 key4 and an Int32 index per
                // slice. PreencheListas reads exactly this back, and FileMode.Create overwrites an
                // existing file.
                FileStream fsImagens = new FileStream(string.Format("{0}\\{1}", strCaminhoPastaProjeto, strArquivoImagensFantomas), FileMode.Create);
                BinaryWriter br = new BinaryWriter(fsImagens);

                if (i9aux1 > 0) //Fash Sta
                {
                    // The id is written as a 4-byte little-endian Int32, so its value sits in the
                    // first byte; the reader takes that byte and skips all four.
                    br.Write(1);
                    br.Write(fAux_Fash_Sta.Colunas);
                    br.Write(fAux_Fash_Sta.Linhas);
                    br.Write(fAux_Fash_Sta.Fatias);
                    // Buf1D is written without a length prefix; the reader derives its size from
                    // the three dimensions written just before it.
                    br.Write(fAux_Fash_Sta.Buf1D);
                    for (int i9aux9 = 0; i9aux9 < i9aux1; i9aux9++)
                    {
                        strAux11 = lStrFash_Sta[i9aux9];
                        vstrAux3 = strAux11.Split(' ');
                        //Salvando os dados equivalentes a cada fatia do fantoma relacionada com o i
                        br.Write(Convert.ToInt32(vstrAux3[0]));
                        // key4 must be all digits for Convert.ToInt32; once read back it becomes
                        // the slice's X in listaPointChavesKFatiasTransversais, and the index
                        // becomes its Y.
                        br.Write(Convert.ToInt32(vstrAux3[2]));
                    }
                }

                if (i9aux2 > 0) //Fash Sup
                {
                    br.Write(2);
                    br.Write(fAux_Fash_Sup.Colunas);
                    br.Write(fAux_Fash_Sup.Linhas);
                    br.Write(fAux_Fash_Sup.Fatias);
                    br.Write(fAux_Fash_Sup.Buf1D);
                    for (int i9aux9 = 0; i9aux9 < i9aux2; i9aux9++)
                    {
                        strAux11 = lStrFash_Sup[i9aux9];
                        vstrAux3 = strAux11.Split(' ');
                        //Salvando os dados equivalentes a cada fatia do fantoma relacionada com o i
                        br.Write(Convert.ToInt32(vstrAux3[0]));
                        br.Write(Convert.ToInt32(vstrAux3[2]));
                    }
                }

                if (i9aux3 > 0) //Mash Sta
                {
                    br.Write(3);
                    br.Write(fAux_Mash_Sta.Colunas);
                    br.Write(fAux_Mash_Sta.Linhas);
                    br.Write(fAux_Mash_Sta.Fatias);
                    br.Write(fAux_Mash_Sta.Buf1D);
                    for (int i9aux9 = 0; i9aux9 < i9aux3; i9aux9++)
                    {
                        strAux11 = lStrMash_Sta[i9aux9];
                        vstrAux3 = strAux11.Split(' ');
                        //Salvando os dados equivalentes a cada fatia do fantoma relacionada com o i
                        br.Write(Convert.ToInt32(vstrAux3[0]));
                        br.Write(Convert.ToInt32(vstrAux3[2]));
                    }
                }

                if (i9aux4 > 0) //Mash Sup
                {
                    br.Write(4);
                    br.Write(fAux_Mash_Sup.Colunas);
                    br.Write(fAux_Mash_Sup.Linhas);
                    br.Write(fAux_Mash_Sup.Fatias);
                    br.Write(fAux_Mash_Sup.Buf1D);
                    for (int i9aux9 = 0; i9aux9 < i9aux4; i9aux9++)
                    {
                        strAux11 = lStrMash_Sup[i9aux9];
                        vstrAux3 = strAux11.Split(' ');
                        //Salvando os dados equivalentes a cada fatia do fantoma relacionada com o i
                        br.Write(Convert.ToInt32(vstrAux3[0]));
                        br.Write(Convert.ToInt32(vstrAux3[2]));
                    }
                }

                // Closing the BinaryWriter also closes fsImagens.
                br.Flush(); br.Close(); Cursor = Cursors.Default; Text = legenda;
                strMsg = string.Format("O arquivo {0} foi salvo na pasta\n{1}.\nDeseja fechar o programa?", strArquivoImagensFantomas, strCaminhoPastaProjeto);
                result = MessageBox.Show(strMsg, "Atenção", MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes) Close();
            }

            /*-----------------------------------------------CRIAR NOVO ARQUIVO CURVAS.TXT-------------------------------------*/
            else if (idForm1Indicacao == 4)
            {
                Update();
                // Writes only a header into ArquivoCurvasRendimento.txt in the project folder, in
                // the language chosen at start-up; both languages take the date line from
                // CGerais.DataAtualPortugues.
                FileStream fs2 = new FileStream(string.Format("{0}\\{1}", strCaminhoPastaProjeto, strArquivoCurvasRendimento), FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs2);
                if (bLinguaPortuguesa)
                {
                    sw.WriteLine("ARQUIVO DE DADOS PARA CURVAS DE RENDIMENTO KERMA NO AR x KVP");
                    sw.WriteLine("Grupo Alfa - Dosimetria");
                    sw.WriteLine("Centro Beta - Pesquisa Aplicada");
                    sw.WriteLine("Faculdade Gama - Engenharia");
                    strAux3 = "Criado em " + CGerais.DataAtualPortugues();
                    strMsg = string.Format("O {0} foi criado contendo apenas um cabeçalho informativo\ne salvo na pasta {1}.\nDeseja fechar o programa?", strArquivoCurvasRendimento, strCaminhoPastaProjeto);
                    strAux2 = "Fim de Execução!";
                }
                else
                {
                    sw.WriteLine("DATA FILE FOR OUTPUT CURVES AIR KERMA x KVP");
                    sw.WriteLine("Grupo Alfa - Dosimetria");
                    sw.WriteLine("Centro Beta - Pesquisa Aplicada");
                    sw.WriteLine("Faculdade Gama - Engenharia");
                    strAux3 = "Created in " + CGerais.DataAtualPortugues();
                    strMsg = string.Format("The file {0} was created\njust containing an informative header.\nDoes you want to close the program?", strArquivoCurvasRendimento);
                    strAux2 = "Concluded Execution!";
                }
                sw.WriteLine(strAux3);
                sw.WriteLine();
                // Flush moves the buffered text to the file, which is needed because only the
                // FileStream is closed afterwards.
                sw.Flush();
                fs2.Close();

                result = MessageBox.Show(strMsg, strAux2, MessageBoxButtons.YesNo);
                if (result == DialogResult.Yes) Close();
            }

            /*-----------------------------------obtenção do arquivo dos dados de Entrada com a chave------------------------------*/
            else if (idForm1Indicacao == 5)
            {
                // Opens the viewer without blocking; kitImagem carries the language flag, images,
                // phantoms, slice keys and exam-name lists built in the constructor.
                CLFormasSecundarias.Visualizar form1 = new CLFormasSecundarias.Visualizar(Icon, separador, arestaVoxel, saveFileDialogJPG,
                    new CLFormasSecundarias.kitImagem(bLinguaPortuguesa, listaBitmapImagensCampos, listaCFantomaFatiasTransversais, listaPointChavesKFatiasTransversais, strsListaIdExNomeExInglesPortugues_STA, strsListaIdExNomeExInglesPortugues_SUP, strsListaDoArquivoNomesExames));
                form1.Show();
            }
            /*------------------------------Visualizar Planejar - opções onde o laudo não foi encontrado---------------------------------*/
            else if (idForm1Indicacao == 6)
            {
                // Takes the same inputs as option 5 but opens VisualizarPlanejar.
                CLFormasSecundarias.VisualizarPlanejar form1 = new CLFormasSecundarias.VisualizarPlanejar(Icon, separador, arestaVoxel, saveFileDialogJPG,
                    new CLFormasSecundarias.kitImagem(bLinguaPortuguesa, listaBitmapImagensCampos, listaCFantomaFatiasTransversais, listaPointChavesKFatiasTransversais, strsListaIdExNomeExInglesPortugues_STA, strsListaIdExNomeExInglesPortugues_SUP, strsListaDoArquivoNomesExames));
                form1.Show();

            }
        }
        //---------------------------Janela SobreCALDoseX
        private void sobreOCALDoseXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // ShowDialog blocks this window until the About window closes.
            CLFormasSecundarias.AjudaSobre form3 = new CLFormasSecundarias.AjudaSobre(Icon, bLinguaPortuguesa, strVersao);
            form3.ShowDialog();
        }
        //---------------------------EVENTO DE REDIMENSIONAMENTO DOS BOTÕES E PAINEL---------------------------------------
        private void Form1_Resize(object sender, EventArgs e)
        {
            // Keeps the buttons in the lower corners. For example, with 219x60 buttons and a
            // 1900x972 client area, Entrar goes to left 109 and top 972 - 150 = 822, and Sair goes
            // to left 1900 - 328 = 1572 at the same top, using integer division.
            buttonEntrar.Left = buttonEntrar.Width / 2;
            buttonEntrar.Top = ClientSize.Height - 5 * buttonEntrar.Height / 2;
            buttonFecharPrograma.Left = ClientSize.Width - 3 * buttonFecharPrograma.Width / 2;
            buttonFecharPrograma.Top = ClientSize.Height - 5 * buttonFecharPrograma.Height / 2;
            // Every resize builds a new bitmap from the unscaled imagemFundo at the window's outer
            // Size.
            if (bDesenhar)
            {
                Image imagemAnterior = BackgroundImage;
                BackgroundImage = new Bitmap(imagemFundo, Size);
                if (imagemAnterior != null) imagemAnterior.Dispose();
            }
        }
        //---------------------------------------------------------------------------------------------------------------
        private void buttonEntrar_Click(object sender, EventArgs e)
        {
            //Preenche a lista de Curvas de Rendimento
            String strCurvasRendimento = strArquivoCurvasRendimento;
            // Both lists are rebuilt on every click, so each DadosEntrada window gets its own list
            // objects; CGerais.Converte receives only the bare file names.
            strsListaDoArquivoCurvasDeRendimento = new List<string>();
            CGerais.Converte(strCurvasRendimento, strsListaDoArquivoCurvasDeRendimento);

            //Preenche a lista do arquivo ArquivoDados.txt
            String strDados = strArquivoDados;
            strsListaDoArquivoDeDados = new List<string>();
            CGerais.Converte(strDados, strsListaDoArquivoDeDados);

            String[] vstrAux, vstrAux2;
            String strAux = null, strIden = null, strAux2 = null, strChave;
            Point vPtAux1, vPtAux2;
            // switch (0) always takes case 0.
            switch (0)
            {

                case 0:
                    //Preenche a lista de Chave/6 Posições/FDD mínimo máximo
                    strsListaChave6KVPminmaxFDDminmax = new List<string>(strsListaDoArquivoExaminations5.Count);
                    // The list's Capacity equals the Examinations row count given to its
                    // constructor, so the loop visits each row once.
                    for (int i1aux = 0; i1aux < strsListaChave6KVPminmaxFDDminmax.Capacity; i1aux++)
                    {
                        String termo = strsListaDoArquivoExaminations5[i1aux];
                        vstrAux = termo.Split('\t');
                        strIden = vstrAux[0];
                        if (strIden.Length == 1) strIden = string.Format("0{0}", strIden);



                        // The key joins a posture pair ("13" for STA, "24" for SUP), the two-digit
                        // id and a projection pair (AP "01", PA "02", LAT "34", "AP, PA" "12",
                        // AP-obl "56"). For example, id 15, STA and AP give "131501"; 1 and 3 are
                        // the STA model digits, and 2 and 4 the SUP ones.
                        if (vstrAux[2].Equals("STA")) strAux = "13";
                        else if (vstrAux[2].Equals("SUP")) strAux = "24";

                        if (vstrAux[3].Equals("AP")) strAux2 = "01";
                        else if (vstrAux[3].Equals("PA")) strAux2 = "02";
                        else if (vstrAux[3].Equals("LAT")) strAux2 = "34";
                        else if (vstrAux[3].Trim().Equals("AP, PA")) strAux2 = "12";
                        else if (vstrAux[3].Equals("AP-obl")) strAux2 = "56";

                        strChave = strAux + strIden + strAux2;

                        // Columns 4 and 5 hold "min-max" pairs; for example "60 - 125" splits on
                        // '-' and trims to 60 and 125, giving "131501 60 125 ..."; a non-numeric
                        // piece makes Convert.ToInt32 throw.
                        vstrAux2 = vstrAux[4].Split('-');

                        vPtAux1 = new Point(Convert.ToInt32(vstrAux2[0].Trim()), Convert.ToInt32(vstrAux2[1].Trim()));
                        vstrAux2 = vstrAux[5].Split('-');
                        vPtAux2 = new Point(Convert.ToInt32(vstrAux2[0].Trim()), Convert.ToInt32(vstrAux2[1].Trim()));

                        strsListaChave6KVPminmaxFDDminmax.Add(string.Format("{0} {1} {2} {3} {4}", strChave, vPtAux1.X, vPtAux1.Y, vPtAux2.X, vPtAux2.Y));
                    }

                    // The input window receives the key and range list, the curves file name with
                    // its lines, the data-file lines and the image kit, and is shown without
                    // blocking.
                    CLFormasSecundarias.DadosEntrada form2 = new CLFormasSecundarias.DadosEntrada(Icon, separador, strVersao, arestaVoxel, filtragemAluminio, saveFileDialogJPG,
                        strsListaChave6KVPminmaxFDDminmax, strArquivoCurvasRendimento, strsListaDoArquivoCurvasDeRendimento, strsListaDoArquivoDeDados,
                        new CLFormasSecundarias.kitImagem(bLinguaPortuguesa, listaBitmapImagensCampos, listaCFantomaFatiasTransversais, listaPointChavesKFatiasTransversais, strsListaIdExNomeExInglesPortugues_STA, strsListaIdExNomeExInglesPortugues_SUP, strsListaDoArquivoNomesExames));
                    form2.Show();

                    break;
            }
        }
        //---------------------------Conversão dos Quatro bytes da Fatia
        private Int32 ConverteQuatroBytesParaInt(Byte[] vtb1234)
        {
            // Reads four bytes as a little-endian integer by building a hex string from the last
            // byte back to the first.
            String[] s1234 = new String[4]; //quatro bytes

            for (int i = 0; i < s1234.Length; i++)
                s1234[i] = vtb1234[i].ToString("X");

            int i2aux;
            // For example, hex bytes 10 02 00 00 give "00", "00", "02" and "10", joined as
            // "00000210", which parses to 528.
            String str1234aux = s1234[s1234.Length - 1];

            //Para garantir que todo byte tenha dois campos
            if (str1234aux.Length == 1) str1234aux = "0" + str1234aux;

            for (i2aux = s1234.Length - 2; i2aux >= 0; i2aux--)
            {
                // Single-digit hex is padded so every byte takes two characters; bytes 0A 01 00 00
                // give "0000010A" = 266, whereas unpadded text would give "001A" = 26.
                if (s1234[i2aux].Length == 1) s1234[i2aux] = "0" + s1234[i2aux];
                str1234aux = str1234aux + s1234[i2aux];
            }

            //retornando um número decimal
            return Int32.Parse(str1234aux, System.Globalization.NumberStyles.HexNumber);
        }
        //---------------------------Preenchimento dos 4 Fantomas
        private void PreencheListas(Int32 i0aux, Int32 i, Byte[] vtbFantomas)
        {
            // Reads the binary layout written by menu option 3, visiting model ids 1 to 4 in
            // order: a matching id reads that block, and a missing one adds null.
            Byte[] vtb1234 = new Byte[4];
            int i2aux, i3aux, pX, pY;
            CFantoma cfAux1;

            // i0aux is the id of the block starting at offset i. Ids must ascend, because a block
            // whose id is lower than the current slot is never read.
            for (int i1aux = 1; i1aux <= 4; i1aux++)
            {
                if (i0aux == i1aux)
                {
                    for (i2aux = 0; i2aux < vtb1234.Length; i2aux++)
                    {
                        vtb1234[i2aux] = vtbFantomas[i];
                        i++;
                    }

                    // Columns, rows and slices are read in the order option 3 writes them and
                    // passed to CFantoma as slices, rows, columns, the same argument order option
                    // 3 uses.
                    i3aux = ConverteQuatroBytesParaInt(vtb1234);
                    for (i2aux = 0; i2aux < vtb1234.Length; i2aux++)
                    {
                        vtb1234[i2aux] = vtbFantomas[i];
                        i++;
                    }

                    int i4aux = ConverteQuatroBytesParaInt(vtb1234);
                    for (i2aux = 0; i2aux < vtb1234.Length; i2aux++)
                    {
                        vtb1234[i2aux] = vtbFantomas[i];
                        i++;
                    }

                    int i5aux = ConverteQuatroBytesParaInt(vtb1234);
                    cfAux1 = new CFantoma(i5aux, i4aux, i3aux);
                    // NVoxels single bytes follow the header, one per voxel.
                    for (i2aux = 0; i2aux < (int)cfAux1.NVoxels; i2aux++)
                    {
                        cfAux1.Buf1D[i2aux] = vtbFantomas[i];
                        i++;
                    }
                    listaCFantomaFatiasTransversais.Add(cfAux1);

                    // Then come two integers per slice, X the key and Y its index. Every model
                    // appends to the same list, so a model's points start after all of the
                    // previous models' slices.
                    for (i2aux = 0; i2aux < cfAux1.Fatias; i2aux++)
                    {
                        for (i3aux = 0; i3aux < vtb1234.Length; i3aux++)
                        {
                            vtb1234[i3aux] = vtbFantomas[i];
                            i++;
                        }

                        pX = ConverteQuatroBytesParaInt(vtb1234);
                        for (i3aux = 0; i3aux < vtb1234.Length; i3aux++)
                        {
                            vtb1234[i3aux] = vtbFantomas[i];
                            i++;
                        }

                        pY = ConverteQuatroBytesParaInt(vtb1234);
                        listaPointChavesKFatiasTransversais.Add(new Point(pX, pY));
                    }

                    // If bytes remain, the next block's id is the first byte of its 4-byte Int32
                    // and i skips all four; at the end of the data the loop stops, and no null is
                    // added for the remaining slots.
                    if (i < vtbFantomas.Length)
                        i0aux = vtbFantomas[i];
                    else break;
                    //Pula o ID do Fantoma
                    i += 4;
                }
                else
                    listaCFantomaFatiasTransversais.Add(null);
            }
        }
    }
}
