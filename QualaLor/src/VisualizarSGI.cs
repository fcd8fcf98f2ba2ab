/*
 * Plays the slices of a volume held in a CFantoma, one per timer tick, then lets the user step
 * through them by key and save, delete or insert a slice from the context menu. fatiaAtual is the
 * shared cursor. The timer converts slice fatiaAtual into bmp and advances it, Paint moves it back
 * to the last slice when playback ends, and the key and menu handlers act on it. bManual turns on
 * once playback ends or is paused, and it gates keys and menu actions. Deleting or inserting
 * writes a new volume through CGerais and closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace QualaLor
{
    public class VisualizarSGI : Form
    {
        private Bitmap bmp;
        private bool bDesenhar;
        private bool bMouse;
        private bool bManual;
        /// <summary>
        /// True while playback runs; each left click flips it.
        /// </summary>
        private bool bParar;
        private bool bTabelaDeCores;
        private CFantoma fanE;
        private Graphics gr;
        private OpenFileDialog openFileDialogJPG;
        private Point ptExibe;
        private string legenda;
        /// <summary>
        /// Unsigned, which is why KeyDown checks for 0 before decrementing: 0 minus 1 would wrap to
        /// the largest uint.
        /// </summary>
        private uint fatiaAtual;
        vtCores vtTabelaCoresSistema;
        private MenuItem menuItemDeletar;
        private Timer timerImagem;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private Label labelNCT;
        private MenuItem menuItemSalvarComo;
        private MenuItem menuItemInserir;
        private ContextMenu contextMenuVisualizar;
        private IContainer components = null;
        // /////////////// MEU CONSTRUTOR /////////////// //
        public VisualizarSGI(bool bTabelaDeCores, System.Drawing.Icon icone, string strNomeArquivo, OpenFileDialog openFileDialogJPG)
        {
            InitializeComponent();
            ContextMenu = contextMenuVisualizar;
            if (icone != null) Icon = icone;
            this.bTabelaDeCores = bTabelaDeCores;
            this.openFileDialogJPG = openFileDialogJPG;
            vtTabelaCoresSistema = CGerais.TabelaCoresSistema();
            AbreCriaArquivo(strNomeArquivo);
        }

        /// <summary>
        /// Opens the volume, sizes the window to one slice, converts slice 0 and starts the timer.
        /// tamBorda is the non-client height and counts twice in Height; Width adds three font
        /// heights. Example: a 256x256 slice, font 13, label 20 and tamBorda 30 give Width 295 and
        /// Height 336.
        /// </summary>
        private void AbreCriaArquivo(string nome)
        {
            fanE = new CFantoma(nome);
            bmp = new Bitmap((int)fanE.Colunas, (int)fanE.Linhas);
            // Ajusta o tamnho da janela 
            int tamBorda = Height - ClientSize.Height;
            int tamFonte = Font.Height;
            Width = bmp.Width + 3 * tamFonte;
            labelNCT.Width = Width;
            Height = bmp.Height + labelNCT.Height + 2 * tamBorda;
            Update();
            // The timer draws through this Graphics directly, outside the Paint event.
            gr = CreateGraphics();
            gr.Clear(BackColor);
            legenda = nome;
            fatiaAtual = 0; // inicia em 0
            //
            CGerais.Converte(bTabelaDeCores, vtTabelaCoresSistema, (int)fatiaAtual, fanE, bmp);
            // Places the image a third of the way into the spare width and height.
            ptExibe = new Point((Width - bmp.Width) / 3, (Height - bmp.Height) / 3);
            bParar = true;
            bMouse = true;
            bDesenhar = true;
            timerImagem.Enabled = true;
        }

        /// <summary>
        /// Each tick shows the 1-based slice number, converts slice fatiaAtual, advances the cursor
        /// and draws. With 3 slices, ticks show 1/3, 2/3 and 3/3 and leave fatiaAtual at 3, so the
        /// fourth tick stops the timer and turns on manual mode.
        /// </summary>
        private void timerImagem_Tick(object sender, EventArgs e)
        {
            if (bDesenhar && fatiaAtual < fanE.Fatias)
            {
                Text = string.Format("{0} / {1}", fatiaAtual + 1, fanE.Fatias);
                CGerais.Converte(bTabelaDeCores, vtTabelaCoresSistema, (int)fatiaAtual++, fanE, bmp);
                gr.DrawImage(bmp, ptExibe);
            }
            else
            {
                timerImagem.Enabled = false;
                bManual = true;
                bParar = false;
                Invalidate(true);
            }
        }

        private void VisualizarSGI_Paint(object sender, PaintEventArgs e)
        {
            if (bDesenhar)
            {
                Update();
                // During playback bmp is redrawn as it stands. Once playback has run past the end,
                // the cursor goes back to the last slice, which is converted again so keys and
                // menu get a valid index.
                if (fatiaAtual < fanE.Fatias)
                {
                    Text = string.Format("{0} / {1}", fatiaAtual + 1, fanE.Fatias);
                    e.Graphics.DrawImage(bmp, ptExibe);
                }
                else if (fatiaAtual == fanE.Fatias)
                {
                    fatiaAtual = fanE.Fatias - 1;
                    bManual = true;	// le
                    Text = string.Format("{0} / {1}", fatiaAtual + 1, fanE.Fatias);
                    CGerais.Converte(bTabelaDeCores, vtTabelaCoresSistema, (int)fatiaAtual, fanE, bmp);
                    e.Graphics.DrawImage(bmp, ptExibe);
                }
            }
        }

        private void VisualizarSGI_MouseMove(object sender, MouseEventArgs e)
        {
            // Every move goes to CGerais.Evento with the color-table settings, labelNCT, the draw
            // offset ptExibe and the current bitmap.
            if(bMouse)
                CGerais.Evento(bTabelaDeCores, vtTabelaCoresSistema, labelNCT, e, ptExibe, bmp);
        }

        private void VisualizarSGI_KeyDown(object sender, KeyEventArgs e)
        {
            // bManual stays true after playback is resumed, so a key here also stops the timer and
            // stepping starts from wherever playback reached.
            if (bManual && fatiaAtual < fanE.Fatias) // controle antigo: bManual
            {
                if(timerImagem.Enabled)
                    timerImagem.Enabled = false;
                switch (e.KeyValue)
                {
                    case 38:
                    case 190:       // Abre Bitmap, Incrementa
                        // Forward steps stop at the last slice; at the end, that slice is simply
                        // converted again.
                        if (fatiaAtual < fanE.Fatias - 1)
                        {
                            fatiaAtual++;
                            CGerais.Converte(bTabelaDeCores, vtTabelaCoresSistema, (int)fatiaAtual, fanE, bmp);
                            Invalidate(true);
                        }
                        else
                        {
                            fatiaAtual = fanE.Fatias-1;
                            CGerais.Converte(bTabelaDeCores, vtTabelaCoresSistema, (int)fatiaAtual, fanE, bmp);
                            Invalidate(true);
                        }
                        break;
                    case 40:
                    case 188:       // Abre Bitmap, Decrementa
                        if (fatiaAtual != 0)
                        {
                            fatiaAtual--;
                            CGerais.Converte(bTabelaDeCores, vtTabelaCoresSistema, (int)fatiaAtual, fanE, bmp);
                            Invalidate(true);
                        }
                        break;
                    case 39://Right
                        break;
                    case 189://Left
                        break;
                }
            }

        }

        private void VisualizarSGI_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left click pauses a running playback and enters manual mode, or restarts the
                // timer from the current slice.
                if (bParar)
                {
                    if (timerImagem.Enabled && fatiaAtual > 0) fatiaAtual--;
                    timerImagem.Enabled = false;
                    bManual = true;
                    bParar = false;
                    Invalidate(true);
                }
                else
                {
                    timerImagem.Enabled = true;
                    bParar = true;
                    Invalidate(true);
                }
            }
        }


        private void menuItemSalvarComo_Click(object sender, EventArgs e)
        {
            if (bManual)
            {
                // Converting again makes bmp match fatiaAtual before saving, even if a resumed
                // playback had moved on.
                CGerais.Converte(bTabelaDeCores, vtTabelaCoresSistema, (int)fatiaAtual, fanE, bmp);
                CGerais.SalvaImagem(bmp);
            }
        }

        private void menuItemDeletar_Click(object sender, EventArgs e)
        {
            if (bManual)
            {
                // The new volume is one slice shorter; only when CGerais.Deleta reports success is
                // it saved and this window closed.
                sizeint3D sizeNovo = new sizeint3D(fanE.Colunas, fanE.Linhas, fanE.Fatias - 1);
                CFantoma fanS = new CFantoma(sizeNovo);
                if (CGerais.Deleta(fatiaAtual, fanE, fanS))
                {
                    CGerais.SalvaImagemRAWSGI(fanS);
                    Close();
                }
            }
        }

        private void menuItemInserir_Click(object sender, EventArgs e)
        {
            if (bManual)
            {
				if (openFileDialogJPG.ShowDialog() == DialogResult.OK)
                {
                    Bitmap bmp_novo = new Bitmap(openFileDialogJPG.FileName);
					// This dialog is the one handed to the constructor; it is disposed here and
					// again in FormClosing.
					openFileDialogJPG.Dispose();
                    // The new volume has one slice more; CGerais.Adicao builds it from fanE, the
                    // chosen image and the current index, and only on success is it saved and the
                    // window closed.
                    sizeint3D sizeNovo = new sizeint3D(fanE.Colunas, fanE.Linhas, fanE.Fatias + 1);
                    CFantoma fan = new CFantoma(sizeNovo);
                    if (CGerais.Adicao(fatiaAtual, bmp_novo, fanE, fan))
                    {
                        CGerais.SalvaImagemRAWSGI(fan);
                        Close();
                    }
                    bmp_novo.Dispose();
                }
            }
        }

        private void VisualizarSGI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Drawing and the timer stop before bmp is disposed, so no later tick or Paint draws
            // it.
            if (bDesenhar) bDesenhar = false;
            if (timerImagem.Enabled) timerImagem.Enabled = false;
            if (bmp != null) bmp.Dispose();
            if (gr != null) gr.Dispose();
            if (openFileDialogJPG != null) openFileDialogJPG.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.menuItemDeletar = new MenuItem();
            this.timerImagem = new Timer(this.components);
            this.menuItem1 = new MenuItem();
            this.menuItem2 = new MenuItem();
            this.labelNCT = new Label();
            this.menuItemSalvarComo = new MenuItem();
            this.menuItemInserir = new MenuItem();
            this.contextMenuVisualizar = new ContextMenu();
            this.SuspendLayout();
            // 
            // menuItemDeletar
            // 
            this.menuItemDeletar.Index = 2;
            this.menuItemDeletar.Text = "&Deletar Fatia Atual...";
            this.menuItemDeletar.Click += new EventHandler(this.menuItemDeletar_Click);
            // 
            // timerImagem
            // 
            this.timerImagem.Interval = 10;
            this.timerImagem.Tick += new EventHandler(this.timerImagem_Tick);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 1;
            this.menuItem1.Text = "-";
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 3;
            this.menuItem2.Text = "-";
            // 
            // labelNCT
            // 
            this.labelNCT.BorderStyle = BorderStyle.Fixed3D;
            this.labelNCT.Dock = DockStyle.Top;
            this.labelNCT.Location = new Point(0, 0);
            this.labelNCT.Name = "labelNCT";
            this.labelNCT.Size = new Size(427, 20);
            this.labelNCT.TabIndex = 0;
            this.labelNCT.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // menuItemSalvarComo
            // 
            this.menuItemSalvarComo.Index = 0;
            this.menuItemSalvarComo.Text = "&Salvar Fatia Atual Como...";
            this.menuItemSalvarComo.Click += new EventHandler(this.menuItemSalvarComo_Click);
            // 
            // menuItemInserir
            // 
            this.menuItemInserir.Index = 4;
            this.menuItemInserir.Text = "&Inserir uma Imagem na Posição Atual...";
            this.menuItemInserir.Click += new EventHandler(this.menuItemInserir_Click);
            // 
            // contextMenuVisualizar
            // 
            this.contextMenuVisualizar.MenuItems.AddRange(new MenuItem[] {
                this.menuItemSalvarComo,
                this.menuItem1,
                this.menuItemDeletar,
                this.menuItem2,
                this.menuItemInserir});
            // 
            // VisualizarSGI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(427, 309);
            this.Controls.Add(this.labelNCT);
            this.Name = "VisualizarSGI";
            this.Text = "Fantomas SGI";
            this.Paint += new PaintEventHandler(this.VisualizarSGI_Paint);
            this.MouseDown += new MouseEventHandler(this.VisualizarSGI_MouseDown);
            this.FormClosing += new FormClosingEventHandler(this.VisualizarSGI_FormClosing);
            this.MouseMove += new MouseEventHandler(this.VisualizarSGI_MouseMove);
            this.KeyDown += new KeyEventHandler(this.VisualizarSGI_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
