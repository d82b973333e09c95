/*
 * Records a pre-payment for order IdPedido on the terminal server. The operator picks a payment
 * form from a list loaded from the local database and types an amount. Registro_SalvarPagamento
 * then builds an XML request that also carries the thermal printer's port, columns and Impressor
 * value, encodes it as UTF-8, compresses it with Zip and sends it to evPedidoPagamento.
 * Registro_LimparPagamento fills the list; until it runs nothing can be selected, and saving stops
 * at the alert. Results go to the host through events: OnPreencherPagamento after a save, and
 * OnCancelar on Escape or Cancel.
 */
namespace JalviVan.Fit.Controls.Terminal
{
    using System;
    using System.Data;
    using System.Linq;
    using System.ServiceModel;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Xml.Linq;
    using JalviVan.Fit.Code;
    using JalviVan.Ecommerce.Controls.TerminalServerConnection;
    using TorleRix.Util;

    /// <summary>
    /// Pré-pagamento de um pedido no servidor de terminais (evPedidoPagamento, ação "S"); o
    /// comprovante sai na impressora térmica do PDV.
    /// </summary>
    public partial class AdicionarPrePagamento : UserControl
    {
        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        public delegate void Cancelar();
        public event Cancelar OnCancelar;

        public delegate void PreencherPagamento();
        public event PreencherPagamento OnPreencherPagamento;

        public int IdPedido { get; set; }
        public PrePagamento ParentControl { get; set; }

        public AdicionarPrePagamento()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// Clears the value and lists the payment forms without transaction, starting on the
        /// PDV's default one.
        /// </summary>
        public void Registro_LimparPagamento()
        {
            var xPagamentos = new Classe.code.clPagamento.Pagamento_Dados
            {
                Id_Master = Configuracoes.Id_Master,
                StringConexao = Configuracoes.StringConexao
            };
            DataTable xFormas = xPagamentos.Registro_LocalizarFormasPagamentoFidelidade(new int[] { 0 });
            Configuracoes.FiltrarFormasPagamento(xFormas);
            // Binding the DefaultView makes each list item a DataRowView, which is what
            // Registro_SalvarPagamento casts SelectedItem to before reading pag_idPag and
            // pag_descPag. A null table leaves the list empty.
            LstFormas.ItemsSource = xFormas?.DefaultView;
            // Preselects the row whose pag_idPag equals Configuracoes.Id_Pagamento; when no row
            // matches, FirstOrDefault yields null and nothing is selected.
            LstFormas.SelectedItem = xFormas?.DefaultView.Cast<DataRowView>().FirstOrDefault(x => Converte.CInt(x["pag_idPag"]) == Configuracoes.Id_Pagamento);
            TxtValor.Text = string.Empty;
            Registro_CorrigirFoco(1);
        }

        /// <summary>
        /// 0 focuses the list of forms, 1 the value; any other index leaves the focus alone.
        /// </summary>
        public void Registro_CorrigirFoco(int xFoco)
        {
            if (xFoco == 0)
                LstFormas.Focus();
            else if (xFoco == 1)
                TxtValor.Focus();
        }

        private void Registro_SalvarPagamento()
        {
            DataRowView xForma = LstFormas.SelectedItem as DataRowView;
            decimal xValor = Converte.CDecimal(TxtValor.Text, 2);
            if (xForma == null || xValor <= 0)
            {
                Configuracoes.MostrarMensagem("Pré-Pagamento", "Selecione a forma de pagamento e informe o valor.", Mensagem.TpMensagem.Alerta);
                return;
            }
            // The printer is checked before the request is built because its port, columns and
            // Impressor value go into DadosImpressora.
            if (clDispositivos.ImpressoraTermica == null)
            {
                Configuracoes.MostrarMensagem("Pré-Pagamento", "Nenhuma impressora térmica configurada para o comprovante.", Mensagem.TpMensagem.Alerta);
                return;
            }

            // XElement writes the decimal VPag in invariant form, so 12.50 is sent as "12.50"
            // whatever the culture. DadosImpressora joins three values with "|"; for example, port
            // COM1 and 48 columns give "COM1|48|" followed by the Impressor value.
            XElement xmlEnv = new XElement("xmlIntegracao",
                new XElement("IndAcao", "S"),
                new XElement("IdPedido", IdPedido),
                new XElement("IdPag", Converte.CInt(xForma["pag_idPag"])),
                new XElement("DescPag", Converte.CString(xForma["pag_descPag"])),
                new XElement("Usuario", Configuracoes.Login_Master),
                new XElement("VPag", xValor),
                new XElement("DadosImpressora", clDispositivos.ImpressoraTermica.Impressor.Porta + "|" + clDispositivos.ImpressoraTermica.Impressor.Colunas.ToString()
                    + "|" + clDispositivos.ImpressoraTermica.Impressor.Impressor));

            try
            {
                // One-hour send and receive timeouts plus the largest message and buffer sizes
                // (2147483647 is int.MaxValue) keep a slow or large reply from aborting the call.
                BasicHttpBinding binding = new BasicHttpBinding();
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.MaxReceivedMessageSize = 2147483647;
                binding.MaxBufferSize = int.MaxValue;
                TerminalClient ws = new TerminalClient(binding, new EndpointAddress(Configuracoes.WsTerminalServer));

                // The XML is serialised without indentation before encoding and compression, and
                // the server answers through the two out parameters.
                ws.evPedidoPagamento(Zip.ComprimirArquivo(Encoding.UTF8.GetBytes(xmlEnv.ToString(SaveOptions.DisableFormatting))), out string xRetTexto, out int xRetNumero);
                // Only 1 is treated as an error; any other return number counts as success and
                // raises OnPreencherPagamento.
                if (xRetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Pré-Pagamento", "Houve um Erro ao salvar o Pagamento. Detalhe: " + xRetTexto, Mensagem.TpMensagem.Erro);
                    return;
                }
                OnPreencherPagamento?.Invoke();
            }
            catch (Exception ex)
            {
                // A failed call shows the exception message and raises no event, so the screen
                // stays open with its values for another try.
                Configuracoes.MostrarMensagem("Pré-Pagamento", "Houve um Erro ao salvar o Pagamento. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnCancelar?.Invoke();
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                // Enter saves from any focused control, unlike in the top-up screen, where it
                // first walks through the fields.
                Registro_SalvarPagamento();
                xEvTecla.Handled = true;
            }
        }

        private void TxtValor_GotFocus(object sender, RoutedEventArgs e)
        {
            OnTecladoVirtual?.Invoke(3);
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            OnCancelar?.Invoke();
        }

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            Registro_SalvarPagamento();
        }
    }
}
