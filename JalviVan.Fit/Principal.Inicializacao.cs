/*
 * Builds and starts the point-of-sale sale window. The constructor shows a loading screen, wires
 * the product grids and other child controls to handler methods, applies theme colours and layout
 * modes, checks for an open movement through Registro_Valida_MovAberta and picks the first panel
 * to show. It also starts a one-second clock timer and a background thread that batches buffered
 * key events and replays them on the UI thread. When a terminal-server address and the required
 * store settings exist, it starts an e-commerce session that is given callbacks into this
 * application. FecharSessaoEcommerce stops that session, and the open-orders event updates a
 * counter badge on the UI thread.
 */
using Newtonsoft.Json;
using JalviVan.Dispositivos;
using JalviVan.Fit.Cadastros;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using JalviVan.Fit.Controls.Inicial;
using JalviVan.Fit.Controls.Tef;
using JalviVan.Fit.Service;
using TelriZo.TerminalServer.Service;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using JalviVan.Ecommerce.Controls.Ecommerce;
using JalviVan.Ecommerce.Controls.Model;
using JalviVan.Ecommerce.Controls.Session;
using static JalviVan.Fit.Controls.Tef.RecargaCelular;

using TextBox = System.Windows.Controls.TextBox;

namespace JalviVan.Fit {
    /// <summary>
    /// Lógica interna para Principal.xaml
    /// </summary>
    public partial class Principal : Window {
        /// <summary>
        /// Overlay and modal controls all start as null. Of these, the constructor path shown here
        /// creates only EcommerceAdm, inside IniciarEcommerce.
        /// </summary>
        Controls.ConsultarPreco ConsultarPreco1                 = null;
        Controls.ListarValoresSessao AdicionarSangria           = null;
        Controls.ListarValoresSessao AdicionarSuprimento        = null;
        Controls.ListarValoresSessao AdicionarDespesa           = null;
        Controls.ListarValoresSessao AdicionarReceita           = null;
        Controls.BuscarProdutos BuscarProdutos1                 = null;
        Controls.Tef.RecargaCelular RecargaCelular              = null;
        Controls.BuscarTransportadora BuscarTransportadora1     = null;
        Controls.BuscarVendedores BuscarVendedores1             = null;
        Controls.BuscarTabPreco BuscarTabelaDePreco             = null;
        Controls.BuscarClientes BuscarClientes1                 = null;
        Controls.IdentificacaoVenda IdentificacaoVenda1         = null;
        Controls.BuscarClientesAutoatendimento BuscarClientesAutoatendimento1 = null;
        Controls.BuscarPedidoV4 BuscarPedidosV4                 = null;
        Controls.MostrarCalculadora MostrarCalculadora1         = null;
        Controls.BuscarTerminalServer BuscarTerminalServer1     = null;
        Controls.BuscarVendas BuscarVendas                      = null;
        Controls.ViaPresente ViaPresente1                       = null;
        Controls.ImpressaoEtiquetas ImpressaoEtiquetas          = null;
        Controls.FinalizarVenda FinalizarVenda1                 = null;
        Controls.AjudaComandos AjudaComandos1                   = null;
        Controls.InformacoesClientes InformacoesClientes1       = null;
        private Controls.SelecaoEquipamento SelecaoEquipamento1 { get; set; } = null;
        private JalviVan.Ecommerce.Controls.Ecommerce.PedidosEcommerceAdm EcommerceAdm { get; set; }      = null;
        Controls.PedidoTerminalServer PedidoTerminalServer1     = null;
        Controls.BuscarComandas BuscarComandas1                 = null;
        Controls.EditarProdutoGenerico EditarProdutoGenerico    = null;
        Controls.CartaoFidelidade CartaoFidelidade              = null;
        Controls.PedidoV4 PedidoV4                              = null;
        Controls.BaixaContasCarteira BaixaContasCarteira        = null;
        Controls.EditarObservacoes EditarObservacoes            = null;
        Controls.Teclado TecladoLateralGeral                    = null;
        Controls.Teclado TecladoCompletoGeral                   = null;
        Controls.ControleAuxiliar ControleAuxiliar              = null;
        Controls.ValeAutomatico ValeAutomatico                  = null;
        Controls.AdicionarVale AdicionarVale                    = null;
        JalviVan.Fit.Cadastros.EmissaoContingenciaNFCe EmissaoContingenciaNFCe = null;

