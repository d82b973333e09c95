/*
 * Runs an order terminal for comandas and tables as a WPF control. Keystrokes and on-screen
 * buttons become action strings, and Registro_TratarFuncaoTeclado either edits the typed input
 * with them or hands them to handlers that call the Terminal Server SOAP service through a
 * TerminalClient built for each call. TxtTexto holds the input twice: what is shown in Text and a
 * normalized copy in Tag. The selected order id lives in txtPedido.Tag, and
 * Registro_PreencherPedido fills the panel for it. Most server actions start on a new Thread but
 * do their work back through Dispatcher.Invoke, and input is dropped while Processando is true.
 * Outcomes go through Registro_DefineRetorno, and the host hears of changes through public events
 * such as AtualizarPedido and LimparTelas.
 */
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using JalviVan.Dispositivos;
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using JalviVan.Fit.Classe;
using JalviVan.Dispositivos.Impressor;
using System.Windows.Threading;
using TorleRix;
using System.ServiceModel;

namespace JalviVan.Fit.Controls.Terminal
{
    /// <summary>
    /// Lógica interna para MicroTerminal.xaml
    /// </summary>
    /// 
    public partial class MicroTerminal : UserControl
    {
        #region Enumeradores
        /// <summary>
        /// Numeros shows the numeric keypad and Funcoes shows the scrolling list of functions;
        /// every assignment to the Teclado property rebuilds the layout for the chosen value.
        /// </summary>
        private enum TpTeclado { Numeros, Funcoes }
        public enum TpAtualizacao { Todos, Comanda, Itens }
        #endregion

        #region Eventos
        /// <summary>
        /// The four XElement delegates receive the document built by Registro_AlterarCliente and
        /// its sibling methods, which has the shape root/microterminal/pedido/idPedido and carries
        /// the current IdPedido.
        /// </summary>
        public delegate void OnChamarBuscaCliente(XElement xElement);
        public delegate void OnChamarBuscaProduto(XElement xElement);
        public delegate void OnChamarGradeProduto(XElement xElement);
        public delegate void OnChamarAlterarVendedor(XElement xElement);
        /// <summary>
        /// AtualizarPedido gets the id of the order now shown, or -1 when the Limpar action has
        /// reset the panel to no order.
        /// </summary>
        public delegate void OnAtualizarPedido(int xIdPedido);
        public delegate void OnAbrirPrePagamento(int xIdPedido);
        /// <summary>
        /// Registro_ImportarPedido raises Finalizar with false as the first argument and the XML
        /// returned by the import, and only when that XML is not null.
        /// </summary>
        public delegate void OnFinalizar(bool xErroImportacao, XElement xXmlRec);
        /// <summary>
        /// Raised by the Limpar reset and after a successful cancel, so the host can clear its own
        /// views of the order.
        /// </summary>
        public delegate void OnLimparTelas();
        #endregion

        #region Eventos Publicos
        public event OnChamarBuscaCliente ChamarBuscaCliente;
        public event OnChamarBuscaProduto ChamarBuscaProduto;
        public event OnChamarGradeProduto ChamarGradeProduto;
        public event OnChamarAlterarVendedor ChamarAlterarVendedor;
        public event OnAtualizarPedido AtualizarPedido;
        /// <summary>
        /// Raised directly by the Pre Pagamento action, on the calling thread and only when an
        /// order is selected.
        /// </summary>
        public event OnAbrirPrePagamento AbrirPrePagamento;
        public event OnFinalizar Finalizar;
        public event OnLimparTelas LimparTelas;
        #endregion

        #region Variáveis Internas
        /// <summary>
        /// Backing field of Teclado; code sets the property rather than this field so that the
        /// keypad layout is rebuilt.
        /// </summary>
        private TpTeclado teclado = TpTeclado.Numeros;
        /// <summary>
        /// An empty value here makes Cod_Vendedor fall back to the master login; the setter also
        /// maps "Sem Vendedor" to empty.
        /// </summary>
        private string codvendedor = string.Empty;
        /// <summary>
        /// Both flags are passed to each TrataDadosV2 call in this control. Limpar resets them to
        /// true, Registro_PreencherPedido recomputes them from the loaded order, and the service
        /// and couvert actions set them from the user's answer.
        /// </summary>
        private bool xAplicarGarcon = true;
        private bool xAplicarCouvert = true;
        /// <summary>
        /// Backing field of IdUltimoPedido; 0 means no earlier order, and
        /// Registro_CarregarUltimoPedido then does nothing.
        /// </summary>
        private int xidultimopedido = 0;
        /// <summary>
        /// While true, Registro_TratarFuncaoTeclado ignores every action, so keys pressed during a
        /// server call are lost rather than queued. This is why many handlers reset it before
        /// calling Limpar.
        /// </summary>
        private bool Processando { get; set; }
        #endregion

        #region Propriedades
        /// <summary>
        /// Retorna e Define o Código do Vendedor
        /// </summary>
        public string Cod_Vendedor { get { return string.IsNullOrEmpty(codvendedor) ? Configuracoes.Login_Master : codvendedor; } set { codvendedor = value == "Sem Vendedor" ? "" : value; } }
        /// <summary>
        /// Retorna e Define o Valor do Couvert
        /// </summary>
        public decimal ValorCouvert { get; set; }

        /// <summary>
        /// Retorna e Define o Tipo de Movimento padrão que será gerado
        /// </summary>
        public int TpMov { get; set; }

        /// <summary>
        /// Retorna e Define o ID da movimentação que foi criado
        /// </summary>
        public Guid? IdMov { get; set; }
        /// <summary>
        /// Retorna o ID do Pedido selecionado
        /// </summary>
        public int IdPedido { get { return Converte.CInt(txtPedido.Tag); } }

        /// <summary>
        /// Retorna e Define o Id do Cadastro
        /// </summary>
        public int IdCadastro { get; set; }

        /// <summary>
        /// Retorna e Define a string do Documento do Cadastro
        /// </summary>
        public string DocCadastro { get; set; }

        /// <summary>
        /// Retorna e Define o ID do Transportador
        /// </summary>
        public int IdTransp { get; set; }

        /// <summary>
        /// Retorna e Define a Tabela de Preço
        /// </summary>
        public int IdTabPreco { get; set; }

        /// <summary>
        /// Retorna e define o Id do Vendedor
        /// </summary>
        public int IdVendedor { get; set; }

        /// <summary>
        /// Retorna e Define o ID do Último Pedido que foi Selecionado
        /// ATENÇÃO: Ao zerar o ID do Pedido, o ID do UltimoPedido vai receber o ID do Pedido que foi limpado
        /// </summary>
        private int IdUltimoPedido
        {
            // Written by Registro_PreencherPedido and by the Limpar reset with the order being
            // left, and read by Registro_CarregarUltimoPedido.
            get { return xidultimopedido; }
            set
            {
                xidultimopedido = value;
            }
        }
        /// <summary>
        /// Retorna o conteúdo que está no Visor do Terminal
        /// </summary>
        public string DadosTela { get { return Converte.CString(TxtTexto.Tag); } }

        /// <summary>
        /// Retorna e Define o tipo do teclado que deve ser exibido
        /// </summary>
        private TpTeclado Teclado
        {
            get { return teclado; }
            set
            {
                teclado = value;
                // The layout is rebuilt on every set, even to the same value. Handlers write
                // Teclado = Numeros after an action to force the keypad back, and this also
                // refreshes the BtnMetade glyph.
                Registro_PreencherTeclado();
            }
        }
        #endregion

        #region Funções que Preenchem os Conteúdos na Tela
        /// <summary>
        /// Faz o Preenchimento das Funções na Lista de Funções
        /// </summary>
        private void Registro_PreencherFuncoes()
        {
            // Rows, children and Tag are cleared before rebuilding, so calling this again does not
            // stack duplicate buttons. It is called again whenever the order changes because the
            // enabled state of most functions depends on IdPedido.
            GridScrollFuncoes.RowDefinitions.Clear();
            GridScrollFuncoes.Children.Clear();
            GridScrollFuncoes.Tag = null;

            // RetornaFuncoes returns null only from its catch block; the list then stays empty and
            // the user gets an alert instead.
            DataTable Tb = RetornaFuncoes();
            if (Tb == null) { Configuracoes.MostrarMensagem("Localizar Funções", "Não foi possível Localizar as Funções", Mensagem.TpMensagem.Alerta); }
            else
            {
                foreach (DataRow row in Tb.Rows)
                {
                    // The status column is "0" or "1"; RetornaFuncaoGrid turns it into a clickable
                    // button or a faded, inert one.
                    Button lb = RetornaFuncaoGrid(row["atalho"].ToString(), row["funcao"].ToString(), row["observacao"].ToString(), Converte.CInt(row["status"].ToString()));

                    if (lb == null) continue;

                    // Each function gets its own auto row, and placing it at Count - 1 stacks the
                    // buttons in the sorted order of the table.
                    RowDefinition rw = new RowDefinition();
                    GridScrollFuncoes.RowDefinitions.Add(rw);
                    GridScrollFuncoes.Children.Add(lb);

                    Grid.SetRow(lb, GridScrollFuncoes.RowDefinitions.Count - 1);
                    Grid.SetColumn(lb, 0);
                }
            }
        }

        /// <summary>
        /// Faz a leitura do peso da Balança
        /// </summary>
        private void Registro_LerBalanca()
        {
            // With no scale model configured, the "+" action does nothing at all, not even a
            // status message.
            if (clDispositivos.Balanca.ModeloBalanca == Dispositivos.LerPeso.clLerPeso.TpModeloBal.Nenhum) return;
            try
            {
                // Scale "1" is the default. Input such as "2*123" selects scale "2", and the visor
                // keeps only "123" in both Text and Tag.
                string xIdBal = "1";
                if (TxtTexto.Text.Contains("*"))
                {
                    xIdBal = TxtTexto.Text.Substring(0, this.TxtTexto.Text.IndexOf("*"));
                    this.TxtTexto.Text = Converte.CString(this.TxtTexto.Text.Substring(this.TxtTexto.Text.IndexOf("*") + 1));
                    this.TxtTexto.Tag = this.TxtTexto.Text;
                }
                // The weight is prefixed as a quantity. With Casas_Qtde 3 and a reading of 1.25,
                // the visor becomes "1.250 * 123", with the decimal separator taken from the
                // current culture, and this is sent at once.
                decimal TempValor = Configuracoes.RetornaPesoBalanca(xIdBal);
                TxtTexto.Text = TempValor.ToString("F" + Configuracoes.Casas_Qtde.ToString()) + " * " + TxtTexto.Text;
                TxtTexto.Tag = TxtTexto.Text;
                // The weighed item goes to the server straight away through the same path as the
                // Enter key.
                Registro_TratarDados();
            }
            catch (Exception) { Registro_DefineRetorno(3, "Erro ao Executar o Comando"); }
        }

