/*
 * Runs the point-of-sale administration window, a menu of buttons that each open a panel (user
 * control) stacked over the menu in GridControles. Each panel is created on first use, kept in a
 * field for reuse, and recorded in the window's Tag while it is open. Tag steers two things: which
 * panel receives key presses and what the back button does. When a panel raises its closing event,
 * BuscaModal_OnFechou hides every panel and clears Tag so the menu takes over again. Show must be
 * called with a starting screen; it applies per-user button permissions and the layout through
 * Registro_Preencher, and may force the TEF reversal panel open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;

using JalviVan.Fit.Code;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCadastro;
using JalviVan.Fit.Cadastros;
using JalviVan.Fit.Cadastros.Controles;

using TorleRix.Util;
using TorleRix.WPF.Toolkit;

using TorleRix;

using Alignment = TorleRix.Util.Alinhamento;
using JalviVan.Ecommerce.Controls.Extender;

namespace JalviVan.Fit
{
    /// <summary>
    /// Lógica interna para Administracao.xaml
    /// </summary>
    public partial class Administracao : Window
    {
        /// <summary>
        /// Kinds of panel the menu can open; the constructor stores one value in each menu button's
        /// Tag so that BtnAbreCadastro_Click can serve every button through a single switch, and
        /// each value has a case there.
        /// </summary>
        private enum TpCadastro
        {
            //Cadastros
            Parceiros,
            FPag,
            Impostos,
            NCM,
            Produtos,
            EditarEtiquetas,
            Etiquetas,
            //Operações
            CentralVendas,
            ConsultaMovs,
            EstornoTef,
            GerenciarRecepcao,
            EmissaoContingencia,
            //Configurações
            Bicos,
            //Promoções
            Promocoes,
            Modificadores
        };

        /// <summary>
        /// Screen the window opens on: Geral shows the full menu, while Bico and Etiquetas open
        /// that panel straight away, and closing it then closes the whole window (see the handler
        /// choice in BtnAbreCadastro_Click).
        /// </summary>
        public enum TpTelaInicial
        {
            Geral,
            Bico,
            Etiquetas
        }

        /// <summary>
        /// Set by Show before any panel is created; it decides which closing handler the Bicos and
        /// Etiqueta panels get, and that choice is fixed when the panel is first built.
        /// </summary>
        TpTelaInicial TpTela = TpTelaInicial.Geral;

        /// <summary>
        /// Atributo que recebe o Form de Parceiros.
        /// </summary>
        Parceiros BuscaParceiros = null;
        /// <summary>
        /// Atributo que recebe o Form de Formas de Pagamentos.
        /// </summary>
        FormaPagamento BuscaFormaPagamento = null;
        /// <summary>
        /// Atributo que recebe o Form de Impostos.
        /// </summary>
        ProdutoImpostos BuscaProdutoImpostos = null;
        /// <summary>
        /// Atributo que recebe o Form de NCM.
        /// </summary>
        NCM BuscaNCM = null;
        /// <summary>
        /// Atributo que recebe o Form de Produtos.
        /// </summary>
        Produtos BuscaProdutos = null;
        /// <summary>
        /// Atributo que recebe o Form de Impressão de Etiquetas.
        /// </summary>
        Etiqueta BuscaEtiqueta = null;
        /// <summary>
        /// Atributo que recebe o Form de Gerenciamento de Recepção.
        /// </summary>
        GerenciarRecepcao GerenciarRecepcao = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela de Cadastro de Loja.
        /// </summary>
        cad_Loja CadastroLoja = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela De Cadastro de Loja Configurações.
        /// </summary>
        cad_LojaConfigs CadastroLojaConfigs = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela De Retirada de Documentos.
        /// </summary>
        RetiradaDocumentos RetDocs = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela De Central de Vendas.
        /// </summary>
        CentralVendas BuscaCentralVendas = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela de Histórios de Movimentos Realizados.
        /// </summary>
        ConsultaMovs BuscaMovs = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela de Relacionamento dos Produtos X Modificadores.
        /// </summary>
        ProdutoModificadores ProdutoModificadores = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela de Emissão de Contingência de NFC-e.
        /// </summary>
        EmissaoContingenciaNFCe EmissaoContingenciaNFCe = null;

        /// <summary>
        /// Atributo que recebe o User Control Tela de Configurações dos Bicos da Loja.
        /// </summary>
        Bicos BuscaBicos = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela de Configurações de Promoções.
        /// </summary>
        Promocoes BuscaPromocoes = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela de Estorno de Operações Financeiras.
        /// </summary>
        Controls.EstornoOperacoesFinanceiras EstornoTef = null;
        /// <summary>
        /// Atributo que recebe o User Control Tela de Impressão de Etiquetas.
        /// </summary>
        Controls.ImpressaoEtiquetas ImpressaoEtiquetas1 = null;

        /// <summary>
        /// Re-entry guard for ManipulaTeclaForm: while one key is being handled, further key events
        /// are ignored instead of opening a second panel on top of the first.
        /// </summary>
        bool Executando = false;

        /// <summary>
        /// Construtor Padrão da Administração.
        /// </summary>
        public Administracao()
        {
            // Runs before InitializeComponent, so the rendering setting is applied before the XAML
            // tree is built; the named controls used below exist only after InitializeComponent.
            Code.Configuracoes.AlterarRenderizacao(this);
            InitializeComponent();
            MostrarTecladoVirtual(null);

            Configuracoes.Cor_PDV.InicializarCores(this);

            // Each button's Tag carries its TpCadastro value, which BtnAbreCadastro_Click reads to
            // choose the panel to open. BtnLoja and BtnRetDocs get no Tag here because they have
            // their own click handlers.
            BtnParceiros.Tag = TpCadastro.Parceiros;
            BtnForma.Tag = TpCadastro.FPag;
            BtnImpostos.Tag = TpCadastro.Impostos;
            BtnNcm.Tag = TpCadastro.NCM;
            BtnProduto.Tag = TpCadastro.Produtos;
            BtnEtiquetagem.Tag = TpCadastro.Etiquetas;
            BtnEditarEtiquetagem.Tag = TpCadastro.EditarEtiquetas;

            BtnEstornoTef.Tag = TpCadastro.EstornoTef;
            BtnCentralVendas.Tag = TpCadastro.CentralVendas;
            BtnHistoricoVendas.Tag = TpCadastro.ConsultaMovs;
            BtnEmissao.Tag = TpCadastro.EmissaoContingencia;
            BtnRecepcao.Tag = TpCadastro.GerenciarRecepcao;

            BtnBico.Tag = TpCadastro.Bicos;
            BtnPromocao.Tag = TpCadastro.Promocoes;
            BtnProdutomodoficadores.Tag = TpCadastro.Modificadores;
            // Without fuel-station support the nozzle button is not used, so the reversal and
            // history buttons move left, and history spans two columns to fill the gap.
            // Registro_Preencher applies the same shift again on every refresh.
            if (!Configuracoes.PermitePosto)
            {
                Grid.SetColumn(BtnEstornoTef, 2);
                Grid.SetColumn(BtnHistoricoVendas, 3);
                Grid.SetColumnSpan(BtnHistoricoVendas, 2);
            }

            // The details control asks for the virtual keyboard through this event, which ends up
            // calling Detalhes1.ExibirTeclado.
            Detalhes1.AbrirTeclado += Detalhes1_AbrirTeclado;
        }
        /// <summary>
        /// Hides the base Window.Show so that the window can only be opened through the overload
        /// below, which takes the starting screen; calling this version always throws.
        /// </summary>
        public new void Show()
        {
            throw new Exception("Utilize o Metodo Show");
        }
        /// <summary>
        /// Evento para setar o modal solicitado pelo usuario.
        /// </summary>
        /// <param name="xTpTela">Tela inicial a ser exibida.</param>
        /// <param name="xWindow">Janela chamadora, que será fechada ou ocultada.</param>
        /// <param name="xClose">Indica se a janela chamadora será fechada ou apenas ocultada.</param>

        public void Show(TpTelaInicial xTpTela, Window xWindow = null, bool? xClose = null)
        {
            // Any exception during setup stops the rest of it where it happened; the message is
            // kept in a local and is not passed back to the caller.
            try
            {
                clDispositivos.Display.TelaAtual = 999;
                Configuracoes.WhiteLabel(this, "Administração");
                Configuracoes.MostrarCarregando("Localizando Configurações", "Localizando as Configurações deste PDV", this);
                // TpTela has to be set before Registro_Preencher and before any panel is opened,
                // because the Bicos and Etiqueta panels read it when they are created.
                TpTela = xTpTela;
                //Realiza o preenchimento da tela, com os dados do Pai.
                Registro_Preencher();

                //Alteramos a Cor das Imagens de acordo com os Parametros Enviados pelo cliente.
                if (TpTela == TpTelaInicial.Geral)
                {
                    // In general mode every menu icon is recoloured, and BuscaModal_OnFechou then
                    // hides any panel left open from an earlier call, such as a nozzle or label
                    // screen reused from a previous Show.
                    Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgVoltar2, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgEmpresa, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgParceiro, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgFPag, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgImpostos, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgNCM, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgProduto, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgRetDocs, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgEmissao, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgIniciarSessao, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgEtiquetagem, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgCentralVendas, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgEstorno, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgVoltar, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgHistorico, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgRecepcao, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgBico, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgPromocao, null);
                    Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgModificador, null);

                    //Zeramos os Forms caso esteja sendo trocado da etiqueta para configuração de bicos.
                    BuscaModal_OnFechou();
                }
                else
                {
                    // In Bico or Etiquetas mode the panel is opened through the normal click path,
                    // so a button disabled by Registro_Preencher stops it from opening.
                    if (xTpTela == TpTelaInicial.Bico)
                        BtnAbreCadastro_Click(BtnBico, null);
                    else if (xTpTela == TpTelaInicial.Etiquetas)
                        BtnAbreCadastro_Click(BtnEditarEtiquetagem, null);
                }

                // The loading overlay is hidden and the details refreshed before the window is
                // shown, so the user never sees the half-filled menu.
                Configuracoes.OcultarCarregando();
                Detalhes1.PreencheDados();

                // Makes this window the application's main window and ties it to the initial form
                // as owner, then shows, activates and focuses it with the configured window state.
                Application.Current.MainWindow = this;
                this.Owner = Configuracoes.FrmInicial;
                base.Show();
                this.UpdateLayout();
                this.Activate();
                this.WindowState = Configuracoes.StatusTela;
                this.Focus();

                // After the window is visible, pending TEF (card payment) operations are checked
                // using the current connection and master id.
                Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs Tefs = new Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master
                };

                List<Classe.code.clMovimentacao.Movimentacao_Pagamento.Fatura_Tefs> INTEGRIDADE = Tefs.VerificaIntegridadeTef();
                // If any returned record has IndStatus 4, the reversal panel is forced open at
                // once. It is built the same way as in the EstornoTef case of
                // BtnAbreCadastro_Click and becomes the active panel through Tag, so the user has
                // to deal with it before using the menu.
                if (INTEGRIDADE.FindAll(x => x.IndStatus == 4).Count > 0)
                {
                    BtnVoltarTela.Visibility = Visibility.Visible;

                    // The panel is created only once; a later Show reuses the same instance
                    // instead of adding a second child to GridControles.
                    if (EstornoTef == null)
                    {
                        EstornoTef = new Controls.EstornoOperacoesFinanceiras();
                        EstornoTef.OnFechou += BuscaModal_OnFechou;
                        EstornoTef.OnEmTransacao += EstornoTef_OnEmTransacao;

                        GridControles.Children.Add(EstornoTef);
                        Grid.SetRow(EstornoTef, 1);
                        Panel.SetZIndex(EstornoTef, 2);
                    }

                    EstornoTef.Visibility = Visibility.Visible;
                    // Hands the window's back button to the panel; with OnEmTransacao it lets the
                    // panel disable that button while a transaction runs.
                    EstornoTef.BtCancelarTelaPai = BtnVoltarTela;
                    EstornoTef.Show();
                    lblTitulo.Text = "Estorno de Operações Financeiras";
                    Tag = EstornoTef;
                }

                // The caller window is closed or hidden on a background thread after a 50 ms
                // pause, dispatched back to the UI thread, so that this window is already on
                // screen first. When xClose converts to true the caller is closed; otherwise it is
                // only hidden.
                new System.Threading.Thread(
                    new System.Threading.ThreadStart(
                        delegate ()
                        {
                            System.Threading.Thread.Sleep(50);
                            Dispatcher.BeginInvoke(new Action(
                            delegate ()
                            {
                                if (xWindow != null && Converte.CBool(xClose)) xWindow.Close();
                                if (xWindow != null && !Converte.CBool(xClose)) xWindow.Hide();
                            }));
                        })).Start();
                // Synchronisation buttons stay visible but are disabled, with an explanatory
                // tooltip, when the matching sync flag is off.
                if (!clSincronizacao.EnviarVendas)
                {
                    BtnEnviarVendas.IsEnabled = false;
                    BtnEnviarVendas.ToolTip = "Apenas para Pontos de Vendas Sincronizados com Retaguarda";
                }
                if (!clSincronizacao.ReceberCadastros)
                {
                    BtnForcarRecebimento.IsEnabled = false;
                    BtnReceberCadastros.IsEnabled = false;
                    BtnForcarRecebimento.ToolTip = "Apenas para Pontos de Vendas Sincronizados com Retaguarda";
                    BtnReceberCadastros.ToolTip = "Apenas para Pontos de Vendas Sincronizados com Retaguarda";
                }
                // When neither sending nor receiving is enabled, all three sync buttons are
                // hidden. Hidden still keeps their layout space, unlike Collapsed.
                if (!clSincronizacao.ReceberCadastros && !clSincronizacao.EnviarVendas)
                {
                    BtnForcarRecebimento.Visibility = Visibility.Hidden;
                    BtnReceberCadastros.Visibility = Visibility.Hidden;
                    BtnEnviarVendas.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception e1)
            {
                string Erro = e1.Message;
            }
        }

        /// <summary>
        /// Raised by the reversal panel: true disables the back button while a transaction is in
        /// progress, and false enables it again.
        /// </summary>
        private void EstornoTef_OnEmTransacao(bool xBloquear)
        {
            BtnVoltarTela.IsEnabled = !xBloquear;
        }

        /// <summary>
        /// Always shows the details control's keyboard; the argument has no effect on the result.
        /// </summary>
        private void MostrarTecladoVirtual(bool? xExibir = null)
        {
            Detalhes1.ExibirTeclado();
        }
        private void Detalhes1_AbrirTeclado()
        {
            MostrarTecladoVirtual(true);
        }
        /// <summary>
        /// The back button and F12 go through here. An open panel that implements IBotaoVoltar
        /// handles the back action itself; with no such panel (including no panel at all), the user
        /// is logged out to the login screen.
        /// </summary>
        private void Registro_BotaoVoltar()
        {
            if (Tag is IBotaoVoltar)
            {
                (Tag as IBotaoVoltar).Registro_BotaoVoltar();
            }
            else
            {
                Registro_Logout();
            }
        }

        /// <summary>
        /// Evento para Abertura de Usercontrol Cadastro da Loja.
        /// </summary>
        private void AbrirCadastroLoja()
        {
            // Same lazy pattern as the other panels, except that the store panels span both grid
            // rows (0 and 1) and so also cover the header row.
            if (CadastroLoja == null)
            {
                CadastroLoja = new cad_Loja();
                CadastroLoja.OnFechou += BuscaModal_OnFechou;

                GridControles.Children.Add(CadastroLoja);
                Panel.SetZIndex(CadastroLoja, 2);
                Grid.SetRow(CadastroLoja, 0);
                Grid.SetRowSpan(CadastroLoja, 2);
            }

            // Tag is set before Show so that key routing and BuscaModal_OnFechou already see the
            // store panel as the active one.
            this.Tag = CadastroLoja;

            // The panel always edits the store from the current configuration.
            CadastroLoja.IdLoja = Configuracoes.Id_Loja;
            CadastroLoja.Show();
            CadastroLoja.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Evento para Abertura de Usercontrol Cadastro da Loja Configurações.
        /// </summary>
        private void AbrirCadastroLojaConfigs()
        {
            if (CadastroLojaConfigs == null)
            {
                CadastroLojaConfigs = new cad_LojaConfigs();
                CadastroLojaConfigs.OnFechou += BuscaModal_OnFechou;

                GridControles.Children.Add(CadastroLojaConfigs);
                Panel.SetZIndex(CadastroLojaConfigs, 2);
                Grid.SetRow(CadastroLojaConfigs, 0);
                Grid.SetRowSpan(CadastroLojaConfigs, 2);
            }

            this.Tag = CadastroLojaConfigs;

            // Marks the configuration panel as opened from the PDV client before it is shown.
            CadastroLojaConfigs.PdvClient = true;
            CadastroLojaConfigs.Show();
            CadastroLojaConfigs.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Evento para Abertura de Usercontrol Retirada de Documentos.
        /// </summary>
        private void AbrirRetiradaDocumentos()
        {
            // Same lazy, full-height pattern as AbrirCadastroLoja, for the document withdrawal
            // panel.
            if (RetDocs == null)
            {
                RetDocs = new RetiradaDocumentos();
                RetDocs.OnFechou += BuscaModal_OnFechou;

                GridControles.Children.Add(RetDocs);
                Panel.SetZIndex(RetDocs, 2);
                Grid.SetRow(RetDocs, 0);
                Grid.SetRowSpan(RetDocs, 2);
            }

            this.Tag = RetDocs;

            RetDocs.Show();
            RetDocs.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Opening a session is done by the configuration layer, which receives this window as a
        /// parameter.
        /// </summary>
        private void Registro_AbrirSessao()
        {
            Configuracoes.Registro_IniciarSessao(this);
        }
        /// <summary>
        /// A permission value of 1 enables the button; any other value disables it and swaps its
        /// icon for the no-permission image. The button content has to be a StackPanel whose first
        /// child is a Grid holding an Image at index 0 and a text Grid at index 1.
        /// </summary>
        private void Registro_LiberarBotao(Button xBotao, int xPermissao)
        {
            try
            {
                if (xPermissao == 1)
                {
                    //Após efetuado o carregamento, é liberado o botão para click.
                    xBotao.IsEnabled = true;
                }
                else
                {
                    //Após efetuado o carregamento, é liberado o botão para click.
                    xBotao.IsEnabled = false;
                    // If the content is not a StackPanel, this line throws and the catch below
                    // leaves the button disabled with its normal icon.
                    Grid Grid = (xBotao.Content as StackPanel).Children[0] as Grid;
                    if (Grid != null)
                    {
                        // The index-0 child gets the no-permission image from the application
                        // resources, recoloured to the secondary colour.
                        Image ImgSemPermissao = Grid.Children[0] as Image;
                        if (ImgSemPermissao != null)
                        {
                            ImgSemPermissao.Source = new BitmapImage(new Uri("pack://application:,,,/Images/SemPermissao.png"));
                            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgSemPermissao, null);
                        }
                        // The text area at index 1 is collapsed, so only the lock icon remains on
                        // the disabled button.
                        Grid GridTexto = Grid.Children[1] as Grid;
                        if (GridTexto != null)
                        {
                            GridTexto.Visibility = Visibility.Collapsed;
                        }
                    }
                }
            }
            catch (Exception)
            {
                //Erro não grava em Log, somente evita que o processo seja finalizado.
            }
        }
        /// <summary>
        /// Refreshes the menu for the logged-in user: permissions, session label, layout and
        /// customer display. It is called from Show and again by BuscaModal_OnFechou after store
        /// settings change, so every step has to be safe to repeat. Any exception silently ends the
        /// refresh at that point.
        /// </summary>
        private void Registro_Preencher()
        {
            try
            {
                // Permission lookups are made for the current store and master id.
                Cadastro_LoginPermissoes cPermissoes = new Cadastro_LoginPermissoes()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master
                };

                // Each button is enabled or disabled by the permission value of its screen,
                // converted to int. Some screens share a permission: both label buttons use
                // Impressao_Etiquetas.
                Registro_LiberarBotao(BtnParceiros, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Tela_Parceiros)));
                Registro_LiberarBotao(BtnLoja, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.CadLojaConfigs)));
                Registro_LiberarBotao(BtnImpostos, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Tela_Produtos_Impostos)));
                Registro_LiberarBotao(BtnForma, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Tela_FormaPagamento)));
                Registro_LiberarBotao(BtnEditarEtiquetagem, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Impressao_Etiquetas)));
                Registro_LiberarBotao(BtnEtiquetagem, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Impressao_Etiquetas)));
                Registro_LiberarBotao(BtnProduto, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Tela_Produtos)));
                Registro_LiberarBotao(BtnNcm, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Tela_NCM)));
                Registro_LiberarBotao(BtnRetDocs, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Retirada_Documentos_Fiscais)));
                Registro_LiberarBotao(BtnEstornoTef, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Estorno_TEF)));
                Registro_LiberarBotao(BtnCentralVendas, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Tela_CentralVendas)));
                // The history button uses the sales centre permission, so the two are always
                // granted together.
                Registro_LiberarBotao(BtnHistoricoVendas, Converte.CInt(cPermissoes.Registro_Permissao((int)Cadastro_LoginPermissoes.Telas.Tela_CentralVendas)));
                // Reception is enabled only when this PDV is the sync server; contingency issuing
                // is always passed 1, so no profile check applies to it.
                Registro_LiberarBotao(BtnRecepcao, Configuracoes.SyncService.ServidorSync ? 1 : 0); //Habilita o Botão de Recepção quando for Terminal Server
                Registro_LiberarBotao(BtnEmissao, 1); //Habilita o Botão de Emissão Via Contingencia -- sem validar com a restrição de perfil
                // Sales are blocked when the PDV runs as a local server or when the connection
                // string does not contain "(localdb)". The same test disables the session and
                // reversal buttons further down.
                if (Configuracoes.TpServidorPDV == Configuracoes.TpServidor.ServidorLocal || !Configuracoes.StringConexao.Contains("(localdb)"))
                {
                    LblDataSessao.Text = "Não é possível realizar vendas no Modo Servidor";
                    LblDescSessao.Text = "Venda Bloqueada";
                    LblEnter.Visibility = Visibility.Collapsed;
                }
                else
                {
                    Classe.code.clMovimentacao.Movimentacao_Sessao cMovSessao = new Classe.code.clMovimentacao.Movimentacao_Sessao()
                    {
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        StringConexao = Configuracoes.StringConexao,
                        IdCaixa = Configuracoes.Id_Caixa
                    };
                    // Looks for the open session of this cashier. A RetNumero of 0 leads to
                    // showing the opening date with "continue session"; any other value offers to
                    // start a new one.
                    cMovSessao.Registro_LocalizarAberta(Configuracoes.Id_Master);
                    if (cMovSessao.RetNumero == 0)
                    {
                        LblDataSessao.Text = "Data da Abertura: " + Converte.CDate(cMovSessao.DataAbertura).ToString("dd/MM/yyyy HH:mm");
                        LblDescSessao.Text = "Continuar Sessão";
                    }
                    else
                    {
                        LblDataSessao.Text = "Clique aqui para abrir uma Sessão";
                        LblDescSessao.Text = "Iniciar uma Sessão";
                    }
                }

                // Hides the nozzle button and shifts the reversal and history buttons, as the
                // constructor does.
                if (!Configuracoes.PermitePosto)
                {
                    BtnBico.Visibility = Visibility.Collapsed;
                    Grid.SetColumn(BtnEstornoTef, 2);
                    Grid.SetColumn(BtnHistoricoVendas, 3);
                    Grid.SetColumnSpan(BtnHistoricoVendas, 2);
                }

                // The simplified layout moves the server-side buttons from GrdServidor into
                // GrdClient. A WPF element can have only one parent, so the buttons must be
                // removed from the old grid before they are added to the new one.
                if (Configuracoes.TpTelaAdmPDV == Configuracoes.TpTelaAdm.Simplificada)
                {
                    BrdBotoesServidor.Visibility = Visibility.Collapsed;
                    BrdBotoesClient.Visibility = Visibility.Visible;

                    // Guarded by BtnIniciarSessao's parent, so a repeated refresh does not try to
                    // remove the buttons again. The guard assumes that all nine buttons move
                    // together.
                    if (BtnIniciarSessao.Parent == GrdServidor)
                    {
                        //Removemos os Botões do Servidor
                        GrdServidor.Children.Remove(BtnIniciarSessao);
                        GrdServidor.Children.Remove(BtnEstornoTef);
                        GrdServidor.Children.Remove(BtnRetDocs);
                        GrdServidor.Children.Remove(BtnCentralVendas);
                        GrdServidor.Children.Remove(BtnHistoricoVendas);
                        GrdServidor.Children.Remove(BtnLoja);
                        GrdServidor.Children.Remove(BtnVoltar);
                        GrdServidor.Children.Remove(BtnEmissao);
                        GrdServidor.Children.Remove(BtnBico);
                    }

                    // Same guard for adding: if the session button is already in GrdClient,
                    // nothing is added, which avoids an exception from adding a child that already
                    // has a parent.
                    if (BtnIniciarSessao.Parent != GrdClient)
                    {
                        //Adicionamos os Botões do Servidor no Client
                        GrdClient.Children.Add(BtnIniciarSessao);
                        GrdClient.Children.Add(BtnEstornoTef);
                        GrdClient.Children.Add(BtnRetDocs);
                        GrdClient.Children.Add(BtnCentralVendas);
                        GrdClient.Children.Add(BtnHistoricoVendas);
                        GrdClient.Children.Add(BtnEmissao);
                        GrdClient.Children.Add(BtnLoja);
                        GrdClient.Children.Add(BtnVoltar);
                        GrdClient.Children.Add(BtnBico);
                    }

                    //Ajustamos as Colunas e Ou Linhas para Sincronizar com a visão do cliente de acordo com o provilégio.
                    Grid.SetColumn(BtnBico, 5);
                    // Client grid placement: session at column 0 and store at column 3 in row 0;
                    // reversal at column 3, row 1; sales centre over history in column 4; nozzle
                    // and contingency in column 5; documents over back in column 6.
                    Grid.SetRow(BtnBico, 0);

                    Grid.SetColumn(BtnIniciarSessao, 0);
                    Grid.SetRow(BtnIniciarSessao, 0);
                    // The outer corner buttons get rounded corners (session bottom-left, documents
                    // top-right) so that the grid looks like one rounded block.
                    ZenlenexControlExtender.SetBorderRadius(BtnIniciarSessao, new CornerRadius(0, 0, 0, 30));

                    Grid.SetColumn(BtnLoja, 3);
                    Grid.SetRow(BtnLoja, 0);

                    Grid.SetColumn(BtnEstornoTef, 3);
                    Grid.SetRow(BtnEstornoTef, 1);

                    Grid.SetColumn(BtnCentralVendas, 4);
                    Grid.SetRow(BtnCentralVendas, 0);
                    ZenlenexControlExtender.SetBorderRadius(BtnCentralVendas, new CornerRadius(0, 0, 0, 0));

                    Grid.SetColumn(BtnHistoricoVendas, 4);
                    Grid.SetRow(BtnHistoricoVendas, 1);
                    // When contingency is disabled it is collapsed, and history spans columns 4–5
                    // to fill its cell.
                    if (!BtnEmissao.IsEnabled)
                    {
                        BtnEmissao.Visibility = Visibility.Collapsed;
                        Grid.SetColumnSpan(BtnHistoricoVendas, 2);
                    }

                    // Without fuel-station support the nozzle cell in column 5, row 0 is freed,
                    // and the sales centre spans columns 4–5.
                    if (!Configuracoes.PermitePosto)
                    {
                        BtnBico.Visibility = Visibility.Collapsed;
                        Grid.SetColumnSpan(BtnCentralVendas, 2);
                    }

                    // The contingency and documents buttons are placed after the span changes
                    // above; the spans themselves are left unchanged here.
                    Grid.SetColumn(BtnEmissao, 5);
                    Grid.SetRow(BtnEmissao, 1);

                    Grid.SetColumn(BtnRetDocs, 6);
                    Grid.SetRow(BtnRetDocs, 0);
                    ZenlenexControlExtender.SetBorderRadius(BtnRetDocs, new CornerRadius(0, 30, 0, 0));

                    Grid.SetColumn(BtnVoltar, 6);
                    Grid.SetRow(BtnVoltar, 1);
                }

                // Applied after the layout, so these buttons end up disabled in both layouts.
                if (Configuracoes.TpServidorPDV == Configuracoes.TpServidor.ServidorLocal || !Configuracoes.StringConexao.Contains("(localdb)"))
                {
                    BtnIniciarSessao.IsEnabled = false;
                    BtnEstornoTef.IsEnabled = false;
                }

                clDispositivos.EscreverDisplay("ADMINISTRACAO - SELECIONE UMA OPERACAO", 1, Alignment.Orientacao.Esquerda);
                clDispositivos.EscreverDisplay((BtnIniciarSessao.IsEnabled ? "ENTER: INICIAR SESSÃO" : "V: CENTRAL DE VENDAS") + " | F12: DESLOGAR", 2, Alignment.Orientacao.Esquerda);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reverter o registro para o status de deslogado.
        /// </summary>
        private void Registro_Logout()
        {
            // Shows the loading overlay, opens the login window with this window and true as
            // arguments, then removes the overlay.
            Configuracoes.MostrarCarregando("Voltando à Sessão", "Aguarde enquanto processamos sua Solicitação");
            new Login().Show(this, true);
            Configuracoes.OcultarCarregando();
        }
        /// <summary>
        /// Mostra o Form de cadastro de etiquetas internas para impressao.
        /// </summary>
        public void MostrarEtiquetaInterna()
        {
            // Hides whatever panel is open first, so that the label editor becomes the only active
            // panel in Tag.
            BuscaModal_OnFechou();

            BtnAbreCadastro_Click(BtnEditarEtiquetagem, null);
        }
        /// <summary>
        /// Responsável por manipular as teclas do Form Admininscao.
        /// </summary>
        /// <param name="xEvTecla">Evento da Label Gerado pela Tecla Pressionada.</param>
        private void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // The flag is set inside try and cleared in finally, so an exception from a panel
            // cannot leave key handling locked.
            if(Executando) return;

            try
            {
                Executando = true;

                // With no panel open, the keys act as menu shortcuts. The event is marked handled
                // up front, and only an unmatched key is passed back to the window.
                if (Tag == null)
                {
                    xEvTecla.Handled = true;
                    // Alt+F4 comes in as Key.System with SystemKey F4; it stays marked handled, so
                    // it does not close the window.
                    if (xEvTecla.Key == Key.System && xEvTecla.SystemKey == Key.F4)
                    {
                        //Evita que o Alt + F4 siga para sua operacao padrao fechando o sistema.
                        xEvTecla.Handled = true;
                    }
                    else if (xEvTecla.Key == Key.Enter)
                    {
                        // Enter tries to start a session; BtnIniciarSessao_Click itself does
                        // nothing when the button is disabled.
                        BtnIniciarSessao_Click(BtnIniciarSessao, null);
                    }
                    else if (xEvTecla.Key == Key.F2)
                    {
                        // The catalogue shortcuts (F2, F3, F4, F5, F7, F11) work only when
                        // catalogue data is not received from the back office; otherwise the key
                        // is consumed and does nothing.
                        if (!clSincronizacao.ReceberCadastros)
                            BtnAbreCadastro_Click(BtnParceiros, null);
                    }
                    else if (xEvTecla.Key == Key.F3)
                    {
                        if (!clSincronizacao.ReceberCadastros)
                            BtnAbreCadastro_Click(BtnNcm, null);
                    }
                    else if (xEvTecla.Key == Key.F4)
                    {
                        if (!clSincronizacao.ReceberCadastros)
                            BtnAbreCadastro_Click(BtnProduto, null);
                    }
                    else if (xEvTecla.Key == Key.F5)
                    {
                        if (!clSincronizacao.ReceberCadastros)
                            BtnAbreCadastro_Click(BtnImpostos, null);
                    }
                    else if (xEvTecla.Key == Key.F6)
                    {
                        BtnLoja_Click(BtnLoja, null);
                    }
                    else if (xEvTecla.Key == Key.F7)
                    {
                        if (!clSincronizacao.ReceberCadastros)
                            BtnAbreCadastro_Click(BtnForma, null);
                    }
                    else if (xEvTecla.Key == Key.F8)
                    {
                        BtnRetDocs_Click(BtnRetDocs, null);
                    }
                    else if (xEvTecla.Key == Key.F9)
                    {
                        // F9 opens reception only on the sync server, which matches the enabling
                        // rule in Registro_Preencher.
                        if (Configuracoes.SyncService.ServidorSync) //Abrir Apenas para Terminal Server
                            BtnAbreCadastro_Click(BtnRecepcao, null);
                    }
                    else if (xEvTecla.SystemKey == Key.F10 || xEvTecla.Key == Key.F10)
                    {
                        // F10 and F11 are checked against SystemKey too, because Windows can
                        // report F10 as a system key.
                        BtnAbreCadastro_Click(BtnCentralVendas, null);
                    }
                    else if (xEvTecla.SystemKey == Key.F11 || xEvTecla.Key == Key.F11)
                    {
                        if (!clSincronizacao.ReceberCadastros)
                            BtnAbreCadastro_Click(BtnEtiquetagem, null);
                    }
                    else if (xEvTecla.Key == Key.F12)
                    {
                        BtnVoltar_Click(null, null);
                    }
                    else if (xEvTecla.Key == Key.B && Configuracoes.PermitePosto)
                    {
                        // The letter shortcuts go through the same click path, so a button
                        // disabled for lack of permission still blocks its panel.
                        BtnAbreCadastro_Click(BtnBico, null);
                    }
                    else if (xEvTecla.Key == Key.E)
                    {
                        BtnAbreCadastro_Click(BtnEstornoTef, null);
                    }
                    else if (xEvTecla.Key == Key.M && BtnProdutomodoficadores.Visibility == Visibility.Visible)
                    {
                        // The modifiers shortcut works only while that button is visible.
                        BtnAbreCadastro_Click(BtnProdutomodoficadores, null);
                    }
                    else if (xEvTecla.Key == Key.H)
                    {
                        BtnAbreCadastro_Click(BtnHistoricoVendas, null);
                    }
                    else if (xEvTecla.Key == Key.P)
                    {
                        BtnAbreCadastro_Click(BtnPromocao, null);
                    }
                    else if (xEvTecla.Key == Key.V)
                    {
                        BtnAbreCadastro_Click(BtnCentralVendas, null);
                    }
                    else
                    {
                        // No shortcut matched, so the key is returned unhandled for normal
                        // processing by the window.
                        xEvTecla.Handled = false;
                    }
                }
                else if (Tag is IKeyDown)
                {
                    (Tag as IKeyDown).ManipulaTeclaForm(xEvTecla);
                }
                else
                {
                    // A panel that does not implement IKeyDown receives no keys; they are all
                    // swallowed while it is open.
                    xEvTecla.Handled = true;
                }
            }
            finally
            {
                // The flag is released whether the handling succeeded or threw.
                Executando = false;
            }
        }
        /// <summary>
        /// Evento Volta para a Tela Admin ao Fechar o Modal.
        /// </summary>
        private void BuscaModal_OnFechou()
        {
            //Combina cadastros aos quais foram importados as configurações pela retaguarda e que necessitam serem recarregadas as configurações
            if (CadastroLoja?.Visibility == Visibility.Visible || CadastroLojaConfigs?.Visibility == Visibility.Visible)
            {
                //Faz carregamento de parametros configurações como NFC, NFC-e e SAT etc
                Configuracoes.Registro_CarregarConfigV4();

                //Faz o Rebind dos Terminais Conectados No Terminal Server
                Configuracoes.Registro_SalvarXmlTerminalServer();

                //Salva parametros do posto em memória
                Configuracoes.Registro_SalvarXmlPostoServer();

                // The visibility checks above run before the panels are hidden below: while a
                // store panel is still visible, the settings are reloaded and Registro_Preencher
                // refreshes permissions and layout. Closing products or nozzles instead
                // recalculates the nozzle prices.
                Registro_Preencher();
            }
            else if (BuscaProdutos?.Visibility == Visibility.Visible || BuscaBicos?.Visibility == Visibility.Visible)
            {
                //Alteração de Produtos no Cadastro - Precisa Recriar os Bicos
                Configuracoes.PostoServer.Registro_AlterarPrecoBicos(false);
            }

            // Every created panel is hidden, not removed, so reopening it reuses the same instance
            // and its event subscriptions.
            BtnVoltarTela.Visibility = Visibility.Hidden;

            // Panels that were never opened are still null and are skipped.
            if (BuscaParceiros != null)
                BuscaParceiros.Visibility = Visibility.Hidden;
            if (EmissaoContingenciaNFCe != null)
                EmissaoContingenciaNFCe.Visibility = Visibility.Hidden;
            if (BuscaFormaPagamento != null)
                BuscaFormaPagamento.Visibility = Visibility.Hidden;
            if (BuscaProdutoImpostos != null)
                BuscaProdutoImpostos.Visibility = Visibility.Hidden;
            if (BuscaNCM != null)
                BuscaNCM.Visibility = Visibility.Hidden;
            if (BuscaProdutos != null)
                BuscaProdutos.Visibility = Visibility.Hidden;
            if (BuscaEtiqueta != null)
                BuscaEtiqueta.Visibility = Visibility.Hidden;
            if (BuscaCentralVendas != null)
                BuscaCentralVendas.Visibility = Visibility.Hidden;
            if (BuscaMovs != null)
                BuscaMovs.Visibility = Visibility.Hidden;
            if (BuscaBicos != null)
                BuscaBicos.Visibility = Visibility.Hidden;
            if (BuscaPromocoes != null)
                BuscaPromocoes.Visibility = Visibility.Hidden;
            if (RetDocs != null)
                RetDocs.Visibility = Visibility.Hidden;
            if (CadastroLoja != null)
                CadastroLoja.Visibility = Visibility.Hidden;
            if (CadastroLojaConfigs != null)
                CadastroLojaConfigs.Visibility = Visibility.Hidden;
            if (ImpressaoEtiquetas1 != null)
                ImpressaoEtiquetas1.Visibility = Visibility.Hidden;
            if (EstornoTef != null)
                EstornoTef.Visibility = Visibility.Hidden;
            if (GerenciarRecepcao != null)
                GerenciarRecepcao.Visibility = Visibility.Hidden;
            if (ProdutoModificadores != null)
                ProdutoModificadores.Visibility = Visibility.Hidden;

            // The header title goes back to the menu title.
            lblTitulo.Text = "Central Administrativa";
            // Clearing Tag sends keys to the menu shortcuts and makes the back button log out.
            Tag = null;
        }

        /// <summary>
        /// Used when the window was opened straight into nozzle mode: closing the panel
        /// recalculates nozzle prices and then closes this window.
        /// </summary>
        private void BuscaModal_OnFechouForcarBico()
        {
            Configuracoes.PostoServer.Registro_AlterarPrecoBicos(false);

            this.Close();
        }

        /// <summary>
        /// Used when the window was opened straight into label mode: closing the label editor
        /// closes this window.
        /// </summary>
        private void BuscaModal_OnFechouEspecifico()
        {
            this.Close();
        }

        /// <summary>
        /// Evento Arrastar form ao pressionar botão esquerdo.
        /// </summary>
        private void Form_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws when the left button is no longer pressed; the empty catch ignores
            // that.
            try
            {
                if (e.ChangedButton == MouseButton.Left)
                {
                    this.DragMove();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Evento para abertura do Cadastro de Loja.
        /// </summary>
        private void BtnLoja_Click(object sender, RoutedEventArgs e)
        {
            // Opens the store settings only when the button is enabled; F6 reaches this handler
            // even when the button is disabled.
            if (!(sender as Button).IsEnabled)
            {
            }
            else
            {
                AbrirCadastroLoja();
            }
        }
        /// <summary>
        /// Common handler for every button tagged with a TpCadastro; keyboard shortcuts call it
        /// directly, which is why the button's IsEnabled is checked here and not left to WPF.
        /// </summary>
        private void BtnAbreCadastro_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender as Button).IsEnabled)
            {
                //Bloqueia a entrada na tela de Cadastro se estiver sem permissão.
            }
            else
            {
                BtnVoltarTela.Visibility = Visibility.Visible;
                // A button whose Tag is not a TpCadastro gives null, matches no case, and leaves
                // only the back button visible.
                switch((sender as Button).Tag as TpCadastro?)
                {
                    case TpCadastro.Parceiros:
                        // Each case follows the same order: create the panel once, subscribe to
                        // its closing event, add it to row 1 above the menu with ZIndex 2, then
                        // show it, set the title and record it in Tag.
                        if (BuscaParceiros == null)
                        {
                            BuscaParceiros = new Parceiros();
                            BuscaParceiros.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaParceiros);
                            Grid.SetRow(BuscaParceiros, 1);
                            Panel.SetZIndex(BuscaParceiros, 2);
                        }

                        // Visibility is set before Show so that a reused, hidden instance appears
                        // again.
                        BuscaParceiros.Visibility = Visibility.Visible;
                        BuscaParceiros.Show();
                        lblTitulo.Text = "Parceiros";
                        // Tag now holds this panel, so key presses and the back button go to it
                        // until BuscaModal_OnFechou clears Tag.
                        Tag = BuscaParceiros;
                        break;
                    case TpCadastro.FPag:
                        if (BuscaFormaPagamento == null)
                        {
                            BuscaFormaPagamento = new Cadastros.FormaPagamento();
                            BuscaFormaPagamento.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaFormaPagamento);
                            Grid.SetRow(BuscaFormaPagamento, 1);
                            Panel.SetZIndex(BuscaFormaPagamento, 2);
                        }

                        BuscaFormaPagamento.Visibility = Visibility.Visible;
                        BuscaFormaPagamento.Show();
                        lblTitulo.Text = "Formas de Pagamento";
                        Tag = BuscaFormaPagamento;
                        break;
                    case TpCadastro.Impostos:
                        if (BuscaProdutoImpostos == null)
                        {
                            BuscaProdutoImpostos = new ProdutoImpostos();
                            BuscaProdutoImpostos.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaProdutoImpostos);
                            Grid.SetRow(BuscaProdutoImpostos, 1);
                            Panel.SetZIndex(BuscaProdutoImpostos, 2);
                        }

                        BuscaProdutoImpostos.Visibility = Visibility.Visible;
                        BuscaProdutoImpostos.Show();
                        lblTitulo.Text = "Configuração de Impostos";
                        Tag = BuscaProdutoImpostos;
                        break;
                    case TpCadastro.NCM:
                        if (BuscaNCM == null)
                        {
                            BuscaNCM = new NCM();
                            BuscaNCM.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaNCM);
                            Grid.SetRow(BuscaNCM, 1);
                            Panel.SetZIndex(BuscaNCM, 2);
                        }

                        BuscaNCM.Visibility = Visibility.Visible;
                        BuscaNCM.Show();
                        lblTitulo.Text = "N.C.M.";
                        Tag = BuscaNCM;
                        break;
                    case TpCadastro.Produtos:
                        if (BuscaProdutos == null)
                        {
                            BuscaProdutos = new Produtos();
                            BuscaProdutos.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaProdutos);
                            Grid.SetRow(BuscaProdutos, 1);
                            Panel.SetZIndex(BuscaProdutos, 2);
                        }

                        BuscaProdutos.Visibility = Visibility.Visible;
                        BuscaProdutos.Show();
                        lblTitulo.Text = "Produtos";
                        Tag = BuscaProdutos;
                        break;
                    case TpCadastro.EmissaoContingencia:
                        if (EmissaoContingenciaNFCe == null)
                        {
                            EmissaoContingenciaNFCe = new EmissaoContingenciaNFCe();
                            EmissaoContingenciaNFCe.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(EmissaoContingenciaNFCe);
                            Grid.SetRow(EmissaoContingenciaNFCe, 1);
                            Panel.SetZIndex(EmissaoContingenciaNFCe, 2);
                        }

                        EmissaoContingenciaNFCe.Visibility = Visibility.Visible;
                        EmissaoContingenciaNFCe.Show();
                        lblTitulo.Text = "Emissão de Contingência NFC-e";
                        Tag = EmissaoContingenciaNFCe;
                        break;
                    case TpCadastro.Etiquetas:
                        if (ImpressaoEtiquetas1 == null)
                        {
                            ImpressaoEtiquetas1 = new Controls.ImpressaoEtiquetas();
                            // This control reports closing through OnFechar, not OnFechou, and it
                            // goes to the same reset handler.
                            ImpressaoEtiquetas1.OnFechar += BuscaModal_OnFechou;

                            GridControles.Children.Add(ImpressaoEtiquetas1);
                            Grid.SetRow(ImpressaoEtiquetas1, 1);
                            Panel.SetZIndex(ImpressaoEtiquetas1, 2);
                        }

                        ImpressaoEtiquetas1.Visibility = Visibility.Visible;
                        ImpressaoEtiquetas1.Show();
                        lblTitulo.Text = "Etiquetas";
                        Tag = ImpressaoEtiquetas1;
                        break;
                    case TpCadastro.EditarEtiquetas:
                        if (BuscaEtiqueta == null)
                        {
                            BuscaEtiqueta = new Etiqueta();
                            // In Etiquetas mode, closing the editor closes the whole window
                            // instead of returning to the menu. The handler is chosen only when
                            // the panel is first created.
                            if (TpTela == TpTelaInicial.Etiquetas)
                                BuscaEtiqueta.OnFechou += BuscaModal_OnFechouEspecifico;
                            else
                                BuscaEtiqueta.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaEtiqueta);
                            Grid.SetRow(BuscaEtiqueta, 1);
                            Panel.SetZIndex(BuscaEtiqueta, 2);
                        }

                        BuscaEtiqueta.Visibility = Visibility.Visible;
                        BuscaEtiqueta.Show();
                        lblTitulo.Text = "Etiquetas";
                        Tag = BuscaEtiqueta;
                        break;
                    case TpCadastro.Bicos:
                        if (BuscaBicos == null)
                        {
                            BuscaBicos = new Bicos();
                            // In Bico mode, closing the nozzle panel recalculates prices and
                            // closes the window; otherwise it returns to the menu, where
                            // BuscaModal_OnFechou also recalculates prices because the nozzle
                            // panel is still visible at that moment.
                            if (TpTela == TpTelaInicial.Bico)
                                BuscaBicos.OnFechou += BuscaModal_OnFechouForcarBico;
                            else
                                BuscaBicos.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaBicos);
                            Grid.SetRow(BuscaBicos, 1);
                            Panel.SetZIndex(BuscaBicos, 2);
                        }

                        BuscaBicos.Visibility = Visibility.Visible;
                        BuscaBicos.Show();
                        lblTitulo.Text = "Bicos";
                        Tag = BuscaBicos;
                        break;
                    case TpCadastro.Promocoes:
                        if (BuscaPromocoes == null)
                        {
                            BuscaPromocoes = new Promocoes();
                            BuscaPromocoes.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaPromocoes);
                            Grid.SetRow(BuscaPromocoes, 1);
                            Panel.SetZIndex(BuscaPromocoes, 2);
                        }

                        BuscaPromocoes.Visibility = Visibility.Visible;
                        BuscaPromocoes.Show();
                        lblTitulo.Text = "Promoções";
                        Tag = BuscaPromocoes;
                        break;
                    case TpCadastro.CentralVendas:
                        if (BuscaCentralVendas == null)
                        {
                            BuscaCentralVendas = new CentralVendas();
                            BuscaCentralVendas.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaCentralVendas);
                            Grid.SetRow(BuscaCentralVendas, 1);
                            Panel.SetZIndex(BuscaCentralVendas, 2);
                        }

                        BuscaCentralVendas.Visibility = Visibility.Visible;
                        BuscaCentralVendas.Show();
                        lblTitulo.Text = "Central de Vendas";
                        Tag = BuscaCentralVendas;
                        break;
                    case TpCadastro.ConsultaMovs:
                        if (BuscaMovs == null)
                        {
                            BuscaMovs = new ConsultaMovs();
                            BuscaMovs.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(BuscaMovs);
                            Grid.SetRow(BuscaMovs, 1);
                            Panel.SetZIndex(BuscaMovs, 2);
                        }

                        BuscaMovs.Visibility = Visibility.Visible;
                        BuscaMovs.Show();
                        lblTitulo.Text = "Histórico de Movimentos";
                        Tag = BuscaMovs;
                        break;
                    // Same construction as the forced opening in Show, so whichever path runs
                    // first creates the single instance.
                    case TpCadastro.EstornoTef:
                        if (EstornoTef == null)
                        {
                            EstornoTef = new Controls.EstornoOperacoesFinanceiras();
                            EstornoTef.OnFechou += BuscaModal_OnFechou;
                            EstornoTef.OnEmTransacao += EstornoTef_OnEmTransacao;

                            GridControles.Children.Add(EstornoTef);
                            Grid.SetRow(EstornoTef, 1);
                            Panel.SetZIndex(EstornoTef, 2);
                        }

                        EstornoTef.Visibility = Visibility.Visible;
                        // The panel gets the back button again on every opening, so it can disable
                        // it while a transaction runs.
                        EstornoTef.BtCancelarTelaPai = BtnVoltarTela;
                        EstornoTef.Show();
                        lblTitulo.Text = "Estorno de Operações Financeiras";
                        Tag = EstornoTef;
                        break;
                    case TpCadastro.GerenciarRecepcao:
                        if(GerenciarRecepcao == null)
                        {
                            GerenciarRecepcao = new GerenciarRecepcao();
                            GerenciarRecepcao.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(GerenciarRecepcao);
                            Grid.SetRow(GerenciarRecepcao, 1);
                            Panel.SetZIndex(GerenciarRecepcao, 2);
                        }

                        GerenciarRecepcao.Visibility = Visibility.Visible;
                        GerenciarRecepcao.Show();
                        lblTitulo.Text = "Gerenciar Recepções";
                        Tag = GerenciarRecepcao;
                        break;

                    // The modifiers panel follows the same lazy pattern and returns to the menu
                    // when closed.
                    case TpCadastro.Modificadores:
                        if (ProdutoModificadores == null)
                        {
                            ProdutoModificadores = new Cadastros.ProdutoModificadores();
                            ProdutoModificadores.OnFechou += BuscaModal_OnFechou;

                            GridControles.Children.Add(ProdutoModificadores);
                            Grid.SetRow(ProdutoModificadores, 1);
                            Panel.SetZIndex(ProdutoModificadores, 2);
                        }

                        ProdutoModificadores.Visibility = Visibility.Visible;
                        ProdutoModificadores.Show();
                        lblTitulo.Text = "Modificadores";
                        Tag = ProdutoModificadores;
                        break;
                }
            }
        }
        /// <summary>
        /// Evento para abertura do Cadastro de Retirada de Documentos.
        /// </summary>
        private void BtnRetDocs_Click(object sender, RoutedEventArgs e)
        {
            // The documents panel opens only when its button is enabled, which also covers the F8
            // shortcut.
            if (!(sender as Button).IsEnabled)
            {
            }
            else AbrirRetiradaDocumentos();
        }
        /// <summary>
        /// Evento Verifica o botão voltar.
        /// </summary>
        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            // Back and F12 both go through Registro_BotaoVoltar: the active panel handles the
            // action, or the user is logged out.
            Registro_BotaoVoltar();
        }
        /// <summary>
        /// Evento Verifica se o modulo foi do clickado e da o acesso ao login.
        /// </summary>
        private void BtnIniciarSessao_Click(object sender, RoutedEventArgs e)
        {
            // Enter calls this handler directly, so it checks the button state itself.
            if (!BtnIniciarSessao.IsEnabled)
                return;
            // A connection string without "(localdb)" cannot sell; the user gets a warning instead
            // of a session.
            if (!Configuracoes.StringConexao.Contains("(localdb)"))
            {
                Configuracoes.MostrarMensagem("Validação de Login", "Local do Servidor não aceita para Venda. Contate o Suporte Técnico.", Mensagem.TpMensagem.Alerta);
            }
            else
                Registro_AbrirSessao();
        }
        /// <summary>
        /// Evento para Solicitar o deslogar do sistema.
        /// </summary>
        private void BtnLogout_Click(object sender, RoutedEventArgs e)
        {
            // Logs out straight away, whatever panel is open.
            Registro_Logout();
        }
        /// <summary>
        /// Evento que verifica as teclas pressionadas pelo usuário e chama o metodo de manipulação das teclas de atalho.
        /// </summary>
        /// <param name="e">Evento do Form Gerado pela Tecla pressionada.</param>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // Logs every key with the active panel's name, its type name when it has no name, or
            // NULL when no panel is open. A logging failure never blocks the key handling.
            try
            {
                FrameworkElement Foco = this.Tag as FrameworkElement;
                string NomeFoco = Foco == null ? null : string.IsNullOrEmpty(Foco.Name) ? Foco.GetType().Name : Foco.Name;
                Log.SalvarLogDia("_keyDown", $"{this.GetType().Name} FOCO: " + (Foco == null ? "NULL" : NomeFoco) + " TECLA: " + e.Key.ToString());
            }
            catch { }

            // Routing runs after logging, whether or not the logging succeeded.
            ManipulaTeclaForm(e);
        }

        /// <summary>
        /// Receives back-office data only when receiving is enabled, then makes sure the loading
        /// overlay is removed.
        /// </summary>
        private void BtnReceberCadastros_Click(object sender, RoutedEventArgs e)
        {
            if (!clSincronizacao.ReceberCadastros)
                return;

            clSincronizacao.ReceberDadosServidor(clSincronizacao.TpSync.Data, true, true);
            Configuracoes.OcultarCarregando();
        }

        /// <summary>
        /// Schedules sending to the server only when sending is enabled; each of the five options
        /// is passed true.
        /// </summary>
        private void BtnEnviarVendas_Click(object sender, RoutedEventArgs e)
        {
            if (!clSincronizacao.EnviarVendas)
                return;
            clSincronizacao.AgendarEnvioServidor(true, true, true, true, true);
        }

        /// <summary>
        /// Clearing local data to force a full receive needs the ExcluirDadosPDV permission, which
        /// is asked for in a loop until it is granted or cancelled.
        /// </summary>
        private void BtnForcarRecebimento_Click(object sender, RoutedEventArgs e)
        {
            if (!clSincronizacao.ReceberCadastros)
                return;

            string Ret_str;
            bool Reexibir = false;
            // A null Ret_str means the permission dialog was cancelled and nothing is cleared. A
            // value that converts to true ends the loop. Anything else shows the dialog again with
            // Reexibir set to true.
            while (true)
            {
                Configuracoes.ValidarPermissao((int)Cadastro_LoginPermissoes.SubTelasCadLojaConfigs.ExcluirDadosPDV, Reexibir, Configuracoes.Login_Master, 0, "Usuário sem permissão para Forçar o Recebimento", out Ret_str);

                if (Ret_str == null)
                {
                    return;
                }

                if(Converte.CBool(Converte.CInt(Ret_str)))
                    break;

                Reexibir = true;
            }

            // Clears the database without waiting for completion, transmits when finished, and
            // passes 0 as the starting terminal.
            Configuracoes.Registro_LimpaBancoDeDados(AguardarFinalizar: false, TransmitirAoFinalizar: true, InicioTerminal: 0);
        }

        /// <summary>
        /// Opens the modifiers panel through the common handler when the button is enabled.
        /// </summary>
        private void BtnProdutomodoficadores_Click(object sender, RoutedEventArgs e)
        {
            if (!(sender as Button).IsEnabled)
            {
            }
            else 
                BtnAbreCadastro_Click(BtnProdutomodoficadores, null);
        }
    }
}