        Controls.SubItens SubItens                              = null;
        Controls.RevisarSubItens RevisarSubItens                = null;

        Controls.BuscarPedidosTouchone BuscarPedidosTouchone1   = null;
        Controls.CarregarRequisicao CarregarRequisicao1         = null;

        /// <summary>
        /// Default prompt for the product code field. The constructor replaces it according to the
        /// virtual keyboard and terminal-server settings.
        /// </summary>
        string MsgPadraoCodigo                                  = "Digite o Código ou Passe o Produto";
        clAtalhoTeclado xAtalho                                 = new clAtalhoTeclado();
        Guid? idmov                                             = null;
        /// <summary>
        /// Stored as an int, so it is compared with other movement types by their numeric value. It
        /// starts as the Orcamento_PreVenda type.
        /// </summary>
        int tpmov                                               = (int)clMovimentacao.Movimentacao_Tipo.Orcamento_PreVenda;
        int xUltimoTeclado                                      = -1;
        bool selecionou_cliente                                 = false;
        bool selecionou_vendedor                                = false;
        bool selecionou_transportadora                          = false;
        /// <summary>
        /// These ids take the configured defaults when the window is created. The constructor
        /// assigns Id_Cadastro and Id_Transportadora again through their properties.
        /// </summary>
        int id_cadastro                                         = Configuracoes.Id_Cliente_Padrao;
        int id_tabpreco                                         = Configuracoes.Id_TabPreco_Padrao;
        int id_vendedor                                         = Configuracoes.Id_Master;
        int id_transportadora                                   = Configuracoes.Id_Transportadora_Padrao;
        string doc_cadastro                                     = string.Empty;
        string doc_cadastro_fidelidade                          = string.Empty;
        int id_cadastro_fidelidade                              = 0;
        string cartao_cadastro                                  = string.Empty;
        string xnome                                            = string.Empty;
        string xendereco                                        = string.Empty;
        string identificacaovenda                               = string.Empty;
        Guid? id_prod_ultimo                                    = null;
        Status_PDV status                                       = Status_PDV.Aguardando;
        bool codprodtexto                                       = false;
        string codprod                                          = string.Empty;
        string descprod                                         = string.Empty;
        string qcom                                             = string.Empty;
        string vuncom                                           = string.Empty;
        decimal vdesc                                           = 0;
        decimal pdesc                                           = 0;
        decimal vacresc                                         = 0;
        decimal pacresc                                         = 0;
        string infadicprod                                      = string.Empty;
        int qtditens                                            = 0;
        decimal qtdtotitens                                     = 0;
        decimal vltotal                                         = 0;
        int xMinColFuncoes                                      = 350;
        int xMaxColFuncoes                                      = 600;

        /// <summary>
        /// Keyed by a nullable Guid, so a null id is a valid key and at most one button can be
        /// stored for it.
        /// </summary>
        private Dictionary<Guid?, Button> AuxExibicaoItem { get; set; } = new Dictionary<Guid?, Button>();
        private bool AuxTrocarItemPosicao { get; set; } = true;
        private bool AuxTrocarFoco { get; set; } = true;
        public ValeTrocaPendente ValePendente { get; set; } = new ValeTrocaPendente();
        private bool QtdViaLeituraBalanca { get; set; } = false;

        bool Executando                                         = false;
        Thread xtFecharUltimaVenda                              = null;
        bool xClicouVoltar                                      = false;