        /// <summary>
        /// Preenche os Dados do Pedido no Painel Superior
        /// </summary>
        /// <param name="xIdPedido"></param>
        private void Registro_PreencherPedido(int xIdPedido, bool xPermiteEventos = true)
        {
            // The previous id is captured before txtPedido.Tag is overwritten, because it decides
            // further down whether the order changed and AtualizarPedido must fire.
            int xPedidoAnterior = IdPedido;
            // Leaving an order stores it as the last order, so F9 can go back to it.
            if (IdPedido > 0) { IdUltimoPedido = IdPedido; }
            // The new id is stored before the server is asked. IdPedido already reports xIdPedido
            // even when the lookup below fails.
            this.txtPedido.Tag = xIdPedido;
            this.txtPedido.Text = xIdPedido.ToString();

            try
            {
                // Hour-long send and receive timeouts and int.MaxValue message limits.
                // BasicHttpBinding in buffered mode needs MaxBufferSize to equal
                // MaxReceivedMessageSize, so both are set to the same value; every server call in
                // this control builds the same binding.
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = int.MaxValue;

                // A new client is built for each call against the address in
                // Configuracoes.WsTerminalServer; nothing is cached between calls.
                EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient xterm = new TerminalClient(binding, endpoint);

                // The loading overlay is hidden right after the call returns, and the catch block
                // hides it too, so an exception does not leave it on screen.
                Configuracoes.MostrarCarregando("Carregando Comanda", "Estamos Procurando a Comanda Selecionada");

                int xRetNumero = 0;
                string xRetTexto = string.Empty;
                // The lookup always uses the master login, unlike the actions below, which pass
                // Cod_Vendedor.
                DataTable tbPedido = xterm.LocalizarPedidoTable(Configuracoes.Login_Master, xIdPedido, out xRetTexto, out xRetNumero);

                Configuracoes.OcultarCarregando();

                // xRetNumero 1, a null table or an empty table all count as failure: a message is
                // shown, the error status is set, and the panel keeps its old values apart from
                // the order number.
                if (xRetNumero == 1 || tbPedido == null || tbPedido.Rows.Count == 0)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        Configuracoes.MostrarMensagem("Carregando Comanda", "Houve um erro ao executar o Processo. Detalhe: " + xRetTexto, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));
                    });
                    Registro_DefineRetorno(3, "Erro ao Executar o Comando");
                    return;
                }
                // Only the first row of a copy of the default view is read; any further rows are
                // ignored.
                DataRow row = tbPedido.DefaultView.ToTable().Rows[0];

                txtVendedor.Text = Converte.CString(row["ped_codVendedor"]);
                txtQtdItens.Text = Converte.CInt(row["ped_qtdItens"]).ToString("F0");
                txtVPed.Text = Configuracoes.RetornaValor(Converte.CDecimal(row["ped_vProd"], 2), 2);
                txtComanda.Text = Converte.CString(row["ped_nroComanda"]) == string.Empty ? "-" : Converte.CString(row["ped_nroComanda"]);
                // The idle time is measured from the last change; when ped_ultAlteracao is empty,
                // the insert time sys_dInsert is used instead.
                DateTime xUltPedido = Converte.CDate(row["ped_ultAlteracao"], false);
                if (!Converte.CDateNullable(row["ped_ultAlteracao"]).HasValue)
                {
                    xUltPedido = Converte.CDate(row["sys_dInsert"], false);
                }

                TimeSpan Xtempo = System.DateTime.Now.Subtract(xUltPedido);
                // For 26 hours and 5 minutes this shows "1d2h5m"; for 45 minutes it shows "0h45m",
                // because days appear only when greater than zero.
                txtUltimoPedido.Text = (Xtempo.Days > 0 ? Xtempo.Days.ToString() + "d" : "") + Xtempo.Hours.ToString() + "h" + Xtempo.Minutes.ToString() + "m";

                // The customer label is the name if there is one, otherwise the formatted
                // document, otherwise "Consumidor".
                string xNomeCliente = "Consumidor";
                if (Converte.CString(row["ped_xNomeCliente"]) != string.Empty)
                {
                    xNomeCliente = Converte.CString(row["ped_xNomeCliente"]);
                }
                else if (Converte.CString(row["ped_docCliente"]) != string.Empty)
                {
                    xNomeCliente = Funcoes.FormataDocumento(Converte.CString(row["ped_docCliente"]));
                }

                // The service charge counts as on only when the stored percentage is above 1, so a
                // value of exactly 1 turns it off.
                if (Converte.CDecimal(row["ped_percGarcon"], 2) > 1)
                {
                    xAplicarGarcon = true;
                }
                else
                {
                    xAplicarGarcon = false;
                }

                // Couvert counts as on when the order carries any couvert value above zero.
                if (Converte.CDecimal(row["ped_vCouvert"], 2) > 0)
                {
                    xAplicarCouvert = true;
                }
                else
                {
                    xAplicarCouvert = false;
                }

                // txtNumCliente.Tag keeps the raw head count; Registro_AlterarQtdCliente reads it
                // as the default for its prompt.
                txtNumCliente.Tag = Converte.CInt(row["ped_nroClientes"]);
                // With 3 people the label reads "Consumidor (3 Pessoas)"; with 1 or 0 it is the
                // bare name.
                txtCliente.Text = Converte.CInt(row["ped_nroClientes"]) > 1 ? xNomeCliente + " (" + Converte.CString(row["ped_nroClientes"]) + " Pessoas)" : xNomeCliente;
                txtCliente.Tag = Converte.CString(row["ped_docCliente"]);
                // Table 0 is shown as "-". Registro_AlterarMesa treats "-" as no table and offers
                // MesaInicial instead.
                txtMesa.Text = Converte.CInt(row["ped_nroMesa"]) == 0 ? "-" : Converte.CString(row["ped_nroMesa"]);

                txtHorario.Text = Converte.CDate(row["sys_dInsert"], false).ToString("HH:mm");

                // A non-blank reopening date marks the order as reopened, which changes its status
                // color below.
                bool xReaberto = false;
                DateTime? xDataReabertura = null;
                if (!String.IsNullOrWhiteSpace(Converte.ParseString(row["ped_dReabertura"])))
                {
                    xReaberto = true;
                    xDataReabertura = Converte.ToDateNullable(row["ped_dReabertura"]);
                }

                // AtualizarPedido fires only when the id changed and the caller allows events;
                // Registro_LocalizarPedido passes false to load without notifying the host.
                if (xIdPedido != xPedidoAnterior && xPermiteEventos)
                {
                    Registro_PreencherFuncoes();
                    AtualizarPedido?.Invoke(xIdPedido);
                }

                // The functions list is rebuilt on every load so that its enabled and disabled
                // buttons follow the now-selected order.
                Registro_PreencherFuncoes();
                Registro_CorStatusPedido(Converte.CInt(row["ped_indStatus"]), Xtempo, xReaberto);
            }
            catch (Exception ex)
            {
                // The overlay is hidden here as well, since the exception may come from the server
                // call while it is showing.
                Configuracoes.OcultarCarregando();
                this.Dispatcher.Invoke(() =>
                {
                    Configuracoes.MostrarMensagem("Carregando Comanda", "Houve um erro ao executar o Processo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));
                });
                Registro_DefineRetorno(3, "Erro ao Executar o Comando");
            }
        }


        /// <summary>
        /// Preenche as Cores da Tela com base no Status e Tempo de Último Pedido 
        /// </summary>
        /// <param name="xStatus"></param>
        /// <param name="xTempoUltimoPedido"></param>
        private void Registro_CorStatusPedido(int xStatus, TimeSpan? xTempoUltimoPedido, bool xReaberto = false)
        {
            // All six brushes start from the same theme resource. The distinct status colors come
            // only from the hue, saturation and brightness changes applied next.
            SolidColorBrush xCorABierto = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            SolidColorBrush xCorFechado = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            SolidColorBrush xCorIniciada = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            SolidColorBrush xCorAlerta = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            SolidColorBrush xCorErro = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");
            SolidColorBrush xCorVencido = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground");

            // New brushes are built instead of changing the resource brush, so other elements that
            // use Terciaria_DestaqueBackground keep their color.
            xCorIniciada = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(xCorIniciada.Color, 140), -0.15M));
            xCorFechado = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(xCorFechado.Color, 10), -0.15M));
            xCorErro = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarSaturation(xCorErro.Color, -1), -0.10M));
            // The alert color is derived from the already shifted started color, not from the base
            // resource, so it stacks both hue changes.
            xCorAlerta = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(xCorIniciada.Color, 40), 0.25M));
            xCorVencido = new SolidColorBrush(Configuracoes.Cor_PDV.AdicionarBrightness(Configuracoes.Cor_PDV.AplicarHue(xCorVencido.Color, 330), 0));

            // Status 0 is open (the alert color if reopened), 1 is closed, 2 is started, 3 and 4
            // share the error color, 5 is expired, and any other value uses the open color.
            switch (xStatus)
            {
                case 0:
                    if (xReaberto)
                        bdStatus.Background = xCorAlerta;
                    else
                        bdStatus.Background = xCorABierto;
                    break;
                case 1:
                    bdStatus.Background = xCorFechado;
                    break;
                case 2:
                    bdStatus.Background = xCorIniciada;
                    break;
                case 3:
                    bdStatus.Background = xCorErro;
                    break;
                case 4:
                    bdStatus.Background = xCorErro;
                    break;
                case 5:
                    bdStatus.Background = xCorVencido;
                    break;
                default:
                    bdStatus.Background = xCorABierto;
                    break;
            }

            // An open order that was not reopened and has been idle longer than MinutosInativo is
            // shown in the closed color. With MinutosInativo 30, an order idle for 45 minutes
            // turns to that color; a null time, as passed by the Limpar reset, skips this check.
            if (xStatus == 0 && xTempoUltimoPedido != null && !xReaberto)
            {
                if (xTempoUltimoPedido.Value.TotalMinutes > Configuracoes.TerminalServer.MinutosInativo)
                {
                    bdStatus.Background = xCorFechado;
                }
            }


            // The seller and last-change borders copy the status color, so the three panels always
            // match.
            bdVendedor.Background = this.bdStatus.Background;
            bdUltimoPedido.Background = this.bdStatus.Background;
        }

        #endregion

        #region Funções para Executar Ação na Tela
        /// <summary>
        /// Envia a solicitação de impressão do cupom
        /// </summary>
        private void Registro_ImprimirPedido()
        {
            // Runs on a worker thread started by Registro_ThreadFnImprimirPedido;
            // Registro_DefineRetorno marshals to the UI itself.
            Registro_DefineRetorno(1, "Enviando Impressão");
            Processando = true;

            try
            {
                string xRetTexto = string.Empty;
                int xRetNumero = 0;

                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = int.MaxValue;

                EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient xterm = new TerminalClient(binding, endpoint);

                bool xret = false;
                // The service call runs inside Dispatcher.Invoke, so it runs on the UI thread and
                // the worker only waits for it.
                this.Dispatcher.Invoke(() =>
                {
                    // The printer settings go to the server as one string, "port|columns|printer",
                    // taken from the thermal printer device and ColunasPreVenda.
                    string xDadosPorta = clDispositivos.ImpressoraTermica.Impressor.Porta + "|" + Configuracoes.ColunasPreVenda + "|" + clDispositivos.ImpressoraTermica.Impressor.Impressor;
                    xret = xterm.EvPedidoImprimirV2(Cod_Vendedor, IdPedido, xDadosPorta, true, "", out xRetTexto, out xRetNumero);
                });
                // xRetNumero 1 marks failure; in both branches the server's own text is shown.
                if (xRetNumero == 1) { Registro_DefineRetorno(3, xRetTexto); }
                else { Registro_DefineRetorno(2, xRetTexto); }

                Processando = false;
            }
            catch (Exception ex)
            {
                Processando = false;
                this.Dispatcher.Invoke(() =>
                {
                    Configuracoes.MostrarMensagem("Enviar Impressão", "Houve um erro ao executar o Processo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));
                });
                Registro_DefineRetorno(3, "Erro ao Executar o Comando");
            }
        }

        /// <summary>
        /// Alterar o tipo de Teclado Apresentado!
        /// </summary>
        private void Registro_AlterarTeclado()
        {
            // The Fn key and the Shift row in the functions list both land here, swapping between
            // the keypad and the functions list.
            if (Teclado == TpTeclado.Funcoes)
                Teclado = TpTeclado.Numeros;
            else
                Teclado = TpTeclado.Funcoes;
        }

        /// <summary>
        /// Função que Insere o Prefixo da Comanda
        /// </summary>
        private void Registro_Comanda()
        {
            // The comanda prefix works as a toggle. It is prepended only when the text lacks it
            // and the normalized Tag has no "/" fraction separator; otherwise the text goes
            // through RemoverPrefixoComanda.
            if (TxtTexto.Text.IndexOf(Configuracoes.TerminalServer.PrefixoComanda) == -1 && TxtTexto.Tag.ToString().IndexOf("/") == -1)
            {
                TxtTexto.Text = Configuracoes.TerminalServer.PrefixoComanda + TxtTexto.Text;
            }
            else
            {
                TxtTexto.Text = TrartarString.RemoverPrefixoComanda(TxtTexto.Text, Configuracoes.TerminalServer.PrefixoComanda);
            }
        }

        /// <summary>
        /// Dispara o evento finalizar para enviar o código XML representativo do PDV atual
        /// </summary>
        private void Registro_ImportarPedido(int xIdPedido)
        {
            // The whole import runs on the UI thread, even when started from the thread made by
            // Registro_ThreadFnImportarPedido.
            this.Dispatcher.Invoke(() =>
            {
                try
                {
                    // The import gets the movement, registration, carrier, price table and seller
                    // values the host set on this control's properties.
                    XElement XmlRecebido = Configuracoes.TerminalServer.Registro_ImportarPedido(xIdPedido, IdMov, IdCadastro, DocCadastro, IdTransp, IdTabPreco, IdVendedor);
                    // The input is cleared before the host is notified, whether or not XML came
                    // back.
                    Registro_TratarFuncaoTeclado("Limpar");
                    if (XmlRecebido != null)
                        Finalizar?.Invoke(false, XmlRecebido);
                }
                catch (ImportacaoException ex)
                {
                    // ImportacaoException is caught before the general Exception, as C# requires
                    // for the more specific type; only its Message is used here.
                    Configuracoes.MostrarMensagem("Importar Pedido", ex.Message, Mensagem.TpMensagem.Erro);
                }
                catch (Exception ex)
                {
                    Configuracoes.MostrarMensagem("Importar Pedido", ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK");
                }

            });
        }

        /// <summary>
        /// Carrega o Último Pedido que foi Selecionado
        /// Preenche as informações de Vendedor, Qtd Itens, Valor Pedido, Numero Pedido, Comanda, Qtd Clientes, Horario, Status
        /// </summary>
        private void Registro_CarregarUltimoPedido()
        {
            // Does nothing when there is no earlier order, so F9 right after start-up is silent.
            if (IdUltimoPedido > 0)
            {
                Registro_DefineRetorno(1, "Localizando Ultimo Pedido");
                Processando = true;
                try
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        // The value is captured first because Registro_PreencherPedido overwrites
                        // IdUltimoPedido with the order being left. With A shown and B as last, F9
                        // shows B and makes A the last order, so repeated F9 presses swap between
                        // the two.
                        int xUltimoPed = IdUltimoPedido;
                        Registro_PreencherPedido(IdUltimoPedido);
                        if (xUltimoPed == IdPedido)
                        {
                            Registro_DefineRetorno(2, "Pedido localizado com Sucesso");
                        }
                    });

                    Processando = false;
                }
                catch (Exception ex)
                {
                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        Configuracoes.MostrarMensagem("Enviar Solicitação", "Houve um erro ao executar o Processo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));
                    });
                    Registro_DefineRetorno(3, "Erro ao Executar o Comando");
                }
            }
        }

        /// <summary>
        /// Realiza a comunicação com o Terminal Server para Inserir o Pedido (Caso o mesmo não exista) e o Item no Pedido
        /// </summary>
        private void Registro_TratarDados()
        {
            // The flag is set before the Dispatcher call so that keys arriving while the request
            // is built are dropped.
            Processando = true;
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    int xNroPed;
                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;

                    string xTexto = string.Empty;
                    xTexto = this.TxtTexto.Text;

                    // Empty input is sent as "COMANDOINVALIDO", which matches no case, so only
                    // Registro_FormatarTela runs and the placeholder text returns. Processando is
                    // reset first because otherwise the call would be ignored.
                    if (string.IsNullOrEmpty(xTexto))
                    {
                        Processando = false;
                        this.Dispatcher.Invoke(() =>
                        {
                            Registro_TratarFuncaoTeclado("COMANDOINVALIDO");
                        });
                        return;
                    }

                    Registro_DefineRetorno(1, "Enviando Solicitação");

                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = int.MaxValue;

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    xNroPed = 0;

                    // Typing something other than the current comanda number counts as a new
                    // order, and a couvert switched off for the previous order is switched back
                    // on.
                    bool xNovoPedido = txtComanda.Text != TxtTexto.Text;
                    if (!xAplicarCouvert && xNovoPedido) xAplicarCouvert = true;

                    this.Dispatcher.Invoke(() =>
                    {
                        // Fraction glyphs and "/" are all sent to the server as "#": display
                        // "10½20" becomes "10#20".
                        xNroPed = xterm.TrataDadosV2(Cod_Vendedor, xTexto.Replace("½", "#").Replace("½", "#").Replace("⅓", "#").Replace("¼", "#").Replace("/", "#"), IdPedido, xAplicarGarcon, xAplicarCouvert, Configuracoes.SalaoTerminal, out xRetTexto, out xRetNumero, out decimal TempDecimal);
                    });
                    // Reset before loading and clearing, because Registro_PreencherPedido and the
                    // Limpar action below must not be blocked by the gate.
                    Processando = false;
                    if (xNroPed > 0)
                    {
                        // Input that carried the comanda prefix also forces the keypad back to
                        // numbers.
                        bool xNumber = xTexto.IndexOf(Configuracoes.TerminalServer.PrefixoComanda) == -1;
                        if (!xNumber) { this.Teclado = TpTeclado.Numeros; }
                        // A positive return is the order the server placed the item in, which may
                        // be a different or newly created order, so the panel switches to it.
                        Registro_PreencherPedido(xNroPed);
                    }
                    AtualizarPedido?.Invoke(IdPedido);
                    // xRetNumero 0 is success; the server text then goes to TxtRetorno, and on
                    // failure TxtRetorno is emptied.
                    if (xRetNumero == 0)
                    {
                        Registro_DefineRetorno(2, "Comando executado com Sucesso!");
                        TxtRetorno.Text = xRetTexto;
                    }
                    else
                    {
                        Registro_DefineRetorno(3, xRetTexto);
                        TxtRetorno.Text = string.Empty;
                    }

                    // Tag still holds the sent text, so this Limpar clears only the input and
                    // keeps the order on screen.
                    Registro_TratarFuncaoTeclado("Limpar");
                });
            }
            catch (Exception ex)
            {
                Processando = false;
                this.Dispatcher.Invoke(() =>
                {
                    Configuracoes.MostrarMensagem("Enviar Solicitação", "Houve um erro ao executar o Processo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));
                });
                Registro_DefineRetorno(3, "Erro ao Executar o Comando");
            }
        }

        /// <summary>
        /// Cancela o Cupom
        /// </summary>
        ///<param name="xIdPedido">ID do Pedido</param> 
        private void Registro_CancelarComanda(int xIdPedido)
        {
            // Runs on the thread started by Registro_ThreadFnCancelarPedido after the user has
            // confirmed.
            Processando = true;
            try
            {
                string xRetTexto = string.Empty;
                int xRetNumero = 0;

                string xRetPerm = string.Empty;
                bool xPerguntar = false;
                int xIdLogin = Configuracoes.Id_Master;
                this.Dispatcher.Invoke(() =>
                {
                    // The first check does not prompt; each retry sets xPerguntar so the user is
                    // asked to log in. A null answer throws and ends in the catch block below, a
                    // value that converts to true leaves the loop, and anything else prompts
                    // again.
                    while (true)
                    {
                        xIdLogin = Configuracoes.ValidarPermissao(530202, xPerguntar, Configuracoes.Login_Master, Configuracoes.Id_Master, "Confirme seu Login para realizar a Cancelar o Cupom", out xRetPerm);

                        if (xRetPerm == null) { throw new Exception("O usuário não tem permissão para cancelar o Cupom"); }
                        else if (Converte.CBool(Converte.CInt(xRetPerm)))
                        {
                            break;
                        }

                        xPerguntar = true;
                    }
                });

                // The master login is used unless another user authorized the cancel, in which
                // case that user's login is looked up by id and sent instead.
                string xLogin = Configuracoes.Login_Master;
                if (xIdLogin != Configuracoes.Id_Master)
                {
                    Classe.code.clCadastro.Cadastro_Login xUsuario = new Classe.code.clCadastro.Cadastro_Login { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master };
                    xUsuario.IdLogin = xIdLogin;
                    xUsuario.Registro_LocalizarID();
                    xLogin = xUsuario.Login;
                }

                Registro_DefineRetorno(1, "Cancelando Comanda");


                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = int.MaxValue;

                EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient xterm = new TerminalClient(binding, endpoint);

                bool xRet = false;
                this.Dispatcher.Invoke(() =>
                {
                    // The cancel runs inside Dispatcher.Invoke, on the UI thread.
                    xRet = xterm.PedidoCancelar(xLogin, xIdPedido, out xRetTexto, out  xRetNumero);
                });
                if (xRetNumero == 1) { Registro_DefineRetorno(3, xRetTexto); }
                else { Registro_DefineRetorno(2, "Comando executado com Sucesso!"); }

                Processando = false;

                this.Dispatcher.Invoke(() =>
                {
                    // Only a true return resets the keypad and tells the host to clear its views;
                    // the status text was already set from xRetNumero.
                    if (xRet)
                    {
                        this.Teclado = TpTeclado.Numeros;
                        LimparTelas?.Invoke();
                    }

                    if (xRetNumero == 0)
                    {
                        TxtRetorno.Text = xRetTexto;
                    }
                    else
                    {
                        TxtRetorno.Text = string.Empty;
                    }
                    // Registro_Limpar empties Tag first, so the Limpar step resets the whole order
                    // panel rather than just the input.
                    Registro_Limpar();
                });
            }
            catch (Exception ex)
            {
                Processando = false;
                this.Dispatcher.Invoke(() =>
                {
                    Configuracoes.MostrarMensagem("Cancelar Comanda", "Houve um erro ao executar o Processo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));
                });
                Registro_DefineRetorno(3, "Erro ao Executar o Comando");
            }
        }

        /// <summary>
        /// Localiza o Pedido
        /// </summary>
        private void Registro_RetornaLocalizarPedido()
        {
            // Looks up the order whose number is in the input; started on its own thread by the
            // "Localizar Pedido" action.
            Registro_DefineRetorno(1, "Localizando Pedido");
            Processando = true;

            try
            {
                string xRetTexto = string.Empty;
                int xRetNumero = 0;

                int xPedido = 0;
                this.Dispatcher.Invoke(() =>
                {
                    // The number is read from Tag, the normalized copy of the input, on the UI
                    // thread.
                    xPedido = Converte.CInt(TxtTexto.Tag);
                });

                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = int.MaxValue;

                EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient xterm = new TerminalClient(binding, endpoint);


                DataTable xTbPedidos = new DataTable();

                this.Dispatcher.Invoke(() =>
                {
                    // The lookup passes Cod_Vendedor, not the master login used by
                    // Registro_PreencherPedido.
                    xTbPedidos = xterm.LocalizarPedido(Cod_Vendedor, xPedido, out xRetTexto, out xRetNumero);
                });

                // Either a service error or an empty result clears the input and returns to the
                // keypad; the panel keeps the order it had.
                if (xRetNumero == 1 || xTbPedidos.Rows.Count == 0)
                {
                    if (xRetNumero == 1) { Registro_DefineRetorno(3, xRetTexto); }
                    else { Registro_DefineRetorno(3, "O Pedido não foi Localizado"); }
                    this.Dispatcher.Invoke(() =>
                    {
                        // Processando is reset inside the UI call and before Limpar, which would
                        // otherwise be ignored.
                        Processando = false;
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                        this.Teclado = TpTeclado.Numeros;
                    });
                    return;
                }

                Registro_DefineRetorno(2, "Pedido Localizado com Sucesso!");
                this.Dispatcher.Invoke(() =>
                {
                    // The panel loads the first match's ped_idPedido, which need not equal the
                    // typed number.
                    Registro_PreencherPedido(Converte.CInt(xTbPedidos.Rows[0]["ped_idPedido"]));
                    Processando = false;
                    this.Teclado = TpTeclado.Numeros;

                    Registro_TratarFuncaoTeclado("Limpar");
                });
            }
            catch (Exception ex)
            {
                Processando = false;
                this.Dispatcher.Invoke(() =>
                {
                    Configuracoes.MostrarMensagem("Enviar Solicitação", "Houve um erro ao executar o Processo. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "OK" }, "OK", Window.GetWindow(this));
                });
                Registro_DefineRetorno(3, "Erro ao Executar o Comando");
            }
        }

        /// <summary>
        /// Abre um Pedido Sem vínculo com Mesa/Comanda
        /// </summary>
        private void Registro_PedidoAvulso()
        {
            // Opens an order with no comanda, table or service link; the key only maps here when
            // SepararComandasPedidos is off.
            Registro_DefineRetorno(1, "Abrindo Pedido");
            Processando = true;

            try
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = int.MaxValue;

                EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient xterm = new TerminalClient(binding, endpoint);

                string xRetTexto = string.Empty;
                int xRetNumero = 0;

                int xNroPed = 0;
                this.Dispatcher.Invoke(() =>
                {
                    // An empty comanda string and false are passed; a positive return is the new
                    // order's number.
                    xNroPed = xterm.PedidoSalvarV2(Cod_Vendedor, "", false, out xRetTexto, out xRetNumero);
                });

                if (xNroPed > 0)
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        this.Teclado = TpTeclado.Numeros;
                    });
                    Registro_DefineRetorno(2, "Pedido aberto com Sucesso");
                }
                else
                {
                    Registro_DefineRetorno(3, "Problema para Abrir o Pedido");
                }

                Processando = false;
                this.Dispatcher.Invoke(() =>
                {
                    if (TxtTexto.Tag.ToString().Length > 0)
                    {
                        Registro_TratarFuncaoTeclado("Limpar");
                    }
                    // The panel is refreshed with whatever number came back, including 0 when
                    // opening failed.
                    Registro_PreencherPedido(xNroPed);
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        /// Localiza o Status do Servidor para mostrar a Latência do Sevidor
        /// </summary>
        private void Registro_TesteServidor()
        {
            // Runs on its own thread after each Limpar reset and measures one round trip to the
            // service.
            Registro_DefineRetorno(1, "Testando Comunicação");
            Processando = true;

            try
            {

                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = int.MaxValue;

                EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient xterm = new TerminalClient(binding, endpoint);

                // Latency is the wall-clock time around RetornaStatusServico, which includes
                // building nothing else, since the client already exists.
                DateTime xInicio = DateTime.Now;
                int xStatus = xterm.RetornaStatusServico();
                DateTime xFim = DateTime.Now;

                TimeSpan xTempo = xFim - xInicio;
                int xMilisegundosDiferenca = (int)xTempo.TotalMilliseconds;

                // Only a status of 1 counts as reachable; other values show a connection problem,
                // and exceptions do too.
                if (xStatus == 1)
                {
                    string xTxt = string.Empty;
                    // Below one second the value is shown in ms; up to a minute, 2500 ms shows
                    // "2.50 s"; above that, 90000 ms shows "1.50 minutos". Commas are replaced by
                    // dots in both decimal forms.
                    if (xMilisegundosDiferenca < 1000) { xTxt = " Latência: " + xMilisegundosDiferenca.ToString() + " ms"; }
                    else if (xMilisegundosDiferenca >= 1000 && xMilisegundosDiferenca < 60000) { xTxt = " Latência: " + Converte.CDecimal(xMilisegundosDiferenca / 1000M, 2).ToString("F2").Replace(",", ".") + " s"; }
                    else if (xMilisegundosDiferenca > 60000) { xTxt = " Latência: " + Converte.CDecimal(xMilisegundosDiferenca / 1000M / 60M, 2).ToString("F2").Replace(",", ".") + " minutos"; }
                    Registro_DefineRetorno(2, ("Servidor Encontrado -" + xTxt));
                }
                else
                {
                    Registro_DefineRetorno(1, "Problema de Conexão com o Servidor");
                }
                Processando = false;
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        ///  Fecha o Pedido
        /// </summary>
        private void Registro_FecharComanda()
        {
            try
            {
                // The whole body runs on the UI thread, even though it was started from a worker
                // thread, so the worker only waits.
                this.Dispatcher.Invoke(() =>
                {
                    // Stops with a message when no order is selected, before the gate is set.
                    if (IdPedido == 0) { Registro_DefineRetorno(3, "Selecione um Pedido"); return; }
                    Registro_DefineRetorno(1, "Fechar Comanda");
                    Processando = true;

                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = int.MaxValue;

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;

                    bool xRetFechamento = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        // A true return means the server accepted the close request, which blocks
                        // new items on this order.
                        xRetFechamento = xterm.PedidoSolicitaFechamento(Cod_Vendedor, IdPedido, out xRetTexto, out xRetNumero);
                    });

                    if (xRetFechamento)
                    {
                        Registro_DefineRetorno(2, "Fechamento realizado com Sucesso");
                    }
                    else
                    {
                        Registro_DefineRetorno(3, "Problemas para fechar o Pedido");
                    }

                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                    });
                    // The host is told and the panel reloaded with the same id, so the new status
                    // color shows.
                    AtualizarPedido?.Invoke(IdPedido);
                    Registro_PreencherPedido(IdPedido);
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        ///  Reabre o Pedido
        /// </summary>
        private void Registro_ReabrirComanda()
        {
            try
            {
                // As in Registro_FecharComanda, everything runs on the UI thread.
                this.Dispatcher.Invoke(() =>
                {
                    if (IdPedido == 0) { Registro_DefineRetorno(3, "Selecione um Pedido"); return; }

                    string xPerm = string.Empty;
                    bool xSenha = false;
                    int xIdLogin = Configuracoes.Id_Master;
                    // Same permission loop as the cancel action, with its own permission code; a
                    // null answer throws and ends in the catch block.
                    while (true)
                    {
                        xIdLogin = Configuracoes.ValidarPermissao(540207, xSenha, Configuracoes.Login_Master, Configuracoes.Id_Master, "Confirme seu Login para Reabrir Comandas", out xPerm);

                        if (xPerm == null) { throw new Exception("O usuário não tem permissão para reabrir comandas (Reabertura)"); }
                        else if (Converte.CBool(Converte.CInt(xPerm)))
                        {
                            break;
                        }
                        xSenha = true;
                    }

                    // Unlike the cancel and transfer actions, the authorizing login is always
                    // looked up by id, even when it is the master's.
                    Classe.code.clCadastro.Cadastro_Login xLogin = new Classe.code.clCadastro.Cadastro_Login()
                    {
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        Id_Master = Configuracoes.Id_Master,
                        StringConexao = Configuracoes.StringConexao
                    };
                    xLogin.IdLogin = xIdLogin;
                    xLogin.Registro_LocalizarID();

                    Registro_DefineRetorno(1, "Reabrir Comanda");
                    Processando = true;

                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = int.MaxValue;

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;

                    bool xRetReabrir = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        // The reopen is sent under the authorizing user's login.
                        xRetReabrir = xterm.PedidoReabrir(xLogin.Login, IdPedido, out xRetTexto, out xRetNumero);
                    });

                    if (xRetReabrir)
                    {
                        Registro_DefineRetorno(2, "Pedido reaberto com Sucesso");
                    }
                    else
                    {
                        Registro_DefineRetorno(3, "Problema para Reabrir o Pedido");
                    }

                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                    });
                    AtualizarPedido?.Invoke(IdPedido);
                    Registro_PreencherPedido(IdPedido);
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        ///  Cancela Taxa de Serviço do Pedido
        /// </summary>
        private void Registro_AlterarServico()
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    // The service charge can only be changed on a selected order and when a
                    // percentage is configured.
                    if (IdPedido == 0) { Registro_DefineRetorno(3, "Selecione um Pedido"); return; }
                    if (Configuracoes.TerminalServer.PercentualGarcon == 0) { Registro_DefineRetorno(3, "Percentual do Garçom não Configurado"); return; }

                    string xPerm = string.Empty;
                    bool xSenha = false;
                    int xIdLogin = Configuracoes.Id_Master;
                    // Repeats, prompting after the first check, until the answer converts to true.
                    // A null answer shows a message and returns instead of throwing.
                    do
                    {
                        xIdLogin = Configuracoes.ValidarPermissao(540209, xSenha, Configuracoes.Login_Master, Configuracoes.Id_Master, "Confirme seu login para alterar a cobrança de taxa de serviço", out xPerm);

                        if (xPerm == null) { Registro_DefineRetorno(3, "O usuário não tem permissão para alterar taxa de serviço"); return; }
                        xSenha = true;
                    } while (!(Converte.CBool(Converte.CInt(xPerm))));

                    Registro_DefineRetorno(1, "Alterar Serviço");
                    Processando = true;

                    BasicHttpBinding binding = new BasicHttpBinding()
                    {
                        SendTimeout = new TimeSpan(1, 0, 0),
                        ReceiveTimeout = new TimeSpan(1, 0, 0),
                        MaxReceivedMessageSize = 2147483647,
                        MaxBufferSize = int.MaxValue
                    };

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;

                    // The question shows the configured percentage with no decimals; only the
                    // answer "Sim" turns the charge on, and any other answer turns it off.
                    string xConfirma = Configuracoes.MostrarMensagem("Alterar Serviço", "Deseja Cobrar Taxa de Serviço?\n\nPercentual de Garçom: " + Configuracoes.TerminalServer.PercentualGarcon.ToString("F0") + "%", Mensagem.TpMensagem.Pergunta);
                    if (xConfirma == "Sim")
                    {
                        xAplicarGarcon = true;
                    }
                    else
                    {
                        xAplicarGarcon = false;
                    }

                    int xRetServico = 0;
                    this.Dispatcher.Invoke(() =>
                    {
                        // The new state is sent to the server. The panel reload below recomputes
                        // xAplicarGarcon from the stored percentage, so the server's stored value
                        // has the final say.
                        xRetServico = xterm.AlterarServico(Cod_Vendedor, IdPedido, xAplicarGarcon, out xRetTexto, out xRetNumero);
                    });

                    if (xRetNumero == 0)
                    {
                        Registro_DefineRetorno(2, "Pedido alterado com Sucesso");
                    }
                    else
                    {
                        Registro_DefineRetorno(3, "Problema para alterar o Pedido");
                    }

                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                    });
                    // Reloads the same order so the total and flags reflect the change.
                    Registro_PreencherPedido(IdPedido);
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        ///  Cancela cobrança de Cuvert Artístico
        /// </summary>
        private void Registro_AlterarCouvert()
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (IdPedido == 0) { Registro_DefineRetorno(3, "Selecione um Pedido"); return; }

                    string xPerm = string.Empty;
                    bool xSenha = false;
                    int xIdLogin = Configuracoes.Id_Master;
                    do
                    {
                        // Same loop shape as the service charge, with the couvert permission code.
                        xIdLogin = Configuracoes.ValidarPermissao(540210, xSenha, Configuracoes.Login_Master, Configuracoes.Id_Master, "Confirme seu login para alterar a cobrança de couvert", out xPerm);

                        if (xPerm == null) { Registro_DefineRetorno(3, "O usuário não tem permissão para alterar couvert"); return; }
                        xSenha = true;
                    } while (!(Converte.CBool(Converte.CInt(xPerm))));


                    Registro_DefineRetorno(1, "Alterar Couvert");

                    Classe.code.clProduto.Produto_Dados xProd = new Classe.code.clProduto.Produto_Dados() { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master };
                    // The couvert price is read from the configured couvert product in the current
                    // price table and rounded to Casas_Valor places.
                    ValorCouvert = Converte.ToDecimal(xProd.Registro_ValorCouvert(Configuracoes.CodigoProdutoCouvert, IdTabPreco), Configuracoes.Casas_Valor);

                    // A price of zero or less means no couvert is configured, and the action stops
                    // before Processando is set.
                    if (ValorCouvert <= 0) { Registro_DefineRetorno(3, "Couvert não Configurado"); return; }
                    Processando = true;

                    BasicHttpBinding binding = new BasicHttpBinding()
                    {
                        SendTimeout = new TimeSpan(1, 0, 0),
                        ReceiveTimeout = new TimeSpan(1, 0, 0),
                        MaxReceivedMessageSize = 2147483647,
                        MaxBufferSize = int.MaxValue
                    };

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;

                    // The question shows the per-person price with two decimals; "Sim" turns
                    // couvert on and any other answer turns it off.
                    string xConfirma = Configuracoes.MostrarMensagem("Alterar Serviço", "Deseja Cobrar Couvert?\n\nValor de Couvert (Por Pessoa): " + Configuracoes.RetornaValor(ValorCouvert, 2), Mensagem.TpMensagem.Pergunta);
                    if (xConfirma == "Sim")
                    {
                        xAplicarCouvert = true;
                    }
                    else
                    {
                        xAplicarCouvert = false;
                    }

                    int xRetServico = 0;
                    this.Dispatcher.Invoke(() =>
                    {
                        xRetServico = xterm.AlterarCouvert(Cod_Vendedor, IdPedido, xAplicarCouvert, out xRetTexto, out xRetNumero);
                    });

                    if (xRetNumero == 0)
                    {
                        Registro_DefineRetorno(2, "Pedido alterado com Sucesso");
                    }
                    else
                    {
                        Registro_DefineRetorno(3, "Problema para alterar o Pedido");
                    }

                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                    });
                    // As with the service charge, the reload recomputes xAplicarCouvert from the
                    // order's stored couvert value.
                    Registro_PreencherPedido(IdPedido);
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        ///  Registra a Quantidade de Cliente
        /// </summary>
        private void Registro_AlterarQtdCliente()
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (IdPedido == 0) { Registro_DefineRetorno(3, "Selecione um Pedido"); return; }
                    Registro_DefineRetorno(1, "Alterar Quantidade Cliente");
                    Processando = true;

                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = int.MaxValue;

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;
                    // The prompt starts at the current head count, or at 1 when none is stored.
                    int xQtdClientes = Converte.CInt(txtNumCliente.Tag) == 0 ? 1 : Converte.CInt(txtNumCliente.Tag);

                    string xValor = Configuracoes.MostrarMensagem("Quantidade de Cliente", "Digite a Quantidade de Clientes do Pedido", Mensagem.TpMensagem.Vazio, new string[] { "Cancelar", "Confirmar", "TextBox" }, Converte.CString(xQtdClientes));
                    // An answer that converts to 0, for example an empty box, is sent as 1, so an
                    // order always has at least one person.
                    if (Converte.CInt(xValor) == 0) xValor = "1";

                    // This call is made directly, since the surrounding block already runs on the
                    // UI thread.
                    int xRetCli = xterm.PedidoSalvarNroCliente(IdPedido, Converte.CInt(xValor), out xRetTexto, out xRetNumero);
                    if (xRetNumero == 0)
                    {
                        Registro_DefineRetorno(2, "Quantidade de Clientes Alterado com Sucesso");
                    }
                    else
                    {
                        Registro_DefineRetorno(3, "Problema para Alterar a Quantidade de Clientes");
                    }

                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                    });
                    Registro_PreencherPedido(IdPedido);
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        ///  Transfere a Comanda para outra comanda, limpando a antiga.
        /// </summary>
        private void Registro_TransferirComanda()
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (IdPedido == 0) { Registro_DefineRetorno(3, "Selecione um Pedido"); return; }

                    string xPerm = string.Empty;
                    bool xSenha = false;
                    int xIdLogin = Configuracoes.Id_Master;
                    while (true)
                    {
                        // Transfer uses the same permission code as cancelling; a null answer
                        // throws and ends in the catch block.
                        xIdLogin = Configuracoes.ValidarPermissao(530202, xSenha, Configuracoes.Login_Master, Configuracoes.Id_Master, "Confirme seu Login para Transferir a Comanda", out xPerm);

                        if (xPerm == null) { throw new Exception("O usuário não tem permissão para transferir comandas (Deletar Comanda)"); }
                        else if (Converte.CBool(Converte.CInt(xPerm)))
                        {
                            break;
                        }
                        xSenha = true;
                    }

                    Processando = true;

                    string xLogin = Configuracoes.Login_Master;
                    if (xIdLogin != Configuracoes.Id_Master)
                    {
                        Classe.code.clCadastro.Cadastro_Login xUsuario = new Classe.code.clCadastro.Cadastro_Login { StringConexao = Configuracoes.StringConexao, Id_LojaMaster = Configuracoes.Id_Loja, Id_Master = Configuracoes.Id_Master };
                        xUsuario.IdLogin = xIdLogin;
                        xUsuario.Registro_LocalizarID();
                        xLogin = xUsuario.Login;
                    }

                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = int.MaxValue;

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;

                    string NovaComanda;
                    // Prompts until a positive number is given. An answer that converts to 0, such
                    // as an empty one, leaves the loop, and the check below then aborts the
                    // transfer.
                    do
                    {
                        NovaComanda = Configuracoes.MostrarMensagem("Transferir Comanda", "Digite o Número da Nova Comanda para Transferir os Itens.", Mensagem.TpMensagem.Vazio, new string[] { "Cancelar", "Confirmar", "TextBox" }, "");
                        if (Converte.CInt(TrartarString.RemoverPrefixoComanda(NovaComanda, Configuracoes.TerminalServer.PrefixoComanda)) == 0)
                        {
                            break;
                        }
                    } while (!(Converte.CInt(TrartarString.RemoverPrefixoComanda(NovaComanda, Configuracoes.TerminalServer.PrefixoComanda)) > 0));

                    if (!(Converte.CInt(TrartarString.RemoverPrefixoComanda(NovaComanda, Configuracoes.TerminalServer.PrefixoComanda)) > 0))
                    {
                        Processando = false;
                        return;
                    }

                    // The number is padded to three digits and the prefix is added. Input 7
                    // becomes "007", sent as the prefix followed by "007".
                    NovaComanda = Converte.CInt(TrartarString.RemoverPrefixoComanda(NovaComanda, Configuracoes.TerminalServer.PrefixoComanda)).ToString("000");
                    if (NovaComanda.IndexOf(Configuracoes.TerminalServer.PrefixoComanda) == -1)
                    {
                        NovaComanda = Configuracoes.TerminalServer.PrefixoComanda + NovaComanda;
                    }

                    Registro_DefineRetorno(1, "Transferir Comanda");

                    // A positive return is the id of the order that now holds the items.
                    int xRetCli = xterm.PedidoTransferir(xLogin, IdPedido, NovaComanda, out xRetTexto, out xRetNumero);

                    // xRetNumero 1 shows the server's text; otherwise a positive id means success.
                    if (xRetNumero == 1)
                    {
                        Registro_DefineRetorno(3, xRetTexto);
                    }
                    else if (xRetCli > 0)
                    {
                        Registro_DefineRetorno(2, "Comanda Transferida com Sucesso");
                    }
                    else
                    {
                        Registro_DefineRetorno(3, "Problema para Transferir a Comanda");
                    }

                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                    });
                    // int.MaxValue is stored as the current id so that the reload below sees a
                    // changed order and raises AtualizarPedido even if the id is the same; as a
                    // result, int.MaxValue also becomes IdUltimoPedido.
                    if (xRetNumero == 0) txtPedido.Tag = int.MaxValue;
                    // Shows the destination order when one came back, otherwise reloads the
                    // current one.
                    Registro_PreencherPedido(xRetCli > 0 ? xRetCli : IdPedido);
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        ///  Altera o número da mesa no pedido.
        /// </summary>
        private void Registro_AlterarMesa()
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (IdPedido == 0) { Registro_DefineRetorno(3, "Selecione um Pedido"); return; }
                    Registro_DefineRetorno(1, "Alterar Mesa");


                    // Tables must be configured with a start above 0 and an end above the start,
                    // otherwise the action stops.
                    if (Configuracoes.TerminalServer.MesaInicial <= 0 || Configuracoes.TerminalServer.MesaFinal <= Configuracoes.TerminalServer.MesaInicial)
                    {
                        Registro_DefineRetorno(3, "Mesas não Configuradas");
                        return;
                    }

                    Processando = true;

                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = int.MaxValue;

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;

                    // The prompt starts at the order's current table, or at MesaInicial when the
                    // panel shows "-".
                    string xValor = Converte.CString(Configuracoes.TerminalServer.MesaInicial);
                    if (txtMesa.Text != "-")
                    {
                        xValor = txtMesa.Text;
                    }

                    // With a range of 1 to 50, an answer of 60 shows an error and asks again,
                    // while 12 is accepted. An answer that converts to 0 leaves the loop at once,
                    // and 0 is then sent as the table.
                    do
                    {
                        xValor = Configuracoes.MostrarMensagem("Alterar Mesa", "Digite a Mesa do Pedido. Intervalo: " + Configuracoes.TerminalServer.MesaInicial.ToString() + " até " + Configuracoes.TerminalServer.MesaFinal.ToString(), Mensagem.TpMensagem.Vazio, new string[] { "Confirmar", "TextBox" }, Converte.CInt(xValor) > 0 ? xValor : "");

                        if (Converte.CInt(xValor) == 0)
                        {
                            break;
                        }
                        else if (!Converte.Between(Converte.ToInt(xValor), Configuracoes.TerminalServer.MesaInicial, Configuracoes.TerminalServer.MesaFinal))
                        {
                            Configuracoes.MostrarMensagem("Alterar Mesa", "Mesa fora do limite permitido.", Mensagem.TpMensagem.Erro);
                        }

                    } while (!Converte.Between(Converte.ToInt(xValor), Configuracoes.TerminalServer.MesaInicial, Configuracoes.TerminalServer.MesaFinal));

                    // A positive return is taken as success.
                    int xNot = xterm.PedidoSalvarMesa(IdPedido, Converte.CInt(xValor), out xRetTexto, out xRetNumero);

                    if (xNot > 0)
                    {
                        Registro_DefineRetorno(2, "Mesa Alterado com Sucesso");
                    }
                    else
                    {
                        Registro_DefineRetorno(3, "Problema para Alterar a Mesa do Pedido");
                    }

                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                    });
                    Registro_PreencherPedido(IdPedido);
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        /// Permite adicionar informações adicionais as observações do pedido.
        /// </summary>
        private void Registro_InformacaoAdicional()
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    if (IdPedido == 0) { Registro_DefineRetorno(3, "Selecione um Pedido"); return; }
                    Registro_DefineRetorno(1, "Informação Adicional");
                    Processando = true;

                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = int.MaxValue;

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;
                    // The free-text answer is sent as typed, with no check on its content.
                    string xInfoAdd = Configuracoes.MostrarMensagem("Informação Adicional", "Digite a Informação Adicional do Pedido", Mensagem.TpMensagem.Vazio, new string[] { "Cancelar", "Confirmar", "TextBox" }, "");

                    bool xRetInfo = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        // A true return means the server stored the note.
                        xRetInfo = xterm.PedidoSalvarInfAdic(Cod_Vendedor, IdPedido, xInfoAdd, out xRetTexto, out xRetNumero);
                    });
                    if (xRetInfo)
                    {
                        Registro_DefineRetorno(2, "Informação Adicional Alterado com Sucesso");
                    }
                    else
                    {
                        Registro_DefineRetorno(3, "Problema para Adicionar Informações do Pedido");
                    }

                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                    });
                    Registro_PreencherPedido(IdPedido);
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }
        #endregion

        #region Funções Threadizadas não retornam nada!
        /// <summary>
        /// Cria uma Thread para Chamar a função Registro_BuscarProdutos()
        /// </summary>
        private void Registro_ThreadFnBuscarProdutos()
        {
            // Most thread wrappers start a new thread only when an order is selected, so these
            // keys do nothing on an empty panel. The targets do their UI work through
            // Dispatcher.Invoke.
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_BuscarProdutos);
                t.Start();
            }
        }
        /// <summary>
        /// Cria uma Thread para Chamar a função Registro_ImprimirPedido()
        /// </summary>
        private void Registro_ThreadFnImprimirPedido()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_ImprimirPedido);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para Chamar a função Registro_AlterarCliente()
        /// </summary>
        private void Registro_ThreadFnAlterarCliente()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_AlterarCliente);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para Chamar a função Registro_GradeProdutos()
        /// </summary>
        private void Registro_ThreadFnGradeProduto()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_GradeProdutos);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para Chamar a função Registro_AlterarVendedor()
        /// </summary>
        private void Registro_ThreadFnAlterarVendedor()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_AlterarVendedor);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_RetornaLocalizarPedido()
        /// </summary>
        private void Registro_ThreadFnLocalizarPedido()
        {
            // Starts without an order check, because the search itself chooses which order to
            // show.
            Thread t = new Thread(Registro_RetornaLocalizarPedido);
            t.Start();
        }

        /// <summary>
        /// Abre o Gerenciador de Relatórios
        /// </summary>
        private void Registro_ThreadFnRelatorios()
        {
            // Despite the name, no thread is made: the reports window opens modally on the calling
            // thread and blocks until it closes.
            GerenciarRelatorio xGerenciador = new GerenciarRelatorio();
            xGerenciador.ShowDialog();
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_FecharComanda()
        /// </summary>
        private void Registro_ThreadFnFecharComanda()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_FecharComanda);
                t.Start();
            }
        }

        /// <summary>
        /// Dispara o Evento AbrirPrePagamento
        /// </summary>
        private void Registro_ThreadFnPrePagamento()
        {
            // Raises the event directly on the calling thread; the host handles pre-payment.
            if (IdPedido > 0)
            {
                AbrirPrePagamento?.Invoke(IdPedido);
            }
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_ReabrirComanda()
        /// </summary>
        private void Registro_ThreadFnReabrirComanda()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_ReabrirComanda);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_PedidoAvulso()
        /// </summary>
        private void Registro_ThreadFnPedidoAvulso()
        {
            Thread t = new Thread(Registro_PedidoAvulso);
            t.Start();
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_CancelarComanda()
        /// </summary>
        public void Registro_ThreadFnCancelarPedido(int xIdPedido)
        {
            // The check uses the id passed in, while the prompt shows the order and comanda
            // numbers from the panel when one is shown.
            if (xIdPedido > 0)
            {
                string xTextoMsg = "Deseja cancelar este pedido?";
                if (Converte.CInt(txtPedido.Text) > 0)
                {
                    xTextoMsg = "Deseja cancelar o pedido: " + txtPedido.Text + " - " + txtComanda.Text + "?";
                }

                // The confirmation runs on the calling thread with "Não" as the default; only
                // "Sim" starts the cancel thread.
                string xresp = Configuracoes.MostrarMensagem("Cancelar o Cupom", xTextoMsg, Mensagem.TpMensagem.Pergunta, new string[] { "Não", "Sim" }, "Não");
                if (xresp == "Sim")
                {
                    Thread t = new Thread(() => Registro_CancelarComanda(xIdPedido));
                    t.Start();
                }
            }
        }
        /// <summary>
        /// Cria uma Thread para chamar a função Registro_AlterarQtdCliente()
        /// </summary>
        private void Registro_ThreadFnQtdCliente()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_AlterarQtdCliente);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_TransferirComanda()
        /// </summary>
        private void Registro_ThreadFnTransferirComanda()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_TransferirComanda);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_AlterarServico()
        /// </summary>
        private void Registro_ThreadFnAlterarServico()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_AlterarServico);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_AlterarCouvert()
        /// </summary>
        private void Registro_ThreadFnAlterarCouvert()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_AlterarCouvert);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_AlterarMesa()
        /// </summary>
        private void Registro_ThreadFnAlterarMesa()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_AlterarMesa);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_InformacaoAdicional()
        /// </summary>
        private void Registro_ThreadFnOutrasInfo()
        {
            if (IdPedido > 0)
            {
                Thread t = new Thread(Registro_InformacaoAdicional);
                t.Start();
            }
        }

        /// <summary>
        /// Cria uma Thread para chamar a função Registro_CarregarUltimoPedido()
        /// </summary>
        private void Registro_ThreadFnLocalizarUltPedido()
        {
            Thread t = new Thread(Registro_CarregarUltimoPedido);
            t.Start();
        }
        #endregion

        #region Funções que Disparam Eventos
        /// <summary>
        /// Dispara o Evento ChamarBuscaCliente
        /// </summary>
        private void Registro_AlterarCliente()
        {
            // The event is raised inside the Dispatcher call, because this runs on a worker thread
            // and IdPedido reads a control.
            this.Dispatcher.Invoke(() =>
            {
                ChamarBuscaCliente?.Invoke(new XElement("root",
                        new XElement("microterminal",
                        new XElement("pedido",
                        new XElement("idPedido", IdPedido)))));
            });
        }

        /// <summary>
        /// Dispara o Evento ChamarBuscaProduto
        /// </summary>
        private void Registro_BuscarProdutos()
        {
            this.Dispatcher.Invoke(() =>
            {
                ChamarBuscaProduto?.Invoke(new XElement("root",
                        new XElement("microterminal",
                        new XElement("pedido",
                        new XElement("idPedido", IdPedido)))));
            });
        }

        /// <summary>
        /// Dispara o Evento de Grade de Produtos
        /// </summary>
        private void Registro_GradeProdutos()
        {
            this.Dispatcher.Invoke(() =>
            {
                ChamarGradeProduto?.Invoke(new XElement("root",
                        new XElement("microterminal",
                        new XElement("pedido",
                        new XElement("idPedido", IdPedido)))));
            });
        }

        /// <summary>
        /// Dispara o Evento ChamarAlterarVendedor
        /// </summary>
        private void Registro_AlterarVendedor()
        {
            this.Dispatcher.Invoke(() =>
            {
                ChamarAlterarVendedor?.Invoke(new XElement("root",
                        new XElement("microterminal",
                        new XElement("pedido",
                        new XElement("idPedido", IdPedido)))));
            });
        }
        #endregion

        #region Eventos do Contpole
        private void btnCalc_Click(object sender, RoutedEventArgs e)
        {
            // The button's text is used as the action name, so button contents must match the case
            // labels in Registro_TratarFuncaoTeclado exactly, line breaks included.
            string xAcao = ((Button)sender).Content.ToString();
            Registro_TratarFuncaoTeclado(xAcao);
        }

        public MicroTerminal()
        {

            // Colors are set up before the functions list is built, because the list's buttons
            // read theme resources.
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);

            Registro_PreencherFuncoes();

            // Registro_Limpar performs the full reset, which also starts the server test thread;
            // no host handler can be attached yet, so the events it raises reach nobody.
            Registro_Limpar();
            Processando = false;

            txtLabelComanda.Text = "Comanda";

            ImgErro.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            ImgCerto.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            loadingTela.Fill = (SolidColorBrush)FindResource("Terciaria_ImageColor");
        }

        /// <summary>
        /// Função para Controlar as Acões do Botão com relação ao Tecldo
        /// </summary>
        /// <param name="xEvTecla">Que foi pressionada</param>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            string xAcao = string.Empty;
            // Keys pressed with Alt arrive as Key.System, so the real key is read from SystemKey.
            switch (xEvTecla.Key == Key.System ? xEvTecla.SystemKey : xEvTecla.Key)
            {
                case Key.D0:
                case Key.NumPad0: xAcao = "0"; break;
                case Key.D1:
                case Key.NumPad1: xAcao = "1"; break;
                case Key.D2:
                case Key.NumPad2: xAcao = "2"; break;
                case Key.D3:
                case Key.NumPad3: xAcao = "3"; break;
                case Key.D4:
                case Key.NumPad4: xAcao = "4"; break;
                case Key.D5:
                case Key.NumPad5: xAcao = "5"; break;
                case Key.D6:
                case Key.NumPad6: xAcao = "6"; break;
                case Key.D7:
                case Key.NumPad7: xAcao = "7"; break;
                case Key.D8:
                case Key.NumPad8: xAcao = "8"; break;
                case Key.D9:
                case Key.NumPad9: xAcao = "9"; break;
                case Key.Back: xAcao = "←"; break;
                case Key.Multiply: xAcao = "*"; break;
                case Key.Decimal:
                case Key.OemComma:
                case Key.OemPeriod: xAcao = "."; break;
                case Key.Divide:
                case Key.Oem2:
                case Key.Oem5: 
                    // Slash keys send whatever glyph BtnMetade shows at the moment, which
                    // Registro_TratarFuncaoTeclado accepts as a fraction separator.
                    xAcao = Converte.CString(BtnMetade.Content); 
                    break;
                // C always maps to the comanda prefix toggle, and letters map to the function
                // labels used by the keypad and list buttons.
                case Key.C: xAcao = "CO"; break;
                case Key.Add: xAcao = "+"; break;
                case Key.Return: xAcao = "Enter"; break;
                case Key.Escape: xAcao = "Limpar"; break;
                case Key.L: xAcao = "Grade\nProdutos"; break;
                case Key.F3: xAcao = "Buscar\nProdutos"; break;
                case Key.F6: xAcao = "Alterar\nCliente"; break;
                case Key.F8: xAcao = "Cancelar\nPedido"; break;
                case Key.F9: xAcao = "Ultimo\nPedido"; break;
                case Key.O: xAcao = "Outras\nInfs."; break;
                case Key.I: xAcao = "Imprimir Pedido"; break;
                case Key.V: xAcao = "Mudar\nVend."; break;
                case Key.K: xAcao = "Localizar\nPedido"; break;
                case Key.F10: xAcao = "Relatórios"; break;
                case Key.F: xAcao = "Fechar\nComanda"; break;
                case Key.R: xAcao = "Reabir\nComanda"; break;
                // N maps only when orders and comandas are not kept separate; otherwise the action
                // is empty and ignored.
                case Key.N: if (!Configuracoes.TerminalServer.SepararComandasPedidos) xAcao = "Pedido\nAvulso"; break;
                case Key.P: xAcao = "Pre\nPagamento"; break;
                case Key.Q: xAcao = "Qtds.\nClientes"; break;
                case Key.S: xAcao = "Taxas\nServiços"; break;
                case Key.A: xAcao = "Taxas\nCouvert"; break;
                case Key.M: xAcao = "Alterar\nMesa"; break;
                case Key.T: xAcao = "Transferir\nComanda"; break;
                case Key.LeftShift:
                case Key.RightShift: xAcao = "Fn"; break;
            }
            
            // A key whose text equals the configured comanda prefix overrides any mapping above
            // and becomes the prefix toggle.
            string teclaComanda = Configuracoes.RetornaStringControle("", xEvTecla, false, false).ToUpper();
            if (Configuracoes.TerminalServer.PrefixoComanda == teclaComanda)
            {
                xAcao = "CO";
            }

            // Keys that matched nothing give an empty action, which Registro_TratarFuncaoTeclado
            // ignores at once.
            Registro_TratarFuncaoTeclado(xAcao);
            // The key is marked handled in every case, so the host does not process it again.
            xEvTecla.Handled = true;
        }
        #endregion

        #region Funções para os Eventos do Terminal Janela
        /// <summary>
        /// Altera o Cliente do Pedido
        /// </summary>
        public void Registro_AlterarClientePedido(int xIdPedido, string xDocumento, string xNome, bool xLocalizou)
        {
            int xRetNumero = 0;
            string xRetTexto = string.Empty;

            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    // Called by the host after a customer search; a search that found nobody only
                    // shows a message.
                    if (!xLocalizou)
                    {
                        Registro_DefineRetorno(3, "Cliente não Localizado");
                    }
                    else
                    {
                        Registro_DefineRetorno(1, "Alterar Cliente");
                        Processando = true;

                        BasicHttpBinding binding = new BasicHttpBinding();
                        binding.SendTimeout = new TimeSpan(1, 0, 0);
                        binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                        binding.MaxReceivedMessageSize = 2147483647;
                        binding.MaxBufferSize = int.MaxValue;

                        EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                        TerminalClient xterm = new TerminalClient(binding, endpoint);

                        xRetTexto = string.Empty;
                        xRetNumero = 0;

                        bool xRetServico = false;
                        this.Dispatcher.Invoke(() =>
                        {
                            // The placeholder name "Cliente não Identificado" is saved as an empty
                            // name, so only the document identifies the customer.
                            xRetServico = xterm.PedidoSalvarCliente(Cod_Vendedor, xIdPedido, xDocumento, xNome == "Cliente não Identificado" ? "" : xNome, out xRetTexto, out xRetNumero);
                        });
                        if (xRetNumero == 0)
                        {
                            Registro_DefineRetorno(2, "Cliente Alterado com Sucesso");
                        }
                        else
                        {
                            Registro_DefineRetorno(3, "Problema para Alterar o Cliente");
                        }

                        Processando = false;
                        this.Dispatcher.Invoke(() =>
                        {
                            if (TxtTexto.Tag.ToString().Length > 0)
                            {
                                Registro_TratarFuncaoTeclado("Limpar");
                            }
                        });
                        // The host is notified before the reload, and the reload loads the id
                        // given by the caller.
                        AtualizarPedido?.Invoke(Converte.CInt(xIdPedido));
                        Registro_PreencherPedido(Converte.CInt(xIdPedido));
                    }
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        /// Adiciona o Produto no Pedido
        /// </summary>
        public void Registro_AdicionarProdutoPedido(int xIdPedido, string xCod, Boolean Finalizar)
        {
            try
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = int.MaxValue;

                EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                TerminalClient xterm = new TerminalClient(binding, endpoint);

                string xRetTexto = null;
                // Reads TxtTexto directly with no Dispatcher call, so this overload must be called
                // on the UI thread. A pending quantity is kept: input "3*" with code "789" sends
                // "3*789".
                if (TxtTexto.Text.Contains("*"))
                {
                    xCod = TxtTexto.Text.Substring(0, TxtTexto.Text.IndexOf("*")) + "*" + xCod;
                }
                
                int xRetNumero;
                decimal TempDecimal;
                // Only failures are reported; success changes neither the panel nor the input.
                int xRetProd = xterm.TrataDadosV2(Cod_Vendedor, xCod, xIdPedido, xAplicarGarcon, xAplicarCouvert, Configuracoes.SalaoTerminal,  out xRetTexto, out xRetNumero, out TempDecimal);
                if (xRetNumero == 1) Registro_DefineRetorno(3, xRetTexto);

            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }
        /// <summary>
        /// Adiciona o Produto no Pedido e atualiza a Tela
        /// </summary>
        public void Registro_AdicionarProdutoPedido(int xIdPedido, string xCod)
        {
            try
            {
                // This overload runs on the UI thread and, unlike the other, updates the panel
                // afterwards.
                this.Dispatcher.Invoke(() =>
                {
                    Registro_DefineRetorno(1, "Inserindo Produto");
                    Processando = true;

                    BasicHttpBinding binding = new BasicHttpBinding();
                    binding.SendTimeout = new TimeSpan(1, 0, 0);
                    binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                    binding.MaxReceivedMessageSize = 2147483647;
                    binding.MaxBufferSize = int.MaxValue;

                    EndpointAddress endpoint = new EndpointAddress(Configuracoes.WsTerminalServer);
                    TerminalClient xterm = new TerminalClient(binding, endpoint);

                    string xRetTexto = string.Empty;
                    int xRetNumero = 0;

                    int xRetProd = 0;
                    this.Dispatcher.Invoke(() =>
                    {
                        // The same quantity prefixing as in the overload above: "3*" and "789"
                        // give "3*789".
                        if (TxtTexto.Text.Contains("*"))
                        {
                            xCod = TxtTexto.Text.Substring(0, TxtTexto.Text.IndexOf("*")) + "*" + xCod;
                        }
                        xRetProd = xterm.TrataDadosV2(Cod_Vendedor, xCod, xIdPedido, xAplicarGarcon, xAplicarCouvert, Configuracoes.SalaoTerminal, out xRetTexto, out xRetNumero, out decimal TempDecimal);
                    });
                    // The server's text is shown whether or not the call succeeded.
                    TxtRetorno.Text = xRetTexto;
                    if (xRetNumero == 0)
                    {
                        // Notifies with the panel's current IdPedido, which may differ from the
                        // xIdPedido passed in.
                        AtualizarPedido?.Invoke(IdPedido);
                        Registro_DefineRetorno(2, "Produto Inserido com Sucesso");
                    }
                    else
                    {
                        Registro_DefineRetorno(3, "Problema para Inserir o Produto");
                    }

                    Processando = false;
                    this.Dispatcher.Invoke(() =>
                    {
                        if (TxtTexto.Tag.ToString().Length > 0)
                        {
                            Registro_TratarFuncaoTeclado("Limpar");
                        }
                    });
                    Registro_PreencherPedido(Converte.CInt(xIdPedido));
                });
            }
            catch
            {
                Processando = false;
                Registro_DefineRetorno(3, "Problema de Conexão com o Servidor");
            }
        }

        /// <summary>
        /// Realiza a limpeza do Microterminal
        /// </summary>
        public void Registro_Limpar()
        {
            // Emptying the visor first leaves Tag empty, so the Limpar step always takes the full
            // reset branch.
            Registro_TratarFuncaoTeclado("LimparVisor");
            Registro_TratarFuncaoTeclado("Limpar");
        }

        /// <summary>
        /// Define o Retorno de acordo com o Status 
        /// O Status = 1 mostra o loading, O Status = 2 mostra o "Certo" com texto e O Status = 3 mostra o Erro com o texto
        /// </summary> 
        /// <param name="xStatus">Status da conexão 1 - mostra o loading 2 - mostra o "Certo" com texto e 3 - mostra o Erro com o texto</param>
        /// <param name="xTexto">Texto que será retornado</param>
        public void Registro_DefineRetorno(int xStatus, string xTexto)
        {
            this.Dispatcher.Invoke(() =>
            {
                // All three indicators are hidden first, so at most one is ever visible; a status
                // other than 1, 2 or 3 shows only the text.
                this.Carregando.Visibility = Visibility.Hidden;
                ImgCerto.Visibility = Visibility.Hidden;
                ImgErro.Visibility = Visibility.Hidden;
                switch (xStatus)
                {
                    // 1 is the loading state, 2 is success and 3 is error.
                    case 1: this.Carregando.Visibility = Visibility.Visible; break;
                    case 2: ImgCerto.Visibility = Visibility.Visible; break;
                    case 3:
                        ImgErro.Visibility = Visibility.Visible;
                        // Errors also play the error sound from the project's resources.
                        System.Media.SoundPlayer Som = new System.Media.SoundPlayer(Properties.Resources.erro);
                        Som.Play();
                        break;
                }
                // Runs through Dispatcher.Invoke, so worker threads can call this method directly.
                TxtRetFuncao.Text = xTexto;
            });
        }

        /// <summary>
        /// Busca um pedido exato sem fazer nenhum tratativa por Nro do Pedido
        /// </summary>
        public void Registro_LocalizarPedido(int xIdPedido)
        {
            // Loads an exact order id without raising AtualizarPedido, though the functions list
            // is still rebuilt.
            Registro_PreencherPedido(xIdPedido, false);
        }

        public void Registro_ThreadFnImportarPedido(int xIdPedido)
        {
            if (xIdPedido > 0)
            {
                // The thread only hands over to Registro_ImportarPedido, which does all its work
                // on the UI thread.
                Thread t = new Thread(() =>
                {
                    Registro_ImportarPedido(xIdPedido);
                });
                t.Start();
            }
        }

        #endregion

        #region Funções Visuais
        private void Registro_FormatarTela(bool xMudarTag)
        {
            // Each pass starts by turning any fraction glyph back into "/", so the count below
            // sees every separator.
            TxtTexto.Text = TxtTexto.Text.Replace("½", "/").Replace("⅓", "/").Replace("¼", "/");

            // The number of separators chooses the glyph: 0 or 1 gives "½", 2 gives "⅓", 3 gives
            // "¼", and 4 or more keep "/".
            int xQtd = TxtTexto.Text.Count(f => f == '/');

            string xSubstitui = "/";
            if (xQtd <= 1)
            {
                xSubstitui = "½";
            }
            else if (xQtd == 2)
            {
                xSubstitui = "⅓";
                // With two separators, "1/2/3" is shown as "1⅓2⅓3".
                TxtTexto.Text = TxtTexto.Text.Replace("/", "⅓");
            }
            else if (xQtd == 3)
            {
                xSubstitui = "¼";
            }

            // With one separator, "10/20" becomes "10½20"; this also covers the replacement
            // already made for two separators.
            TxtTexto.Text = TxtTexto.Text.Replace("/", xSubstitui);

            // On the keypad the half key shows the glyph for the current count, and the slash keys
            // send that glyph as their action.
            if (this.Teclado == TpTeclado.Numeros)
            {
                BtnMetade.Content = xSubstitui;
            }


            if (xMudarTag)
            {
                // Tag always holds the input with "/" separators; this is what DadosTela returns
                // and what Registro_RetornaLocalizarPedido reads.
                TxtTexto.Tag = TxtTexto.Text.Replace("½", "/").Replace("⅓", "/").Replace("¼", "/");
                // Empty input shows a placeholder with an empty Tag; the next action clears the
                // placeholder before applying itself.
                if (string.IsNullOrEmpty(Converte.CString(TxtTexto.Tag).ToString()))
                {
                    TxtTexto.Text = "Passe um Produto ou Comanda";
                    TxtTexto.Tag = string.Empty;
                }
            }
        }
        #endregion

        #region Funções Auxiliares da Interface
        /// <summary>
        /// Mudar a Tela de acordo com a Ação
        /// </summary>
        /// <param name="xFuncao">Funcao que sera executado</param>
        private void Registro_TratarFuncaoTeclado(string xFuncao)
        {
            // Empty actions from unmapped keys are ignored before any other check.
            if (xFuncao.Length == 0)
                return;
            // Every action is ignored while a server call is running, including Limpar and Enter.
            if (Processando)
                return;

            // An empty Tag means the visor shows only the placeholder, which is wiped so typed
            // digits do not join it.
            if (string.IsNullOrEmpty(Converte.CString(TxtTexto.Tag, 0)))
            {
                TxtTexto.Text = "";
            }

            switch (xFuncao)
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    TxtTexto.Text += xFuncao;
                    break;
                case "Fn":
                    Registro_AlterarTeclado();
                    break;
                case "*":
                    // Only one "*" is allowed; it separates a quantity or scale number from the
                    // code.
                    if (TxtTexto.Text.IndexOf("*") == -1)
                    {
                        TxtTexto.Text += "*";
                    }
                    break;
                case ".":
                    // The decimal key appends a comma, and only once per input.
                    if (TxtTexto.Text.IndexOf(",") == -1)
                    {
                        TxtTexto.Text += ",";
                    }
                    break;
                case "←":
                    if (TxtTexto.Text.Trim().Length > 0) { TxtTexto.Text = TxtTexto.Text.Substring(0, TxtTexto.Text.Length - 1); }
                    break;
                case "CO":
                    Registro_Comanda();
                    break;
                case "+":
                    // Returns instead of breaking, so Registro_FormatarTela is skipped;
                    // Registro_LerBalanca sets Tag itself.
                    Registro_LerBalanca();
                    return;
                case "½":
                case "⅓":
                case "¼":
                case "/":
                    // A fraction separator is added only after existing input and never right
                    // after another one, judged by the last character of Tag.
                    if (TxtTexto.Tag.ToString().Length > 0)
                    {
                        if (TxtTexto.Tag.ToString()[TxtTexto.Tag.ToString().Length - 1] != '/')
                        {
                            TxtTexto.Text = TxtTexto.Text + xFuncao;
                        }
                    }
                    break;
                case "Enter":
                    // Returns because Registro_TratarDados clears and formats the visor itself.
                    Registro_TratarDados();
                    return;
                case "LimparVisor":
                    TxtTexto.Text = string.Empty;
                    TxtTexto.Tag = "";
                    break;
                case "Limpar":
                    // Limpar does nothing while the terminal grid is hidden.
                    if (this.GridTerminal.Visibility == Visibility.Visible)
                    {
                        // Limpar works in two steps: with typed input it clears only the input,
                        // and with empty input it resets the whole order panel.
                        if (string.IsNullOrEmpty(Converte.CString(TxtTexto.Tag)))
                        {
                            // The order being cleared becomes the last order, so F9 brings it
                            // back.
                            if (IdPedido > 0) IdUltimoPedido = Converte.CInt(IdPedido);
                            txtPedido.Text = "-";
                            txtPedido.Tag = "";
                            txtComanda.Tag = "";
                            txtComanda.Text = "-";
                            txtUltimoPedido.Text = "";
                            txtUltimoPedido.Text = "-";
                            txtCliente.Text = "-";
                            txtMesa.Text = "-";
                            txtHorario.Text = "-";
                            txtQtdItens.Text = "-";
                            txtVPed.Text = "-";
                            // The seller goes back to the master login, and both charges are
                            // turned back on for the next order.
                            Cod_Vendedor = Configuracoes.Login_Master;
                            TxtRetorno.Text = string.Empty;
                            this.BtnMetade.Content = "½"; //Adiciona a Metade Padrão
                            this.Teclado = TpTeclado.Numeros;
                            xAplicarGarcon = true;
                            xAplicarCouvert = true;

                            // The host is told to clear its views and that no order is selected,
                            // with -1 as the id.
                            LimparTelas?.Invoke();
                            AtualizarPedido?.Invoke(-1);
                            Registro_CorStatusPedido(0, null);

                            // The functions list is rebuilt, so order-dependent buttons turn
                            // disabled now that no order is selected.
                            Registro_PreencherFuncoes();

                            // Each full reset tests the server on a separate thread and shows the
                            // latency.
                            Thread t = new Thread(Registro_TesteServidor);
                            t.Start();
                        }
                        else
                        {
                            // First Limpar press with typed input: only the visor and Tag are
                            // cleared.
                            TxtTexto.Text = string.Empty;
                            TxtTexto.Tag = "";
                        }
                    }
                    break;
                case "Localizar\nPedido":
                    // Function actions switch back to the keypad before starting their work.
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnLocalizarPedido();
                    break;
                case "Relatórios":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnRelatorios();
                    break;
                case "Testar\nLatência":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_TesteServidor();
                    break;
                case "Fechar\nComanda":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnFecharComanda();
                    break;
                case "Pre\nPagamento":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnPrePagamento();
                    break;
                case "Reabir\nComanda":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnReabrirComanda();
                    break;
                case "Alterar\nCliente":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnAlterarCliente();
                    break;
                case "Pedido\nAvulso":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnPedidoAvulso();
                    break;
                case "Taxas\nServiços":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnAlterarServico();
                    break;
                case "Taxas\nCouvert":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnAlterarCouvert();
                    break;
                case "Qtds.\nClientes":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnQtdCliente();
                    break;
                case "Transferir\nComanda":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnTransferirComanda();
                    break;
                case "Mudar\nVend.":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnAlterarVendedor();
                    break;
                case "Grade\nProdutos":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnGradeProduto();
                    break;
                case "Alterar\nMesa":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnAlterarMesa();
                    break;
                case "Outras\nInfs.":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnOutrasInfo();
                    break;
                case "Importar\nPedido":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnImportarPedido(IdPedido);
                    break;
                case "Ultimo\nPedido":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnLocalizarUltPedido();
                    break;
                case "Buscar\nProdutos":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnBuscarProdutos();
                    break;
                case "Imprimir Pedido":
                case "Imprimir\nPedido":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnImprimirPedido();
                    break;
                case "Cancelar\nPedido":
                    this.Teclado = TpTeclado.Numeros;
                    Registro_ThreadFnCancelarPedido(IdPedido);
                    break;
                case "Sair":

                    break;
            }
            // Runs after every action that breaks out of the switch, keeping Text and Tag in step.
            Registro_FormatarTela(true);
        }

        /// <summary>
        /// Preenche os Conteúdos do Teclado de acordo com o tipo dele
        /// </summary>
        private void Registro_PreencherTeclado()
        {
            // The keypad labels double as action names through btnCalc_Click, so each Content must
            // match a case label.
            if (Teclado == TpTeclado.Numeros)
            {
                Btn0.Content = "0";
                Btn0.ToolTip = "";
                Btn0.FontSize = 40;

                Btn1.Content = "1";
                Btn1.ToolTip = "";
                Btn1.FontSize = 40;

                Btn2.Content = "2";
                Btn2.ToolTip = "";
                Btn2.FontSize = 40;

                Btn3.Content = "3";
                Btn3.ToolTip = "";
                Btn3.FontSize = 40;

                Btn4.Content = "4";
                Btn4.ToolTip = "";
                Btn4.FontSize = 40;

                Btn5.Content = "5";
                Btn5.ToolTip = "";
                Btn5.FontSize = 40;


                Btn6.Content = "6";
                Btn6.ToolTip = "";
                Btn6.FontSize = 40;

                Btn7.Content = "7";
                Btn7.ToolTip = "";
                Btn7.FontSize = 40;

                Btn8.Content = "8";
                Btn8.ToolTip = "";
                Btn8.FontSize = 40;

                Btn9.Content = "9";
                Btn9.ToolTip = "";
                Btn9.FontSize = 40;

                BtnBack.Content = "←";
                BtnBack.ToolTip = "Backspace - Apagar";
                BtnBack.FontSize = 40;


                BtnCO.Content = "CO";
                BtnCO.ToolTip = "C - Prefixo de Comanda";
                BtnCO.FontSize = 40;

                // Set to "/" here; the Registro_FormatarTela call at the end replaces it with the
                // glyph for the current separator count.
                BtnMetade.Content = "/";
                BtnMetade.ToolTip = "/ - Meio-a-meio";
                BtnMetade.FontSize = 40;

                // The extra key prints the order when orders and comandas are kept separate, and
                // opens an order with no comanda otherwise.
                if (Configuracoes.TerminalServer.SepararComandasPedidos)
                {
                    BtnItens.Content = "Imprimir\nPedido";
                    BtnItens.ToolTip = "I - Imprimir Pedido";
                    BtnItens.FontSize = 20;
                }
                else
                {
                    BtnItens.Content = "Pedido\nAvulso";
                    BtnItens.ToolTip = "N - Pedido Avulso";
                    BtnItens.FontSize = 20;
                }

                BtnFn.Content = "Fn";
                BtnFn.ToolTip = "Shift - Funções";
                BtnFn.FontSize = 40;

                BtnLimpa.Content = "Limpar";
                BtnLimpa.ToolTip = "ESC - Limpar";
                BtnLimpa.FontSize = 20;


                BtnMult.Content = "*";
                BtnMult.ToolTip = "* - Multiplicar";
                BtnMult.FontSize = 40;

                BtnPonto.Content = ".";
                BtnPonto.ToolTip = ". - Decimal";
                BtnPonto.FontSize = 40;


                // Restores the one-column decimal key and makes Enter visible.
                Grid.SetColumnSpan(BtnPonto, 1);
                BtnEnter.Visibility = Visibility.Visible;
                BtnEnter.Content = "Enter";
                BtnEnter.ToolTip = "Enter";
                BtnEnter.FontSize = 40;

                this.GridFuncoes.Visibility = Visibility.Hidden;

                this.BrdTeclado.Visibility = Visibility.Visible;
                this.BrdRetorno.Visibility = Visibility.Visible;
                this.BrdTexto.Visibility = Visibility.Visible;

                // On the keypad the input sits in row 2; in function mode it moves up to row 1.
                Grid.SetRow(this.BrdTexto, 2);
            }
            else if (Teclado == TpTeclado.Funcoes)
            {
                // The functions list covers rows 2 and 3 and hides the keypad and the return
                // panel.
                GridFuncoes.Visibility = Visibility.Visible;

                this.BrdTeclado.Visibility = Visibility.Hidden;
                this.BrdRetorno.Visibility = Visibility.Hidden;
                this.BrdTexto.Visibility = Visibility.Visible;

                Grid.SetRow(this.BrdTexto, 1);
                Grid.SetRow(this.GridFuncoes, 2);
                Grid.SetRowSpan(this.GridFuncoes, 2);
            }
            Registro_FormatarTela(false);
        }

        /// <summary>
        /// Cria as Linhas da Tabela de Funçoes
        /// </summary>
        private DataTable RetornaFuncoes()
        {
            try
            {
                // Builds the function rows in memory; status "0" gives a clickable button and "1"
                // a faded one.
                DataTable Tb = new DataTable("tb_funcoes");
                Tb.Columns.Add("atalho");
                Tb.Columns.Add("funcao");
                Tb.Columns.Add("observacao");
                Tb.Columns.Add("status");

                DataRow Linha = Tb.NewRow();

                Linha = Tb.NewRow();
                Linha["atalho"] = "Shift";
                Linha["funcao"] = "Voltar ao Teclado";
                Linha["observacao"] = "Voltar ao Teclado Numérico";
                // The Shift row is always enabled, so the user can always get back to the keypad.
                Linha["status"] = "0";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "I";
                Linha["funcao"] = "Imprimir Pedido";
                Linha["observacao"] = "Imprimir via de Fechamento de Pedido";
                // Order-dependent functions are enabled only while an order is selected.
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "M";
                Linha["funcao"] = "Alterar Mesa";
                Linha["observacao"] = "Alterar o número da mesa do Pedido Atual";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";

                // Alterar Mesa is also enabled without an order when MesaInicial is above 0 and
                // MesaFinal is above 9.
                if (Configuracoes.TerminalServer.MesaInicial > 0 && Configuracoes.TerminalServer.MesaFinal > 9)
                    Linha["status"] = "0";
                Tb.Rows.Add(Linha);

                // The Ler Peso row is listed only when a scale model is configured.
                if (clDispositivos.Balanca.ModeloBalanca != Dispositivos.LerPeso.clLerPeso.TpModeloBal.Nenhum)
                {
                    Linha = Tb.NewRow();
                    Linha["atalho"] = "+";
                    Linha["funcao"] = "Ler Peso";
                    Linha["observacao"] = "Faz a Leitura do Peso da Balança";
                    Linha["status"] = (IdPedido > 0) ? "0" : "1";
                    Tb.Rows.Add(Linha);
                }


                Linha = Tb.NewRow();
                Linha["atalho"] = "F";
                Linha["funcao"] = "Fechar Comanda (Bloquear)";
                Linha["observacao"] = "Bloquear a Comanda para inserir novos Itens";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "S";
                Linha["funcao"] = "Taxa de Serviços";
                Linha["observacao"] = "Habilita/Desabilita Taxa de Serviços da Comanda";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "A";
                Linha["funcao"] = "Couvert Artístico";
                Linha["observacao"] = "Habilita/Desabilita Couvert da Comanda";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "T";
                Linha["funcao"] = "Transferir Comanda";
                Linha["observacao"] = "Transferir/Juntar a Comanda Selecionada";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "O";
                Linha["funcao"] = "Informações Adicionais";
                Linha["observacao"] = "Adicionar Informações Adicionais ao Pedido";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "Q";
                Linha["funcao"] = "Clientes na Mesa";
                Linha["observacao"] = "Informar quantos clientes estão na Mesa";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "P";
                Linha["funcao"] = "Pagamento Antecipado";
                Linha["observacao"] = "Realizar um pagamento antecipado para o Pedido Selecionado";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "F3";
                Linha["funcao"] = "Buscar Produto";
                Linha["observacao"] = "Procurar Produtos na Lista";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "F6";
                Linha["funcao"] = "Selecionar Cliente";
                Linha["observacao"] = "Alterar o Cliente do Pedido";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "F8";
                Linha["funcao"] = "Cancelar Pedido";
                Linha["observacao"] = "Cancelar o Pedido Atual";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "F9";
                Linha["funcao"] = "Último Pedido";
                Linha["observacao"] = "Carregar o Último Pedido";
                Linha["status"] = "0";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "F10";
                Linha["funcao"] = "Relatórios";
                Linha["observacao"] = "Emitir Relatórios do Terminal";
                Linha["status"] = "0";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "K";
                Linha["funcao"] = "Localizar Pedido";
                Linha["observacao"] = "Localizar Número do Pedido digitado";
                Linha["status"] = "0";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "L";
                Linha["funcao"] = "Grade de Produtos";
                Linha["observacao"] = "Exibir a Grade de Produtos";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                // The Pedido Avulso row appears only when orders and comandas are not kept
                // separate, matching the N key.
                if (!Configuracoes.TerminalServer.SepararComandasPedidos)
                {
                    Linha = Tb.NewRow();
                    Linha["atalho"] = "N";
                    Linha["funcao"] = "Pedido Avulso";
                    Linha["observacao"] = "Inicia um Novo Pedido sem vínculo de comanda, mesa e serviço.";
                    Linha["status"] = "0";
                    Tb.Rows.Add(Linha);
                }


                Linha = Tb.NewRow();
                Linha["atalho"] = "R";
                Linha["funcao"] = "Reabrir Pedido";
                Linha["observacao"] = "Reabrir o Pedido em Fechamento";
                Linha["status"] = (IdPedido > 0) ? "0" : "1";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "V";
                Linha["funcao"] = "Selecionar Vendedor";
                Linha["observacao"] = "Selecionar o Vendedor dos Próximos Ítens";
                Linha["status"] = "0";
                Tb.Rows.Add(Linha);

                Linha = Tb.NewRow();
                Linha["atalho"] = "ESC";
                Linha["funcao"] = "Testar Comunicação";
                Linha["observacao"] = "Testa comunicação com o Servidor e retorna a Latência";
                Linha["status"] = "0";
                Tb.Rows.Add(Linha);

                // Rows are sorted by the shortcut text as strings, so "F10" comes before "F3".
                Tb.DefaultView.Sort = "atalho";
                return (Tb.DefaultView.ToTable());
            }
            catch
            {
                // Any failure returns null, and Registro_PreencherFuncoes then shows an alert.
                return null;
            }
        }

        /// <summary>
        /// Cria a Linha na Estrutura Padrão
        /// </summary>
        /// <param name="Acao">Txt da Número</param>
        /// <param name="Descricao">Txt da Acao</param>
        /// <param name="Obs">Txt da Obs</param>
        /// <param name="Status">Status da Ação: se 0 o botão fica habilitado, se 1 o botão fica esmaecido e sem ação</param>
        private Button RetornaFuncaoGrid(string Acao, string Descricao, string Obs, int Status)
        {
            Button btn = new Button()
            {
                Focusable = false,
                Tag = GridScrollFuncoes,
                Background = (SolidColorBrush)FindResource("Terciaria_DestaqueBackground"),
                Margin = new Thickness(0, 0, 5, 5),
                Padding = new Thickness(0),
                Template = (ControlTemplate)FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                BorderThickness = new Thickness(0),
                ToolTip = "Clique para Executar esta Função",
                Cursor = Cursors.Hand,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch
            };

            // Only enabled rows get a click handler; disabled ones are half transparent and do
            // nothing.
            if (Status == 0) btn.Click += btnFuncao_Click;
            else btn.Opacity = 0.5;

            // A 70 pixel column holds the shortcut across both rows, and the second column stacks
            // the description over the note.
            Grid grFuncao = new Grid { Margin = new Thickness(-1) };
            {
                RowDefinition row = new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) };
                grFuncao.RowDefinitions.Add(row);
                row = new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) };
                grFuncao.RowDefinitions.Add(row);

                ColumnDefinition column = new ColumnDefinition() { Width = new GridLength(70, GridUnitType.Pixel) };
                grFuncao.ColumnDefinitions.Add(column);

                column = new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) };
                grFuncao.ColumnDefinitions.Add(column);
            }

            //Coluna 1 - Mostrar o ATALHO
            TextBlock Txt = new TextBlock
            {
                Text = Acao,
                FontWeight = FontWeights.Bold,
                FontSize = 22,
                Name = "TxtAcao",
                Foreground = (SolidColorBrush)FindResource("Terciaria_DestaqueForeColor"),
                Margin = new Thickness(5, 10, 0, 10),
                TextWrapping = TextWrapping.NoWrap,
                TextTrimming = TextTrimming.CharacterEllipsis,
                VerticalAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
            };
            // The shortcut TextBlock must stay the grid's first child, because btnFuncao_Click
            // reads Children[0] to learn which key to simulate.
            grFuncao.Children.Add(Txt);

            //Linha 1 -> Mostrar o Nome da Ação
            Txt = new TextBlock
            {
                FontWeight = FontWeights.Bold,
                Text = Descricao,
                FontSize = 18,
                Name = "TxtDescricao",
                Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor"),
                Margin = new Thickness(10, 5, 5, 0),
                VerticalAlignment = VerticalAlignment.Bottom,
                TextWrapping = TextWrapping.NoWrap,
                TextTrimming = TextTrimming.CharacterEllipsis,
            };
            grFuncao.Children.Add(Txt);

            //Linha 2 -> Mostra a Obrservação
            Txt = new TextBlock
            {
                Text = Obs,
                FontSize = 12,
                Name = "TxtObs",
                VerticalAlignment = VerticalAlignment.Top,
                Foreground = (SolidColorBrush)FindResource("Terciaria_ForeColor"),
                Margin = new Thickness(10, 0, 5, 5),
                TextWrapping = TextWrapping.Wrap
            };
            grFuncao.Children.Add(Txt);

            // Layout is set by child index: 0 is the shortcut, 1 the description and 2 the note.
            Grid.SetRow(grFuncao.Children[0], 0); Grid.SetRowSpan(grFuncao.Children[0], 2);
            Grid.SetRow(grFuncao.Children[1], 0);
            Grid.SetRow(grFuncao.Children[2], 1);

            Grid.SetColumn(grFuncao.Children[0], 0);
            Grid.SetColumn(grFuncao.Children[1], 1);
            Grid.SetColumn(grFuncao.Children[2], 1);

            btn.Content = grFuncao;
            return btn;
        }

        /// <summary>
        /// Executa a função do atalho selecionado
        /// </summary>
        private void btnFuncao_Click(object sender, RoutedEventArgs e)
        {
            // The shortcut text shown on the button, such as "F3" or "ESC", becomes a simulated
            // key press.
            string xAcao = ((TextBlock)((Grid)((Button)sender).Content).Children[0]).Text;
            GeraKeyEventArgs(xAcao);
        }

        /// <summary>
        /// Gera a KeyEventArg para passar na essa tela de acordo com a tecla enviada
        /// </summary>
        /// <param name="xAcao">Tecla que deve ser pressionada</param>
        private void GeraKeyEventArgs(string xAcao)
        {
            // Shortcut labels that are not Key enum names are mapped to ones; "ESC" becomes
            // Escape, which the key map treats as Limpar, so with empty input that row resets the
            // panel and tests the server.
            switch (xAcao.ToUpper())
            {
                case "CTRL":
                    xAcao = "LeftCtrl";
                    break;
                case "+":
                    xAcao = "Add";
                    break;
                case "SHIFT":
                    xAcao = "LeftShift";
                    break;
                case "ESC":
                    xAcao = "Escape";
                    break;
            }

            // Other labels are parsed as Key names directly, so "M" becomes Key.M and "F10"
            // becomes Key.F10; a label with no matching name throws here.
            Key xKey = (Key)Enum.Parse(typeof(Key), xAcao);
            PresentationSource source = PresentationSource.FromDependencyObject(this);
            // The synthetic event has a timestamp of 0 and goes straight to ManipulaTeclaForm,
            // sharing the same mapping as a real key.
            KeyEventArgs nE = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, xKey) { RoutedEvent = KeyDownEvent };
            ManipulaTeclaForm(nE);
        }
        #endregion
        #region Exceções 
        /// <summary>
        /// Carries the message, a cancel flag and returned XML; the catch in
        /// Registro_ImportarPedido reads only the message.
        /// </summary>
        private class ImportacaoException : Exception
        {
            public bool CancelarMov { get; set; }
            public XElement XmlRetorno { get; set; }

            public ImportacaoException(string message, bool xCancela, XElement xXmlRetorno) : base(message)
            {
                this.CancelarMov = xCancela;
                this.XmlRetorno = xXmlRetorno;
            }
        }
        #endregion
    }
}
