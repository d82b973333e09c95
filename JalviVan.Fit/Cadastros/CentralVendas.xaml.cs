/*
 * User control that sums the sales and cancellations for a date range and an optional till number.
 * Show fills both dates with today only while they are empty and then searches, so a later Show
 * repeats the last period. Enter and the search button run Registro_Pesquisar, which validates the
 * dates, queries through Movimentacao_Historico_Vendas and binds the result. Escape and the back
 * button raise OnFechou for the host.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using JalviVan.Fit.Classe.linq;
using JalviVan.Fit.Code;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clMovimentacao;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Sales summary of the admin hub: for the period (and till, when given) each store's sales
    /// and cancellations, with items and amounts.
    /// </summary>
    public partial class CentralVendas : UserControl, IKeyDown, IBotaoVoltar
    {
        public delegate void Fechar();
        public event Fechar OnFechou;

        private string TituloTela = "Central de Vendas";

        public CentralVendas()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// Opens on today's sales the first time; later it repeats the last search.
        /// </summary>
        public void Show()
        {
            if (string.IsNullOrWhiteSpace(txtDtInicial.Text))
            {
                txtDtInicial.Text = DateTime.Now.ToString("dd/MM/yyyy");
                txtDtFinal.Text = DateTime.Now.ToString("dd/MM/yyyy");
            }
            Registro_Pesquisar();
            txtDtInicial.Focus();
        }

        public void Registro_BotaoVoltar()
        {
            OnFechou?.Invoke();
        }

        /// <summary>
        /// The customer display shows nothing of this screen.
        /// </summary>
        public void Registro_Display()
        {
        }

        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                Registro_Pesquisar();
            else if (e.Key == Key.Escape)
                Registro_BotaoVoltar();
        }

        private void Registro_Pesquisar()
        {
            if (!Configuracoes.ValidarDataInicialFinal(txtDtInicial, txtDtFinal, true, TituloTela))
                return;

            // The connection, master and store come from Configuracoes, and the till number is
            // whatever Converte.ToInt makes of txtCaixa.
            Movimentacao_Historico_Vendas xMov = new Movimentacao_Historico_Vendas
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                DInicial = Converte.ToDate(txtDtInicial.Text),
                DFinal = Converte.ToDate(txtDtFinal.Text),
                NumCaixa = Converte.ToInt(txtCaixa.Text)
            };

            Configuracoes.MostrarCarregando(TituloTela, "Aguarde enquanto as vendas do período são somadas");
            List<fn_retCentralVendaPrincipalResult> xVendas = xMov.Registro_CentralVendas();
            Configuracoes.OcultarCarregando();

            // A failed query shows an alert, but the returned list is still bound below.
            if (xMov.RetNumero == 1)
                Configuracoes.MostrarMensagem(TituloTela, "Não foi possível consultar as vendas. Detalhe: " + xMov.RetTexto, Mensagem.TpMensagem.Alerta);

            GrdVendas.ItemsSource = xVendas;
            // The grid and the "no records" label swap visibility, so exactly one of them shows.
            GrdVendas.Visibility = xVendas.Count > 0 ? Visibility.Visible : Visibility.Hidden;
            LblNenhumRegistro.Visibility = xVendas.Count > 0 ? Visibility.Hidden : Visibility.Visible;
        }

        private void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Pesquisar();
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            Registro_BotaoVoltar();
        }
    }
}