        /// <summary>
        /// The order of steps matters here. Named elements exist only after InitializeComponent, so
        /// every control access comes after it. Events are wired before the open-movement check, so
        /// handlers are in place if that check triggers them.
        /// </summary>
        public Principal() {
            Configuracoes.AlterarRenderizacao(this);
            // The loading overlay is shown before the XAML is built. Within this constructor it is
            // hidden only in the branch where Registro_Valida_MovAberta returns true.
            Configuracoes.MostrarCarregando("Carregando Tela de Venda", "Carregando e preparando todos os recursos de venda do PDV");
            InitializeComponent();
            this.TxtImgBtnDigitarValor.Text = Configuracoes.Moeda;
            Detalhes1.PreencheDados();
            Configuracoes.Cor_PDV.InicializarCores(this);
            // The sale content stays collapsed behind the loading grid at this point. Any later
            // reveal of it depends on methods this constructor calls.
            GridConteudo.Visibility = Visibility.Collapsed;
            GridCarregando.Visibility = Visibility.Visible;
            Registro_Preencher_StatusPDV(Status_PDV.Aguardando);
            Codigo_Texto = false;
            // Only the Detalhes panel is hooked to a keyboard request here. The grid controls
            // below share Controles_OnTecladoVirtual instead.
            Detalhes1.AbrirTeclado += new Detalhes.OnAbrirTeclado(Detalhes1_AbrirTeclado);
            GradeProdutos1.OnSelecionou += new GradeProdutos.Selecionou(GradeProdutosTela_OnSelecionou);
            GradeProdutos1.OnFechar += new GradeProdutos.Fechar(GradeProdutos1_OnFechar);
            GradeProdutos1.OnTecladoVirtual+= new GradeProdutos.TecladoVirtual(Controles_OnTecladoVirtual);

            GradeProdutosInicial1.OnSelecionou += new GradeProdutosInicial.Selecionou(GradeProdutosInicial1_OnSelecionou);
            GradeProdutosInicial1.OnTrocarFoco += new GradeProdutosInicial.TrocarFoco(GradeProdutosInicial1_OnTrocarFoco);
            // The initial product grid is given the item-initialisation grid as the container it
            // works with.
            GradeProdutosInicial1.Controle = GridItemInicializacao;
            GradeProdutosInicial1.OnTecladoVirtual += new GradeProdutosInicial.TecladoVirtual(Controles_OnTecladoVirtual);

            AutoPostosInicial1.OnTrocarFoco += new AutoPostosInicial.TrocarFoco(AutoPostosInicial1_OnTrocarFoco);
            AutoPostosInicial1.OnFinalizar += new AutoPostosInicial.Finalizar(AutoPostosInicial1_OnFinalizar);

            DadosUltimaVenda1.OnFechar += new DadosUltimaVenda.Fechar(DadosUltimaVenda1_OnFechar);


            // When transport carriers are not used, Hidden is chosen rather than Collapsed, so
            // both elements keep their layout space.
            if (Configuracoes.Utilizar_Transportadora) {
                ImgLblTransp.Visibility = Visibility.Visible;
                TxtTransportadora.Visibility = Visibility.Visible;
            } else {
                ImgLblTransp.Visibility = Visibility.Hidden;
                TxtTransportadora.Visibility = Visibility.Hidden;
            }

            // Each icon gets the primary, secondary or tertiary palette. Null is passed as the
            // event args because these Loaded handlers are invoked directly rather than by WPF.
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgLblVendedor, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgLblTabPreco, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgLblCliente, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgLblTransp, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgQtde, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgSangria, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgSuprimento, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgVendedor, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgPergunta, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgReimprimir, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgComandas, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgDesconto, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgAcrescimo, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgImportarVendas, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgPreVenda, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgVoltar, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgEstorno, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgRecebimento, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgBuscaProd, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgGrade, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgPreco, null);
            Configuracoes.Cor_PDV.ImageSecundaria_Loaded(ImgCancelamento, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgMaisFuncoes, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgCodLetra, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgCliente, null);
            Configuracoes.Cor_PDV.ImageTerciaria_Loaded(ImgGaveta, null);
            Configuracoes.Cor_PDV.ImagePrimaria_Loaded(ImgGavetaGrade, null);

            // The user-info border background comes from the Terciaria_Background resource, passed
            // through Grid_PDV.RetornaBackgroundFoco together with the border itself.
            SolidColorBrush SCBBackTerciaria = (SolidColorBrush)this.FindResource("Terciaria_Background");
            BrdInfUsuario.Background = Configuracoes.Grid_PDV.RetornaBackgroundFoco(SCBBackTerciaria, BrdInfUsuario);

            BrdInfUsuario.Visibility = Visibility.Visible;
            BrdInfUsuarioGrade.Visibility = Visibility.Hidden;
            // The list layout shows BrdInfUsuario. Only the Grade view mode swaps it for
            // BrdInfUsuarioGrade.
            if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Grade) {
                BrdInfUsuario.Visibility = Visibility.Hidden;
                BrdInfUsuarioGrade.Visibility = Visibility.Visible;
            }

            BtnMaisFuncoes.Tag = "1";

            RecolherMaisFuncoes();

