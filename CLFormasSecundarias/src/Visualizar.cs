/*
 * Lets the user choose a patient model, an exam, a projection and a field position, in that order,
 * then builds and shows a field-and-source image. Each choice is stored as a short code string in
 * a field. The next handler joins those codes into a prefix and scans
 * kiti.strsListaDoArquivoNomesExames for lines that start with it, enabling only the next group's
 * buttons that the data lists. Any change clears the drawn image and unchecks or disables the
 * later steps. The field handler parses the matching line into kiti and calls
 * CGeraisCALDose.CriarImagemCampoFonte; the button then turns on drawing in the Paint handler, and
 * the context menu saves, prints or exits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CLFormasSecundarias
{
    /// <summary>
    /// The handlers must run in group order: phantom, exam, projection, field. Each later group
    /// stays disabled until the earlier handler enables it, so the code strings that the earlier
    /// steps store exist before the later handlers join them.
    /// </summary>
    public class Visualizar : Form
    {
        // variáveis de trabalho

        bool bDesenhar,
             bLinguaPortuguesa;

        /// <summary>
        /// Decimal character put in place of '.' before numbers from the data lines are parsed with
        /// Convert.ToSingle.
        /// </summary>
        char separador;
        /// <summary>
        /// Voxel edge length, always placed in the last slot of the 12-value input vector handed to
        /// kiti.
        /// </summary>
        float arestaVoxel;
        /// <summary>
        /// Rebuilt on each phantom change with one entry per exam-list line, in list order, so
        /// combo positions follow the list.
        /// </summary>
        string[] strsExamesCombo;
        /// <summary>
        /// Code digits joined into the lookup prefix, e.g. phantom "1" + exam "05" + projection "2"
        /// gives "1052"; the side code is "0", "1", "2" or "" when the side dialog is not
        /// confirmed.
        /// </summary>
        string legenda,
               strFantoma, strTipoExame, strProjecao, strPosicaoCampo,
               strNormal0Direita1Esquerda2;

        /// <summary>
        /// Either the standing or the supine exam list from kiti; each entry is comma-separated as
        /// id, English name, Portuguese name.
        /// </summary>
        System.Collections.Generic.List< string > strsListaIdExNomeExInglesPortugues;

        /// <summary>
        /// Shared object that supplies the language flag, the standing and supine exam lists and
        /// the data lines every handler scans. It also receives the name, input vector and picture
        /// box before the image call.
        /// </summary>
        kitImagem kiti;

        /// <summary>
        /// Supplied by the caller; this form only shows it and reads FileName when Save As is
        /// chosen.
        /// </summary>
        SaveFileDialog saveFileDialogJPG;

        /// <summary>
        /// Built by the field handler; it is the image that the Paint handler, Save As and Print
        /// use.
        /// </summary>
        public Image imagemExame;

        /// <summary>
        /// TabIndex 0 in the phantom group, so choosing it gives phantom code "1" and the standing
        /// exam list.
        /// </summary>
        RadioButton radioButtonFASH_STA;

        /// <summary>
        /// Its four radio buttons share one handler; their TabIndex values 0..3, not their order in
        /// Controls, give the phantom code.
        /// </summary>
        GroupBox groupBoxFantomas;

        /// <summary>
        /// TabIndex 3, 2 and 1 give phantom codes "4", "3" and "2"; "3" reads the standing list,
        /// "2" and "4" the supine list.
        /// </summary>
        RadioButton radioButtonMASH_SUP,
                    radioButtonMASH_STA,
                    radioButtonFASH_SUP;

        /// <summary>
        /// Attached to the whole form as its ContextMenuStrip, so a right click on the form opens
        /// save, print and exit.
        /// </summary>
        ContextMenuStrip contextMenuStripVisualizar;

        /// <summary>
        /// Tag "0" routes to the save branch of the shared click handler.
        /// </summary>
        ToolStripMenuItem salvarComoToolStripMenuItem;

        ToolStripSeparator toolStripSeparator1;

        /// <summary>
        /// Tag "1" routes to the print branch of the shared click handler.
        /// </summary>
        ToolStripMenuItem imprimirToolStripMenuItem;

        ToolStripSeparator toolStripSeparator2;

        /// <summary>
        /// Tag "2" routes to the exit branch of the shared click handler.
        /// </summary>
        ToolStripMenuItem fecharOCALDoseToolStripMenuItem;

        /// <summary>
        /// Holds only the exam combo, which has no entries until a phantom is chosen.
        /// </summary>
        GroupBox groupBoxExames;

        /// <summary>
        /// DropDownList style, so Text is either empty or one of the "id - name" entries that the
        /// exam handler splits on '-'.
        /// </summary>
        ComboBox comboBoxExames;

        /// <summary>
        /// Starts disabled; its eight buttons are reached by position in Controls, which the
        /// handlers map back to TabIndex as 7 minus the position.
        /// </summary>
        GroupBox groupBoxProjecoes;

        /// <summary>
        /// TabIndex 0..7 runs AP, PA, LD, LE, OPD, OPE, OAD, OAE and gives projection codes
        /// "1".."8".
        /// </summary>
        RadioButton radioButtonOAE,
                    radioButtonOAD,
                    radioButtonOPE,
                    radioButtonOPD,
                    radioButtonLE,
                    radioButtonLD,
                    radioButtonPA,
                    radioButtonAP;

        /// <summary>
        /// Starts disabled and is enabled only by the projection handler, once that handler knows
        /// which of its seven fields the data lists.
        /// </summary>
        GroupBox groupBoxCampo;

        /// <summary>
        /// TabIndex 0..6 equals the field code directly, so Campo3 stands for field digit "3".
        /// </summary>
        RadioButton radioButtonCampo6,
                    radioButtonCampo5,
                    radioButtonCampo4,
                    radioButtonCampo3,
                    radioButtonCampo2,
                    radioButtonCampo1,
                    radioButtonCampo0;

        /// <summary>
        /// Disabled in the designer; it is enabled only in the field handler, right after
        /// CriarImagemCampoFonte has returned.
        /// </summary>
        Button buttonCalcular;

        /// <summary>
        /// Hidden in the designer; its Location anchors the painted image, and the control itself
        /// is handed to kiti for the image call.
        /// </summary>
        PictureBox pictureBoxGrafico;

        /// <summary>
        /// Container that owns the context menu; it is released in Dispose.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// The icon, separator, voxel edge, save dialog and kiti are kept as given. kiti must
        /// already hold its language flag and lists, because the handlers read them directly.
        /// </summary>
        public Visualizar( Icon icone, char separador,
                           float   arestaVoxel,
                           SaveFileDialog saveFileDialogJPG, kitImagem kiti )
        {
            // Must come first: the language branch below writes the texts of controls that this
            // call creates.
            InitializeComponent( );

            Icon                  = icone;
            this.separador        = separador;
            this.arestaVoxel      = arestaVoxel;
            this.saveFileDialogJPG = saveFileDialogJPG;
            this.kiti             = kiti;

            // Read once here, so the language used for labels and combo names is fixed for the
            // life of the form.
            bLinguaPortuguesa = kiti.bLinguaPortuguesa;

            // Keeps the designer's Portuguese title unless the English branch below replaces it.
            legenda = Text;
            
            // Only the English case is handled here; otherwise every label keeps the designer's
            // Portuguese text.
            if ( !bLinguaPortuguesa )
            {
                legenda   = "Visualization Field and Source";
                Text      = legenda;

                buttonCalcular.Text = "Display Image...";

                groupBoxFantomas.Text = "ADULT PATIENT";
                radioButtonFASH_STA.Text = "Female Standing";
                radioButtonFASH_SUP.Text = "Female Supine";
                radioButtonMASH_STA.Text = "Male Standing";
                radioButtonMASH_SUP.Text = "Male Supine";

                groupBoxExames.Text = "EXAMINATIONS";

                groupBoxProjecoes.Text = "PROJECTIONS";
                radioButtonLD.Text     = "Right Lateral (RLAT)";
                radioButtonLE.Text     = "Left Lateral (LLAT)";
                radioButtonOPD.Text    = "Right Posterior Oblique (RPO)";
                radioButtonOPE.Text    = "Left Posterior Oblique (LPO)";
                radioButtonOAD.Text    = "Right Anterior Oblique (RAO)";
                radioButtonOAE.Text    = "Left Anterior Oblique (LAO)";

                groupBoxCampo.Text    = "FIELD POSITIONS";
                radioButtonCampo0.Text = "Standard Field Position";
                radioButtonCampo1.Text = "Standard + 2 cm up";
                radioButtonCampo2.Text = "Standard + 2 cm down";
                radioButtonCampo3.Text = "Standard + 2 cm towards left";
                radioButtonCampo4.Text = "Standard + 2 cm towards right";
                radioButtonCampo5.Text = "Standard + 2 cm towards back";
                radioButtonCampo6.Text = "Standard + 2 cm towards front";

                salvarComoToolStripMenuItem.Text     = "Save As...";
                imprimirToolStripMenuItem.Text       = "Print...";
                fecharOCALDoseToolStripMenuItem.Text = "Exit";
            }
        }

        /// <summary>
        /// Shared Click handler for the three context menu items; the item's Tag picks the action,
        /// and any other tag value does nothing.
        /// </summary>
        void visualizarToolStripMenuItem_Click( Object sender,
                                                EventArgs e )
        {
            // Tags are the strings "0", "1" and "2" set in InitializeComponent: save, print and
            // exit.
            int I_tag = Convert.ToInt16( ( ( ToolStripMenuItem ) sender ).Tag );
            
            // Save As: nothing happens until a field choice has produced an image.
            if ( I_tag == 0 )
            {
                // The null check is evaluated first, so the dialog is not even shown when there is
                // nothing to save.
                if ( imagemExame != null && saveFileDialogJPG.ShowDialog( ) == DialogResult.OK )
                {
                    // Writes the current image to the chosen path; each new field choice replaces
                    // imagemExame, so the saved picture is the latest one built.
                    imagemExame.Save( saveFileDialogJPG.FileName );
                }
            }
            else
                if ( I_tag == 1 )
                {
                    // A new document and dialog are made on each print request, so no page handler
                    // from an earlier print stays attached.
                    PrintDocument   imagemParaImprimir = new PrintDocument( );
                    PrintDialog printDialog = new PrintDialog( );
                    printDialog.Document = imagemParaImprimir;

                    if ( printDialog.ShowDialog( ) == DialogResult.OK )
                    {
                        // The page handler is attached only after the dialog is confirmed, so a
                        // cancelled dialog prints nothing.
                        imagemParaImprimir.PrintPage += new PrintPageEventHandler( Imprimir );
                        // Raises PrintPage, which calls Imprimir; Imprimir leaves HasMorePages
                        // false, so one page is printed.
                        imagemParaImprimir.Print( );
                    }
                    else
                    {
                        MessageBox.Show( "Impressão cancelada", "Informação" );
                    }
                }
                else
                    if ( I_tag == 2 )
                    {
                        // Closes every form of the application, not only this one.
                        Application.Exit( );
                    }
        }

        /// <summary>
        /// Page handler attached per print request; it prints whatever imagemExame holds at print
        /// time.
        /// </summary>
        private void Imprimir( object sender, PrintPageEventArgs e )
        {
            // Whitens the margin area, then draws the image at its own size from the top-left
            // margin corner.
            e.Graphics.FillRectangle( Brushes.White, e.MarginBounds );

            // With no image, the page is only whitened but is still sent to the printer.
            if ( imagemExame != null )
            {
                e.Graphics.DrawImage( imagemExame, e.MarginBounds.Location );
            }
        }
        
        /// <summary>
        /// Fills the exam combo for the chosen phantom and resets every later step; it is wired to
        /// all four phantom buttons.
        /// </summary>
        private void radioButtonFantomas_CheckedChanged( object sender, EventArgs e )
        {
            // CheckedChanged fires for the button being cleared as well as the one being set, so
            // only the newly checked one does the work.
            RadioButton radioButtonSender = sender as RadioButton;
            
            if ( radioButtonSender.Checked == true )
            {
                // TabIndex 0..3 becomes phantom code "1".."4": female standing, female supine,
                // male standing, male supine.
                strFantoma = ( radioButtonSender.TabIndex + 1 ).ToString( );

                // decidir qual fantoma foi marcado
                if ( strFantoma.Equals( "1" ) || strFantoma.Equals( "3" ) ) 
                {
                    // Codes "1" and "3" are the two standing models, so both read the standing
                    // list.
                    strsListaIdExNomeExInglesPortugues = kiti.strsListaIdExNomeExInglesPortugues_STA;
                } 
                else if ( strFantoma.Equals( "2" ) || strFantoma.Equals( "4" ) ) 
                {
                    // Codes "2" and "4" read the supine list; TabIndex 0..3 yields only these four
                    // codes, so one of the two branches is always taken.
                    strsListaIdExNomeExInglesPortugues = kiti.strsListaIdExNomeExInglesPortugues_SUP;
                }

                // listar no combo os exames do fantoma selecionado
                strsExamesCombo = new String[ strsListaIdExNomeExInglesPortugues.Count ];

                // The language decides which name column the combo shows; the id column is the
                // same in both.
                if ( bLinguaPortuguesa == true ) 
                {
                    for( int i = 0; i < strsExamesCombo.Length; i++ ) 
                    {
                        // Each list entry must split into at least three comma pieces, or reading
                        // piece 2 throws.
                        String[ ] strsPedacos = 
                                       strsListaIdExNomeExInglesPortugues[ i ].Split( new char[ ] { ',' });
                        // Portuguese takes piece 2 and English piece 1, so "05,Chest,Tórax" shows
                        // as "05 - Tórax" or "05 - Chest"; the comboBoxExames handler later reads
                        // the id back from before the '-'.
                        strsExamesCombo[ i ] = string.Format( "{0} - {1}", strsPedacos[ 0 ], strsPedacos[ 2 ] );
                    }
                }
                else 
                {
                    // English branch: same split, but only two pieces are needed.
                    for ( int i = 0; i < strsExamesCombo.Length; i++ ) 
                    { 
                        String[ ] strsPedacos =
                                     strsListaIdExNomeExInglesPortugues[ i ].Split( new char[ ] { ',' } );
                        strsExamesCombo[ i ] = string.Format( "{0} - {1}", strsPedacos[ 0 ], strsPedacos[ 1 ] );
                    }
                }

                // Entries from the previous phantom are removed before the new ones are added.
                comboBoxExames.Items.Clear();

                for( int i = 0; i < strsExamesCombo.Length; i++ ) 
                {
                    // Items keep list order, so combo entry i matches entry i of the chosen exam
                    // list.
                    comboBoxExames.Items.Add( strsExamesCombo[ i ] );
                }

                // With no exam shown, projections stay disabled until an exam is picked in the
                // combo.
                if ( comboBoxExames.Text.Equals( "" ) == true ) 
                {
                    groupBoxProjecoes.Enabled = false;
                } 
                else 
                {
                    // Rebuilds the projection buttons for the current exam under the new phantom;
                    // the scan is the same as in comboBoxExames_SelectedIndexChanged.
                    String   strFantomaMaisTipoExame = string.Format( "{0}{1}", strFantoma, strTipoExame );
                    // One flag per projection button, eight here, indexed by projection digit
                    // minus one.
                    bool [ ] bBotoesMarcados         = new bool[ groupBoxProjecoes.Controls.Count ];

                    for( int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; i++ )
                    {
                        String strLinhaSemComentario = kiti.strsListaDoArquivoNomesExames[ i ];

                        if ( string.IsNullOrEmpty( strLinhaSemComentario ) == false &&
                             strFantomaMaisTipoExame.Equals( strLinhaSemComentario.Substring( 0, strFantomaMaisTipoExame.Length ) ) )
                        {
                            // Every non-empty line must be longer than the prefix. The digit after
                            // it has to be 1..8, since "0" gives -1 and "9" gives 8, both outside
                            // the eight flags.
                            int  iPosP =
                                Convert.ToInt32( strLinhaSemComentario.Substring( strFantomaMaisTipoExame.Length, 1 ) ) - 1;
                                
                            // Several lines may share one projection; the flag simply stays set.
                            if ( bBotoesMarcados[ iPosP ] == false )
                            {
                                bBotoesMarcados[ iPosP ] = true;
                            }
                        }
                        else
                        if ( strLinhaSemComentario == null )
                        {
                            // A null entry ends the scan; empty entries are only skipped.
                            break;
                        }
                    }

                    // The group is enabled as a whole, then each button is set from its own flag.
                    groupBoxProjecoes.Enabled = true;

                    // Same reverse mapping as in the exam handler: flag i drives Controls[7 - i],
                    // the button with TabIndex i.
                    for( int i = 0; i < bBotoesMarcados.Length; i++ ) 
                    {
                        if ( bBotoesMarcados[ i ] == true ) 
                        {
                            groupBoxProjecoes.Controls[ bBotoesMarcados.Length - 1 - i ].Enabled = true;
                        }
                        else 
                        {
                            groupBoxProjecoes.Controls[ bBotoesMarcados.Length - 1 - i ].Enabled = false;
                        }
                    }

                    for( int i = 0; i < groupBoxProjecoes.Controls.Count; i++ ) 
                    {
                        if ( ( ( RadioButton ) groupBoxProjecoes.Controls[ i ] ).Checked == true ) 
                        {
                            ( ( RadioButton ) groupBoxProjecoes.Controls[ i ] ).Checked = false;
                            // Radio buttons in one group exclude each other, so at most one needs
                            // clearing; clearing it runs its handler, which only drops the
                            // drawing.
                            break;
                        }
                    }
                }

                // A phantom change always invalidates later steps, so the field group and the
                // display button wait for a new projection and field.
                groupBoxCampo.Enabled  = false;
                buttonCalcular.Enabled = false;
                // Invalidate(true) also repaints child controls; Visualizar_Paint draws nothing
                // now that the flag is false.
                bDesenhar              = false;
                Invalidate( true );
            }
        }

        /// <summary>
        /// Reads the exam id, asks for a side when the exam needs one, then enables the projections
        /// the data lists for phantom plus exam. The combo has entries only after a phantom was
        /// chosen, so strFantoma is already set here.
        /// </summary>
        private void comboBoxExames_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Any exam change drops the drawn image first, even when the selection becomes empty.
            bDesenhar = false;
            Invalidate( true );

            if ( comboBoxExames.Text.Equals( "" ) == false )
            {
                // The id is the text before the first '-', e.g. "05 - Chest" gives "05 " and then
                // "05" after Trim.
                String[] strsPedacosExames = comboBoxExames.Text.Split( new char[] { '-' } );
                strTipoExame = strsPedacosExames[ 0 ].Trim( );
                // The conversion accepts the spaces around the untrimmed piece; a non-numeric id
                // throws FormatException here.
                int iTipoExame = Convert.ToInt32( strsPedacosExames[ 0 ] );
                // Default side code; it stays "0" for every exam outside the list below.
                strNormal0Direita1Esquerda2 = "0";

                // For these exam ids the side dialog decides the side code; every other exam keeps
                // "0".
                if ( strTipoExame.Equals( "01" ) || strTipoExame.Equals( "02" ) || strTipoExame.Equals( "03" ) ||
                     strTipoExame.Equals( "04" ) || strTipoExame.Equals( "13" ) || strTipoExame.Equals( "14" ) )
                {
                    // Returns "" when the dialog is closed without confirming. The field handler
                    // compares the side as a one-character substring, which never equals "", so a
                    // later field choice then reaches the not-found message.
                    strNormal0Direita1Esquerda2 = funcaoExamesEsquerdaDireita( );
                }

                String strFantomaMaisTipoExame = string.Format( "{0}{1}", strFantoma, strTipoExame );
                bool[ ] bBotoesMarcados        =
                         new bool[ groupBoxProjecoes.Controls.Count ];

                for( int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; i++ )
                {
                    String strLinhaSemComentario =
                                 kiti.strsListaDoArquivoNomesExames[ i ];
                    if ( string.IsNullOrEmpty( strLinhaSemComentario ) == false &&
                        strFantomaMaisTipoExame.Equals( strLinhaSemComentario.Substring( 0,
                             strFantomaMaisTipoExame.Length ) ) )
                    {
                        // The character right after the prefix is the projection digit 1..8, made
                        // 0-based; e.g. prefix "105" and line "1053..." gives index 2.
                        int  iPosP =
                             Convert.ToInt32( strLinhaSemComentario.Substring(
                                 strFantomaMaisTipoExame.Length, 1 ) ) - 1;

                        if ( bBotoesMarcados[ iPosP ] == false )
                        {
                            bBotoesMarcados[ iPosP ] = true;
                        }
                    }
                    else
                        if ( strLinhaSemComentario == null )
                        {
                            break;
                        }
                }

                groupBoxProjecoes.Enabled = true;

                for( int i = 0; i < bBotoesMarcados.Length; i++ )
                {
                    if ( bBotoesMarcados[ i ] == true )
                    {
                        // Controls were added from OAE down to AP, so Controls[7 - i] is the
                        // button with TabIndex i; index 2 enables LD.
                        groupBoxProjecoes.Controls[ bBotoesMarcados.Length - 1 - i ].Enabled = true;
                    }
                    else
                    {
                        groupBoxProjecoes.Controls[ bBotoesMarcados.Length - 1 - i ].Enabled = false;
                    }
                }

                for( int i = 0; i < groupBoxProjecoes.Controls.Count; i++ )
                {
                    if ( ( ( RadioButton ) groupBoxProjecoes.Controls[ i ] ).Checked == true )
                    {
                        ( ( RadioButton ) groupBoxProjecoes.Controls[ i ] ).Checked = false;
                        break;
                    }
                }

                // A new exam makes any earlier field choice stale, so the display button waits for
                // a new field.
                buttonCalcular.Enabled = false;
            }

            // Repaints at once, so the cleared image disappears before any side dialog or further
            // choice.
            Update( );
        }

        /// <summary>
        /// Wired to all eight projection buttons; it enables only the field positions that the data
        /// lists for phantom, exam and projection.
        /// </summary>
        private void radioButtonProjecoes_CheckedChanged( object sender, EventArgs e )
        {
            // Runs for the cleared button as well as the checked one, so the image is dropped in
            // either case.
            bDesenhar = false;

            Invalidate( true );

            RadioButton radioButtonSender = ( RadioButton ) sender;
            
            if ( radioButtonSender.Checked == true )
            {
                // AP..OAE have TabIndex 0..7, giving projection codes "1".."8", the same digits
                // the projection scan read.
                strProjecao = ( 1 + radioButtonSender.TabIndex ).ToString( );

                String strFantomaMaisTipoExamePmaisP_L_R =
                       string.Format( "{0}{1}{2}", strFantoma, strTipoExame, strProjecao );
                // Seven flags, one per field button, indexed directly by the field digit.
                bool[ ] bBotoesMarcados = new bool[ groupBoxCampo.Controls.Count ];

                for ( int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; i++ )
                {
                    String strLinhaSemComentario = kiti.strsListaDoArquivoNomesExames[ i ];

                    if ( string.IsNullOrEmpty( strLinhaSemComentario ) == false &&
                          strFantomaMaisTipoExamePmaisP_L_R.Equals( strLinhaSemComentario.Substring( 0,
                             strFantomaMaisTipoExamePmaisP_L_R.Length ) ) )
                    {
                        // The field digit sits two characters after the projection prefix and is
                        // already 0-based (0..6), so no -1 is applied.
                        int  iPosC = Convert.ToInt32( strLinhaSemComentario.Substring( 
                                                      strFantomaMaisTipoExamePmaisP_L_R.Length + 2, 1 ) );
                        // A field digit above "6" would index outside the seven flags.
                        if ( bBotoesMarcados[ iPosC ] == false ) 
                        {
                            bBotoesMarcados[ iPosC ] = true;
                        }
                    }
                    else
                    if ( strLinhaSemComentario == null )
                    {
                        break;
                    }
                }

                groupBoxCampo.Enabled = true;

                for( int i = 0; i < bBotoesMarcados.Length; i++ )
                {
                    if ( bBotoesMarcados[ i ] == true )
                    {
                        // Fields were added from Campo6 down to Campo0, so Controls[6 - i] is
                        // radioButtonCampo i; digit "3" enables Campo3.
                        groupBoxCampo.Controls[ bBotoesMarcados.Length - 1 - i ].Enabled = true;
                    }
                    else
                    {
                        groupBoxCampo.Controls[ bBotoesMarcados.Length - 1 - i ].Enabled = false;
                    }
                }

                for( int i = 0; i < groupBoxCampo.Controls.Count; i++ )
                {
                    if ( ( ( RadioButton ) groupBoxCampo.Controls[ i ] ).Checked == true )
                    {
                        ( ( RadioButton ) groupBoxCampo.Controls[ i ] ).Checked = false;
                        break;
                    }
                }

                // The field group was just refreshed with nothing checked, so Display stays off
                // until a field is picked.
                buttonCalcular.Enabled = false;
            }
        }

        /// <summary>
        /// Finds the data line for the full selection, parses its numbers into a 12-slot vector and
        /// has CGeraisCALDose build the image from kiti.
        /// </summary>
        private void radioButtonCampo_CheckedChanged( object sender, EventArgs e )
        {
            // Drops the drawing for both the cleared and the newly checked field.
            bDesenhar = false;
            Invalidate( true );

            RadioButton rb = ( RadioButton ) sender;
            
            if ( rb.Checked == true )
            {
                // Field code is the TabIndex itself, "0".."6", to match the digit read by the
                // projection handler.
                strPosicaoCampo = rb.TabIndex.ToString( );
                
                // Same prefix as the projection handler; the field digit and side code are checked
                // separately below.
                String strFantomaTipoExamePmaisPmaisCampo =
                       string.Format( "{0}{1}{2}", strFantoma, strTipoExame, strProjecao );
                String strLinhaSemComentario;
                // Stays empty when no line matches, which selects the not-found branch below.
                String strResultante = "";
                
                String[] strsPedacosLinha;
                float[]  vtrDadosEntrada = new float[ 12 ];
                // With eleven numeric tokens on the line, slot 11 keeps the voxel edge; a twelfth
                // token would overwrite it.
                vtrDadosEntrada[ vtrDadosEntrada.Length - 1 ] = arestaVoxel;
                
                // Counts the numeric tokens written into the vector so far; it is reset for the
                // matching line.
                int jComPonteiro;

                // Unlike the other scans, this loop has no null break; a null entry is skipped by
                // IsNullOrEmpty.
                for( int i = 0; i < kiti.strsListaDoArquivoNomesExames.Count; i++ )
                {
                    strLinhaSemComentario = kiti.strsListaDoArquivoNomesExames[ i ];

                    // With prefix "1052" (length 4), the field digit is read at position 6 and the
                    // side code at position 7 of the line.
                    if ( string.IsNullOrEmpty( strLinhaSemComentario ) == false &&
                          strFantomaTipoExamePmaisPmaisCampo.Equals( 
                              strLinhaSemComentario.Substring( 0, strFantomaTipoExamePmaisPmaisCampo.Length ) ) )
                    {
                        // verificar posição do campo e o lado direito ou esquerdo contra lateral
                        if ( strLinhaSemComentario.Substring( strFantomaTipoExamePmaisPmaisCampo.Length + 2, 1 ).Equals(
                             strPosicaoCampo ) && strLinhaSemComentario.Substring(
                                 strFantomaTipoExamePmaisPmaisCampo.Length + 3, 1 ).Equals(
                                     strNormal0Direita1Esquerda2 ) )
                        {
                            // Splitting on single spaces leaves empty tokens where spaces repeat;
                            // these are skipped, and the first token is the name handed to kiti.
                            strsPedacosLinha = strLinhaSemComentario.Split( new char[ ] { ' ' } );
                            // The name is the whole first token, which begins with the prefix
                            // characters because the line does.
                            strResultante    = strsPedacosLinha[ 0 ];
                            jComPonteiro     = 0;

                            for ( int j = 1; j < strsPedacosLinha.Length; j++ ) 
                            {
                                if ( strsPedacosLinha[ j ].Equals( "" ) == false ) 
                                {
                                    // Swapping '.' for the separator lets Convert.ToSingle parse
                                    // under the current culture; with separator ',', "12.5"
                                    // becomes "12,5". More than twelve numeric tokens would index
                                    // past the vector.
                                    vtrDadosEntrada[ jComPonteiro ] =
                                        Convert.ToSingle( strsPedacosLinha[ j ].Replace( '.', separador ) );
                                    jComPonteiro++;
                                }
                            }
                            // Only the first matching line is used.
                            break;
                        }
                    }
                }

                if ( strResultante.Equals( "" ) == false )
                {
                    // kiti carries the name, the input vector and the hidden picture box into
                    // CriarImagemCampoFonte.
                    kiti.strNomeVisual       = strResultante;
                    kiti.vtrDadosEntrada     = vtrDadosEntrada;
                    kiti.pictureBoxGrafico   = pictureBoxGrafico;

                    // The returned image replaces any earlier one; it is not drawn until the
                    // display button sets bDesenhar.
                    imagemExame = CGeraisCALDose.CriarImagemCampoFonte( kiti );

                    // The image exists from here on, so the display button can safely set the
                    // drawing flag.
                    buttonCalcular.Enabled  = true;
                }
                else
                {
                    // Answering No keeps the form open with the field still checked and no image.
                    DialogResult ds = MessageBox.Show( 
                        "O exame solicitado não existe no arquivo de dados.\nDeseja fechar o programa?",
                        "Atenção!", MessageBoxButtons.YesNo );

                    // Dropping the old image keeps Save As and Print from using a picture that no
                    // longer matches the selection.
                    imagemExame            = null;
                    buttonCalcular.Enabled = false;

                    if ( ds == DialogResult.Yes )
                    {
                        Application.Exit();
                    }
                }
            }
        }

        private void buttonCalcular_Click(Object sender, EventArgs e)
        {
            // Only sets the flag; the image itself is drawn in Visualizar_Paint after the
            // invalidation.
            bDesenhar = true;
            // Queues the repaint in which Visualizar_Paint draws imagemExame.
            Invalidate( true );
        }

        /// <summary>
        /// Paint handler for the form itself: the field, projection and exam handlers clear the
        /// flag, and only the display button sets it.
        /// </summary>
        private void Visualizar_Paint(Object sender, PaintEventArgs e)
        {
            // The display button is enabled only after CriarImagemCampoFonte has returned, so the
            // flag cannot be set before an image call has run.
            if ( bDesenhar == true )
            {
                // Draws on the form surface at the hidden picture box's position, which serves
                // only as an anchor.
                e.Graphics.DrawImage( imagemExame, pictureBoxGrafico.Location );
            }
        }

        /// <summary>
        /// Shows the side dialog modally and returns "2" for left, "1" for right, or "" when it was
        /// closed without confirming.
        /// </summary>
        private String funcaoExamesEsquerdaDireita( )
        {
            // The dialog receives this form's icon and the language flag.
            ExamesEsquerdaDireita eqd = new ExamesEsquerdaDireita( Icon, bLinguaPortuguesa );
            // Blocks until closed, so the exam handler waits here before scanning projections.
            eqd.ShowDialog( );

            String eqdResultado = "";
            
            // bCalcular false means the dialog was closed without confirming, and "" is returned.
            if ( eqd.bCalcular == true )
            {
                if ( eqd.bExameEsquerda == true )
                {
                    eqdResultado = "2";
                }
                else
                {
                    eqdResultado = "1";
                }
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here
            // after its flags are read.
            eqd.Dispose( );

            return eqdResultado;
        }
        
        /// <summary>
        /// Control tags, TabIndex values and the order controls are added to each group carry the
        /// codes the handlers above rely on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radioButtonFASH_STA = new System.Windows.Forms.RadioButton();
            this.groupBoxFantomas = new System.Windows.Forms.GroupBox();
            this.radioButtonMASH_SUP = new System.Windows.Forms.RadioButton();
            this.radioButtonMASH_STA = new System.Windows.Forms.RadioButton();
            this.radioButtonFASH_SUP = new System.Windows.Forms.RadioButton();
            this.contextMenuStripVisualizar = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.salvarComoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.imprimirToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.fecharOCALDoseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxExames = new System.Windows.Forms.GroupBox();
            this.comboBoxExames = new System.Windows.Forms.ComboBox();
            this.groupBoxProjecoes = new System.Windows.Forms.GroupBox();
            this.radioButtonOAE = new System.Windows.Forms.RadioButton();
            this.radioButtonOAD = new System.Windows.Forms.RadioButton();
            this.radioButtonOPE = new System.Windows.Forms.RadioButton();
            this.radioButtonOPD = new System.Windows.Forms.RadioButton();
            this.radioButtonLE = new System.Windows.Forms.RadioButton();
            this.radioButtonLD = new System.Windows.Forms.RadioButton();
            this.radioButtonPA = new System.Windows.Forms.RadioButton();
            this.radioButtonAP = new System.Windows.Forms.RadioButton();
            this.groupBoxCampo = new System.Windows.Forms.GroupBox();
            this.radioButtonCampo6 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo5 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo4 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo3 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo2 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo1 = new System.Windows.Forms.RadioButton();
            this.radioButtonCampo0 = new System.Windows.Forms.RadioButton();
            this.buttonCalcular = new System.Windows.Forms.Button();
            this.pictureBoxGrafico = new System.Windows.Forms.PictureBox();
            this.groupBoxFantomas.SuspendLayout();
            this.contextMenuStripVisualizar.SuspendLayout();
            this.groupBoxExames.SuspendLayout();
            this.groupBoxProjecoes.SuspendLayout();
            this.groupBoxCampo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrafico)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButtonFASH_STA
            // 
            this.radioButtonFASH_STA.AutoSize = true;
            this.radioButtonFASH_STA.Location = new System.Drawing.Point(13, 19);
            this.radioButtonFASH_STA.Name = "radioButtonFASH_STA";
            this.radioButtonFASH_STA.Size = new System.Drawing.Size(179, 17);
            this.radioButtonFASH_STA.TabIndex = 0;
            this.radioButtonFASH_STA.Text = "Feminino em Posição Ortostática";
            this.radioButtonFASH_STA.UseVisualStyleBackColor = true;
            this.radioButtonFASH_STA.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
            // 
            // groupBoxFantomas
            // 
            this.groupBoxFantomas.Controls.Add(this.radioButtonMASH_SUP);
            this.groupBoxFantomas.Controls.Add(this.radioButtonMASH_STA);
            this.groupBoxFantomas.Controls.Add(this.radioButtonFASH_SUP);
            this.groupBoxFantomas.Controls.Add(this.radioButtonFASH_STA);
            this.groupBoxFantomas.Location = new System.Drawing.Point(12, 15);
            this.groupBoxFantomas.Name = "groupBoxFantomas";
            this.groupBoxFantomas.Size = new System.Drawing.Size(224, 109);
            this.groupBoxFantomas.TabIndex = 0;
            this.groupBoxFantomas.TabStop = false;
            this.groupBoxFantomas.Text = "PACIENTE ADULTO";
            // 
            // radioButtonMASH_SUP
            // 
            this.radioButtonMASH_SUP.AutoSize = true;
            this.radioButtonMASH_SUP.Location = new System.Drawing.Point(13, 76);
            this.radioButtonMASH_SUP.Name = "radioButtonMASH_SUP";
            this.radioButtonMASH_SUP.Size = new System.Drawing.Size(167, 17);
            this.radioButtonMASH_SUP.TabIndex = 3;
            this.radioButtonMASH_SUP.Text = "Masculino em Posição Supina";
            this.radioButtonMASH_SUP.UseVisualStyleBackColor = true;
            this.radioButtonMASH_SUP.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
            // 
            // radioButtonMASH_STA
            // 
            this.radioButtonMASH_STA.AutoSize = true;
            this.radioButtonMASH_STA.Location = new System.Drawing.Point(13, 57);
            this.radioButtonMASH_STA.Name = "radioButtonMASH_STA";
            this.radioButtonMASH_STA.Size = new System.Drawing.Size(185, 17);
            this.radioButtonMASH_STA.TabIndex = 2;
            this.radioButtonMASH_STA.Text = "Masculino em Posição Ortostática";
            this.radioButtonMASH_STA.UseVisualStyleBackColor = true;
            this.radioButtonMASH_STA.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
            // 
            // radioButtonFASH_SUP
            // 
            this.radioButtonFASH_SUP.AutoSize = true;
            this.radioButtonFASH_SUP.Location = new System.Drawing.Point(13, 38);
            this.radioButtonFASH_SUP.Name = "radioButtonFASH_SUP";
            this.radioButtonFASH_SUP.Size = new System.Drawing.Size(161, 17);
            this.radioButtonFASH_SUP.TabIndex = 1;
            this.radioButtonFASH_SUP.Text = "Feminino em Posição Supina";
            this.radioButtonFASH_SUP.UseVisualStyleBackColor = true;
            this.radioButtonFASH_SUP.CheckedChanged += new System.EventHandler(this.radioButtonFantomas_CheckedChanged);
            // 
            // contextMenuStripVisualizar
            // 
            this.contextMenuStripVisualizar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.salvarComoToolStripMenuItem,
            this.toolStripSeparator1,
            this.imprimirToolStripMenuItem,
            this.toolStripSeparator2,
            this.fecharOCALDoseToolStripMenuItem});
            this.contextMenuStripVisualizar.Name = "contextMenuStripVisualizar";
            this.contextMenuStripVisualizar.Size = new System.Drawing.Size(171, 82);
            // 
            // salvarComoToolStripMenuItem
            // 
            this.salvarComoToolStripMenuItem.Name = "salvarComoToolStripMenuItem";
            this.salvarComoToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.salvarComoToolStripMenuItem.Tag = "0";
            this.salvarComoToolStripMenuItem.Text = "&Salvar Como...";
            this.salvarComoToolStripMenuItem.Click += new System.EventHandler(this.visualizarToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(167, 6);
            // 
            // imprimirToolStripMenuItem
            // 
            this.imprimirToolStripMenuItem.Name = "imprimirToolStripMenuItem";
            this.imprimirToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.imprimirToolStripMenuItem.Tag = "1";
            this.imprimirToolStripMenuItem.Text = "&Imprimir...";
            this.imprimirToolStripMenuItem.Click += new System.EventHandler(this.visualizarToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(167, 6);
            // 
            // fecharOCALDoseToolStripMenuItem
            // 
            this.fecharOCALDoseToolStripMenuItem.Name = "fecharOCALDoseToolStripMenuItem";
            this.fecharOCALDoseToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.fecharOCALDoseToolStripMenuItem.Tag = "2";
            this.fecharOCALDoseToolStripMenuItem.Text = "Fechar o CALDose";
            this.fecharOCALDoseToolStripMenuItem.Click += new System.EventHandler(this.visualizarToolStripMenuItem_Click);
            // 
            // groupBoxExames
            // 
            this.groupBoxExames.Controls.Add(this.comboBoxExames);
            this.groupBoxExames.Location = new System.Drawing.Point(12, 130);
            this.groupBoxExames.Name = "groupBoxExames";
            this.groupBoxExames.Size = new System.Drawing.Size(224, 68);
            this.groupBoxExames.TabIndex = 1;
            this.groupBoxExames.TabStop = false;
            this.groupBoxExames.Text = "EXAMES";
            // 
            // comboBoxExames
            // 
            this.comboBoxExames.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxExames.FormattingEnabled = true;
            this.comboBoxExames.Location = new System.Drawing.Point(16, 24);
            this.comboBoxExames.MaxDropDownItems = 24;
            this.comboBoxExames.Name = "comboBoxExames";
            this.comboBoxExames.Size = new System.Drawing.Size(192, 21);
            this.comboBoxExames.TabIndex = 0;
            this.comboBoxExames.SelectedIndexChanged += new System.EventHandler(this.comboBoxExames_SelectedIndexChanged);
            // 
            // groupBoxProjecoes
            // 
            this.groupBoxProjecoes.Controls.Add(this.radioButtonOAE);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonOAD);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonOPE);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonOPD);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonLE);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonLD);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonPA);
            this.groupBoxProjecoes.Controls.Add(this.radioButtonAP);
            this.groupBoxProjecoes.Enabled = false;
            this.groupBoxProjecoes.Location = new System.Drawing.Point(12, 204);
            this.groupBoxProjecoes.Name = "groupBoxProjecoes";
            this.groupBoxProjecoes.Size = new System.Drawing.Size(224, 197);
            this.groupBoxProjecoes.TabIndex = 2;
            this.groupBoxProjecoes.TabStop = false;
            this.groupBoxProjecoes.Text = "PROJEÇÕES";
            // 
            // radioButtonOAE
            // 
            this.radioButtonOAE.AutoSize = true;
            this.radioButtonOAE.Location = new System.Drawing.Point(20, 165);
            this.radioButtonOAE.Name = "radioButtonOAE";
            this.radioButtonOAE.Size = new System.Drawing.Size(180, 17);
            this.radioButtonOAE.TabIndex = 7;
            this.radioButtonOAE.TabStop = true;
            this.radioButtonOAE.Text = "Oblíqua Anterior Esquerda (LAO)";
            this.radioButtonOAE.UseVisualStyleBackColor = true;
            this.radioButtonOAE.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonOAD
            // 
            this.radioButtonOAD.AutoSize = true;
            this.radioButtonOAD.Location = new System.Drawing.Point(20, 144);
            this.radioButtonOAD.Name = "radioButtonOAD";
            this.radioButtonOAD.Size = new System.Drawing.Size(167, 17);
            this.radioButtonOAD.TabIndex = 6;
            this.radioButtonOAD.TabStop = true;
            this.radioButtonOAD.Text = "Oblíqua Anterior Direita (RAO)";
            this.radioButtonOAD.UseVisualStyleBackColor = true;
            this.radioButtonOAD.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonOPE
            // 
            this.radioButtonOPE.AutoSize = true;
            this.radioButtonOPE.Location = new System.Drawing.Point(20, 123);
            this.radioButtonOPE.Name = "radioButtonOPE";
            this.radioButtonOPE.Size = new System.Drawing.Size(185, 17);
            this.radioButtonOPE.TabIndex = 5;
            this.radioButtonOPE.TabStop = true;
            this.radioButtonOPE.Text = "Oblíqua Posterior Esquerda (LPO)";
            this.radioButtonOPE.UseVisualStyleBackColor = true;
            this.radioButtonOPE.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonOPD
            // 
            this.radioButtonOPD.AutoSize = true;
            this.radioButtonOPD.Location = new System.Drawing.Point(20, 102);
            this.radioButtonOPD.Name = "radioButtonOPD";
            this.radioButtonOPD.Size = new System.Drawing.Size(172, 17);
            this.radioButtonOPD.TabIndex = 4;
            this.radioButtonOPD.TabStop = true;
            this.radioButtonOPD.Text = "Oblíqua Posterior Direita (RPO)";
            this.radioButtonOPD.UseVisualStyleBackColor = true;
            this.radioButtonOPD.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonLE
            // 
            this.radioButtonLE.AutoSize = true;
            this.radioButtonLE.Location = new System.Drawing.Point(20, 81);
            this.radioButtonLE.Name = "radioButtonLE";
            this.radioButtonLE.Size = new System.Drawing.Size(140, 17);
            this.radioButtonLE.TabIndex = 3;
            this.radioButtonLE.TabStop = true;
            this.radioButtonLE.Text = "Lateral Esquerda (LLAT)";
            this.radioButtonLE.UseVisualStyleBackColor = true;
            this.radioButtonLE.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonLD
            // 
            this.radioButtonLD.AutoSize = true;
            this.radioButtonLD.Location = new System.Drawing.Point(20, 60);
            this.radioButtonLD.Name = "radioButtonLD";
            this.radioButtonLD.Size = new System.Drawing.Size(127, 17);
            this.radioButtonLD.TabIndex = 2;
            this.radioButtonLD.TabStop = true;
            this.radioButtonLD.Text = "Lateral Direita (RLAT)";
            this.radioButtonLD.UseVisualStyleBackColor = true;
            this.radioButtonLD.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonPA
            // 
            this.radioButtonPA.AutoSize = true;
            this.radioButtonPA.Location = new System.Drawing.Point(20, 39);
            this.radioButtonPA.Name = "radioButtonPA";
            this.radioButtonPA.Size = new System.Drawing.Size(128, 17);
            this.radioButtonPA.TabIndex = 1;
            this.radioButtonPA.TabStop = true;
            this.radioButtonPA.Text = "Posterior-Anterior (PA)";
            this.radioButtonPA.UseVisualStyleBackColor = true;
            this.radioButtonPA.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // radioButtonAP
            // 
            this.radioButtonAP.AutoSize = true;
            this.radioButtonAP.Location = new System.Drawing.Point(20, 18);
            this.radioButtonAP.Name = "radioButtonAP";
            this.radioButtonAP.Size = new System.Drawing.Size(128, 17);
            this.radioButtonAP.TabIndex = 0;
            this.radioButtonAP.TabStop = true;
            this.radioButtonAP.Text = "Anterior-Posterior (AP)";
            this.radioButtonAP.UseVisualStyleBackColor = true;
            this.radioButtonAP.CheckedChanged += new System.EventHandler(this.radioButtonProjecoes_CheckedChanged);
            // 
            // groupBoxCampo
            // 
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo6);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo5);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo4);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo3);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo2);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo1);
            this.groupBoxCampo.Controls.Add(this.radioButtonCampo0);
            this.groupBoxCampo.Enabled = false;
            this.groupBoxCampo.Location = new System.Drawing.Point(12, 407);
            this.groupBoxCampo.Name = "groupBoxCampo";
            this.groupBoxCampo.Size = new System.Drawing.Size(224, 177);
            this.groupBoxCampo.TabIndex = 2;
            this.groupBoxCampo.TabStop = false;
            this.groupBoxCampo.Text = "POSIÇÕES DO CAMPO";
            // 
            // radioButtonCampo6
            // 
            this.radioButtonCampo6.AutoSize = true;
            this.radioButtonCampo6.Location = new System.Drawing.Point(20, 144);
            this.radioButtonCampo6.Name = "radioButtonCampo6";
            this.radioButtonCampo6.Size = new System.Drawing.Size(171, 17);
            this.radioButtonCampo6.TabIndex = 6;
            this.radioButtonCampo6.TabStop = true;
            this.radioButtonCampo6.Text = "Padrão + 2 cm para frente (YS)";
            this.radioButtonCampo6.UseVisualStyleBackColor = true;
            this.radioButtonCampo6.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo5
            // 
            this.radioButtonCampo5.AutoSize = true;
            this.radioButtonCampo5.Location = new System.Drawing.Point(20, 123);
            this.radioButtonCampo5.Name = "radioButtonCampo5";
            this.radioButtonCampo5.Size = new System.Drawing.Size(161, 17);
            this.radioButtonCampo5.TabIndex = 5;
            this.radioButtonCampo5.TabStop = true;
            this.radioButtonCampo5.Text = "Padrão + 2 cm para trás (YS)";
            this.radioButtonCampo5.UseVisualStyleBackColor = true;
            this.radioButtonCampo5.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo4
            // 
            this.radioButtonCampo4.AutoSize = true;
            this.radioButtonCampo4.Location = new System.Drawing.Point(20, 102);
            this.radioButtonCampo4.Name = "radioButtonCampo4";
            this.radioButtonCampo4.Size = new System.Drawing.Size(181, 17);
            this.radioButtonCampo4.TabIndex = 4;
            this.radioButtonCampo4.TabStop = true;
            this.radioButtonCampo4.Text = "Padrão + 2 cm para a direita (XS)";
            this.radioButtonCampo4.UseVisualStyleBackColor = true;
            this.radioButtonCampo4.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo3
            // 
            this.radioButtonCampo3.AutoSize = true;
            this.radioButtonCampo3.Location = new System.Drawing.Point(20, 81);
            this.radioButtonCampo3.Name = "radioButtonCampo3";
            this.radioButtonCampo3.Size = new System.Drawing.Size(197, 17);
            this.radioButtonCampo3.TabIndex = 3;
            this.radioButtonCampo3.TabStop = true;
            this.radioButtonCampo3.Text = "Padrão + 2 cm para a esquerda (XS)";
            this.radioButtonCampo3.UseVisualStyleBackColor = true;
            this.radioButtonCampo3.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo2
            // 
            this.radioButtonCampo2.AutoSize = true;
            this.radioButtonCampo2.Location = new System.Drawing.Point(20, 60);
            this.radioButtonCampo2.Name = "radioButtonCampo2";
            this.radioButtonCampo2.Size = new System.Drawing.Size(169, 17);
            this.radioButtonCampo2.TabIndex = 2;
            this.radioButtonCampo2.TabStop = true;
            this.radioButtonCampo2.Text = "Padrão + 2 cm para baixo (ZS)";
            this.radioButtonCampo2.UseVisualStyleBackColor = true;
            this.radioButtonCampo2.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo1
            // 
            this.radioButtonCampo1.AutoSize = true;
            this.radioButtonCampo1.Location = new System.Drawing.Point(20, 39);
            this.radioButtonCampo1.Name = "radioButtonCampo1";
            this.radioButtonCampo1.Size = new System.Drawing.Size(166, 17);
            this.radioButtonCampo1.TabIndex = 1;
            this.radioButtonCampo1.TabStop = true;
            this.radioButtonCampo1.Text = "Padrão + 2 cm para cima (ZS)";
            this.radioButtonCampo1.UseVisualStyleBackColor = true;
            this.radioButtonCampo1.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // radioButtonCampo0
            // 
            this.radioButtonCampo0.AutoSize = true;
            this.radioButtonCampo0.Location = new System.Drawing.Point(20, 18);
            this.radioButtonCampo0.Name = "radioButtonCampo0";
            this.radioButtonCampo0.Size = new System.Drawing.Size(151, 17);
            this.radioButtonCampo0.TabIndex = 0;
            this.radioButtonCampo0.TabStop = true;
            this.radioButtonCampo0.Text = "Posição Padrão do Campo";
            this.radioButtonCampo0.UseVisualStyleBackColor = true;
            this.radioButtonCampo0.CheckedChanged += new System.EventHandler(this.radioButtonCampo_CheckedChanged);
            // 
            // buttonCalcular
            // 
            this.buttonCalcular.Enabled = false;
            this.buttonCalcular.Location = new System.Drawing.Point(12, 590);
            this.buttonCalcular.Name = "buttonCalcular";
            this.buttonCalcular.Size = new System.Drawing.Size(224, 36);
            this.buttonCalcular.TabIndex = 3;
            this.buttonCalcular.Text = "Exibir Imagens...";
            this.buttonCalcular.UseVisualStyleBackColor = true;
            this.buttonCalcular.Click += new System.EventHandler(this.buttonCalcular_Click);
            // 
            // pictureBoxGrafico
            // 
            this.pictureBoxGrafico.Location = new System.Drawing.Point(253, 24);
            this.pictureBoxGrafico.Name = "pictureBoxGrafico";
            this.pictureBoxGrafico.Size = new System.Drawing.Size(730, 605);
            this.pictureBoxGrafico.TabIndex = 10;
            this.pictureBoxGrafico.TabStop = false;
            this.pictureBoxGrafico.Visible = false;
            // 
            // Visualizar
            // 
            this.AcceptButton = this.buttonCalcular;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(994, 645);
            this.ContextMenuStrip = this.contextMenuStripVisualizar;
            this.Controls.Add(this.pictureBoxGrafico);
            this.Controls.Add(this.buttonCalcular);
            this.Controls.Add(this.groupBoxCampo);
            this.Controls.Add(this.groupBoxFantomas);
            this.Controls.Add(this.groupBoxProjecoes);
            this.Controls.Add(this.groupBoxExames);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "Visualizar";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Visualizar Campo e Fonte";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Visualizar_Paint);
            this.groupBoxFantomas.ResumeLayout(false);
            this.groupBoxFantomas.PerformLayout();
            this.contextMenuStripVisualizar.ResumeLayout(false);
            this.groupBoxExames.ResumeLayout(false);
            this.groupBoxProjecoes.ResumeLayout(false);
            this.groupBoxProjecoes.PerformLayout();
            this.groupBoxCampo.ResumeLayout(false);
            this.groupBoxCampo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGrafico)).EndInit();
            this.ResumeLayout(false);

        }
        
        /// <summary>
        /// Releases the designer component container, which owns the context menu, before the base
        /// form's disposal.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the explicit Dispose path releases the container; a call with disposing false
            // skips it.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            // The base form then disposes its child controls.
            base.Dispose( disposing );
        }
    }
}