            // Customer and carrier are reset to the configured defaults and the product and total
            // areas are cleared. Then Selecionou_Cliente is set to true before MostrarDadosPadrao
            // runs a second time.
            Id_Cadastro = Configuracoes.Id_Cliente_Padrao;
            Id_Transportadora = Configuracoes.Id_Transportadora_Padrao;
            Status = Status_PDV.Aguardando;
            MostrarDadosPadrao();
            Registro_Limpar_Produto(true);
            Registro_Limpar_Totais();
            Selecionou_Cliente = true;
            MostrarDadosPadrao();
            // The printer transaction flag is switched on only around the open-movement check. It
            // is switched off at the next step whatever the check returned.
            clDispositivos.Registro_AlterarTransacaoImpressoras(true);
            if (Registro_Valida_MovAberta()) {
                // If an open movement is found, the customer-selected flag goes back to false and
                // the loading overlay is removed.
                Selecionou_Cliente = false;
                Configuracoes.OcultarCarregando();
                // An idle PDV in Comandas view opens the comanda search. Any other state or view
                // shows the advertising panel instead.
                if(Status == Status_PDV.Aguardando && Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Comandas)
                    MostrarBuscarComandas(true);
                else
                    MostrarPropaganda();
            }

            clDispositivos.Registro_AlterarTransacaoImpressoras(false);


            BrdTabPrecoSelecionada.Visibility = Visibility.Hidden;
            // The selected price-table badge is shown only when more than one price table exists.
            // With 0 or 1 tables it stays hidden.
            if (Configuracoes.Qtde_TabPrecos > 1) {
                BrdTabPrecoSelecionada.Visibility = Visibility.Visible;
            }

            BtnCancelarVendaAtual.Visibility = Visibility.Visible;
            BtnReiniciarVendaAtual.Visibility = Visibility.Hidden;
            // Self-service mode hides the price-table, salesperson and help panels. It also
            // replaces the cancel-sale button with the restart-sale button.
            if (Configuracoes.AutoAtendimento) {
                BrdTabPrecoSelecionada.Visibility = Visibility.Hidden;
                BrdVendedorSelecionado.Visibility = Visibility.Hidden;
                BrdAjudaSimples.Visibility = Visibility.Hidden;
                BrdAjudaSimples.Visibility = Visibility.Hidden;
                BtnCancelarVendaAtual.Visibility = Visibility.Hidden;
                BtnReiniciarVendaAtual.Visibility = Visibility.Visible;
            }

            GradeProdutoDetalhado.OnFechar += new GradeProdutosDetalhado.Fechar(GradeProdutoDetalhado_OnFechar);
            GradeProdutoDetalhado.OnSelecionou += new GradeProdutosDetalhado.Selecionou(GradeProdutoDetalhado_OnSelecionou);
            GradeProdutoDetalhado.OnTecladoVirtual += new GradeProdutosDetalhado.TecladoVirtual(GradeProdutoDetalhado_OnTecladoVirtual);

            // Clock timer firing every second. The handler is also called once directly, so its
            // first run happens at once instead of after one second.
            DispatcherTimer tmrRelogio = new DispatcherTimer();
            tmrRelogio.Tick += TmrRelogio_Tick;
            tmrRelogio.Interval = new TimeSpan(0, 0, 0, 1);
            tmrRelogio.Start();
            TmrRelogio_Tick(null, null);

            // The virtual keyboard setting takes precedence. The terminal-server prompt applies
            // only when the virtual keyboard is off and the terminal-server service is active.
            if(Configuracoes.TecladoVirtual) {
                MsgPadraoCodigo = "Passe o Produto";
            } else if(Configuracoes.TecladoVirtual && !Configuracoes.TerminalServer.ServicoAtivo) {
                MsgPadraoCodigo = "Passe o Produto ou a Comanda";
            } else
           if (Configuracoes.TerminalServer.ServicoAtivo) {
                MsgPadraoCodigo = "Digite ou Passe o Produto/Comanda";
           }

            xAtalho.Iniciar("VENDA");

            // The window is captured in a local variable so the key thread can compare it with
            // Configuracoes.FrmPrincipal.
            Principal form = this;
            // The key-batching thread has two phases. It first polls every 100 ms until this
            // window becomes the main form, then keeps working only while it stays the main form
            // and the project has not been closed.
            Thread thTeclas = new Thread(() => {
                while(!Configuracoes.Fechou_Projeto && form != Configuracoes.FrmPrincipal)
                    Thread.Sleep(100);

                while(!Configuracoes.Fechou_Projeto && Configuracoes.FrmPrincipal == form) {
                    try {
                        // A batch is processed only when the last key timestamp is more than 20 ms
                        // old, meaning typing has paused. Otherwise the thread sleeps for 20 ms
                        // and checks again.
                        if(lastDown < System.DateTime.Now.AddMilliseconds(-20)) {

                            // Leading entries whose control text is empty are dropped. For
                            // example, with three events where the first two give "" and the third
                            // gives "A", ultimoTraco is 2 and RemoveRange drops the first two. If
                            // no entry has text, ultimoTraco stays -1 and every event is kept.
                            int ultimoTraco = -1;
                            for(int i = 0; i < args.Count; i++) {
                                string leitura = Configuracoes.RetornaStringControle("", args[i], false, false).ToUpper();
                                if(leitura.Length > 0) {
                                    ultimoTraco = i;
                                    break;
                                }
                            }

                            if(ultimoTraco > -1) {
                                args.RemoveRange(0, ultimoTraco);
                            }

                            // Each remaining event is queued to the UI thread with BeginInvoke, in
                            // list order, because ManipulaTeclaForm touches WPF controls.
                            foreach(KeyEventArgs e in args) {
                                this.Dispatcher.BeginInvoke(new Action(() => {
                                    form.ManipulaTeclaForm(e);
                                }));
                            }

                            // Setting lastDown to DateTime.MaxValue makes the time check fail
                            // until a newer key timestamp is stored. The buffer is then emptied
                            // for the next batch.
                            lastDown = DateTime.MaxValue;
                            args.Clear();
                        } else
                            Thread.Sleep(20);
                    } catch {
                        try {
                            lastDown = DateTime.MaxValue;
                            args.Clear();
                        } catch { }
                    }
                }
            });
            thTeclas.Start();

            // E-commerce starts last, after the sale screen is fully set up.
            IniciarEcommerce();
        }

        /// <summary>
        /// Starts e-commerce only when each precondition holds. The terminal-server address must be
        /// set, config keys 1502 and 1501 must be non-blank, and when config 1336 is 2 the payment
        /// id from config 1337 must pass its lookup. Any failed check returns early, and the
        /// e-commerce button is made visible only at the end.
        /// </summary>
        public void IniciarEcommerce()
        {
            if (String.IsNullOrWhiteSpace(Configuracoes.WsIpTerminalServer))
                return;

            var configLoja = new Classe.code.clConfiguracao.Loja_Configuracao()
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja
            };

            // The store settings are loaded once here. Every later Registro_RetornaConfig call
            // reads from this configLoja instance.
            configLoja.Registro_LocalizarConfigs();

            if (string.IsNullOrWhiteSpace(configLoja.Registro_RetornaConfig(1502)))
                return;

            if (string.IsNullOrWhiteSpace(configLoja.Registro_RetornaConfig(1501)))
                return;

            // Both values go through Converte.ToInt and are captured by the callbacks passed to
            // clConfiguracoes further down.
            int tipoDescontoEcommerce = TorleRix.Util.Converte.ToInt( configLoja.Registro_RetornaConfig(1336));
            int idFormaPagamentoEcommerce = TorleRix.Util.Converte.ToInt( configLoja.Registro_RetornaConfig(1337));

            if (tipoDescontoEcommerce == 2)
            {
                var formaPagamento = new Classe.code.clPagamento.Pagamento_Dados()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdPag = idFormaPagamentoEcommerce
                };

                formaPagamento.Registro_LocalizarID();

                // A RetNumero of 1 from the payment lookup is treated as failure. The user gets an
                // alert and the method returns before any e-commerce object is created.
                if (formaPagamento.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Iniciar E-commerce", "A forma de pagamento configurada para o desconto do e-commerce é inválida. O e-commerce não será iniciado, ajuste a configuração e tente novamente.", Mensagem.TpMensagem.Alerta);
                    return;
                }
            }

            // Replaces the static clConfiguracoes.Configuracoes. The config readers are passed as
            // lambdas, so they are evaluated only when the e-commerce code calls them, against the
            // configLoja captured here. The document and keys 1502/1501 are the exception to
            // nothing: the store document is converted to alphanumeric text once, at this point.
            clConfiguracoes.Configuracoes = new clConfiguracoes(
                () => {
                    Configuracoes.OcultarCarregando();
                    return 1;
                },
                (string a, string b) => {
                    Configuracoes.MostrarCarregando(a, b);
                    return 1;
                },
                Mensagem.MostrarMensagem,
                Mensagem.MostrarMensagemBoxOptions,
                (a, b, c, d) => Configuracoes.RetornaStringControle(a, b, c, d),
                () => configLoja.Registro_RetornaConfig(910),
                () => configLoja.Registro_RetornaConfig(6012),
                () => TorleRix.Util.Converte.ToInt(configLoja.Registro_RetornaConfig(6013)),
                () => configLoja.Registro_RetornaConfig(1502),
                () => configLoja.Registro_RetornaConfig(1501),
                () => Configuracoes.Cor_PDV,
                () => Configuracoes.Grid_PDV,
                () => Configuracoes.Casas_Valor,
                () => Configuracoes.Casas_Qtde,
                TorleRix.Util.Log.HabilitarLog,
            TorleRix.Util.Converte.ToAlphaNumericString( Configuracoes.Loja_Doc),
            Configuracoes.Loja_Nome,
            Configuracoes.Chave,
            Configuracoes.Login_Master,
           Configuracoes.SalaoTerminal,
           Configuracoes.WsIpTerminalServer,
          clDispositivos.ImpressoraTermica.ColunasEquipamento,
        true, () => configLoja.Registro_RetornaConfig(922),
                () => configLoja.Registro_RetornaConfig(919), () => tipoDescontoEcommerce, () => idFormaPagamentoEcommerce);

            // The session is created and its settings file read on a named background thread. The
            // store is opened only when both IniciarServicoAtivo and ServicoAtivo are true.
            EcommerceThreadsSession.ThreadConfigEcommerce = new Thread(() => {
                var session = new SessionEcommerce(clConfiguracoes.Configuracoes);
                var file = clConfiguracoes.Configuracoes.LerArquivo();

                if (file.IniciarServicoAtivo == true && file.ServicoAtivo == true)
                    SessionEcommerce.ECommerce.AbrirLoja(clConfiguracoes.Configuracoes);
            }) { Name = "ThreadConfigEcommerce" };
            EcommerceThreadsSession.ThreadConfigEcommerce.Start();

            // The order administration control is added hidden to the central modal grid. Closing
            // it calls MostrarDadosPadrao, and its open-orders and finish events are routed to
            // handlers here.
            this.EcommerceAdm = new JalviVan.Ecommerce.Controls.Ecommerce.PedidosEcommerceAdm();
            this.EcommerceAdm.Opacity = 1;
            this.EcommerceAdm.OnFechou += MostrarDadosPadrao;
            this.EcommerceAdm.OnPedidosEmAberto += EcommerceAdm_OnPedidosEmAberto;
            this.EcommerceAdm.OnFinalizar += EcommerceAdm_OnFinalizar;
            this.EcommerceAdm.Visibility = Visibility.Hidden;
            GrdModaisCentrais.Children.Add(EcommerceAdm);
            EcommerceAdm.VerificarThreads();


            // This line is reached only when every early-return check above has passed.
            this.BtnEcommerce.Visibility = System.Windows.Visibility.Visible;
        }

        /// <summary>
        /// Stops the e-commerce threads and closes the store. Each step is guarded by a null check,
        /// so it does nothing for parts that were never created.
        /// </summary>
        public void FecharSessaoEcommerce() {
            if(clConfiguracoes.Configuracoes != null) {
                clConfiguracoes.Configuracoes.PararThreads();
            }
            if(SessionEcommerce.ECommerce != null) {
                SessionEcommerce.ECommerce.FecharLoja();
            }
        }

        void EcommerceAdm_OnPedidosEmAberto(int numPedidos, List<SeltaTix.Estrutura.Models.InterfaceModels.IPedidoZenlenex> pedidos) {
            // The update is queued on the UI thread because it changes a TextBlock. Counts above
            // 99 show "99+", so 120 displays "99+" while 7 displays "7".
            Dispatcher.BeginInvoke(new Action(() => {
                if(numPedidos > 99)
                    QtdPedidos.Text = "99+";
                else
                    QtdPedidos.Text = numPedidos.ToString();
            }));
        }
    }
}
