/*
 * Shows a summary of the last sale of the current session (movement type, number, total, amount
 * paid and change) and tells the host through OnFechar's argument how long to keep it on screen.
 * Registro_LocalizarVenda first resets the display, then queries the last payment record. On
 * success it fills the text fields and swaps the empty grid for the data grid. An argument of 0 is
 * used when there is nothing to show, on an exception and on any key; a click on the grid sends
 * 10.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using JalviVan.Fit.Code;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for DadosUltimaVenda.xaml
    /// </summary>
    public partial class DadosUltimaVenda : System.Windows.Controls.UserControl
    {
        public DadosUltimaVenda()
        {
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// Restores the "no sale" view and clears only the amounts; the title, the number label and
        /// the number keep their old text until the next successful search.
        /// </summary>
        private void Registro_LimparVariaveis()
        {
            GrdNenhum.Visibility = Visibility.Visible;
            GrdDados.Visibility = Visibility.Collapsed;

            TxtVTotal.Text = string.Empty;
            TxtVPago.Text = string.Empty;
            TxtVTroco.Text = string.Empty;
        }

        public void Registro_LocalizarVenda()
        {
            try
            {
                // The loading overlay has to be hidden on every exit, which is why each branch
                // below calls OcultarCarregando before returning.
                Configuracoes.MostrarCarregando("Procurando Cupom", "Estamos Procurando o Ultimo Cupons", null, false);

                Registro_LimparVariaveis();

                JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Faturas Fatura = new JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Faturas
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdSessao = Configuracoes.Id_Sessao
                };


                //busca a local da úlltima venda cadastrada.
                var dados = Fatura.Registro_LocalizarFaturaVPag();

                // When RetNumero is 1 or no record comes back, the host is asked to close at once
                // (time 0) and no data is shown.
                if (Fatura.RetNumero == 1 || dados == null)
                {
                    Configuracoes.OcultarCarregando();
                    if (OnFechar != null)
                        this.OnFechar(0);

                    return;
                }

                TxtTituloVenda.Text = "Informações da última operação";
                TxtDescNnf.Text = dados.DescTpMov + " Nº";
                TxtNNF.Text = dados.Nnf.ToString();
                // RetornaValor is given 2 decimal places for each amount.
                TxtVTotal.Text = Configuracoes.RetornaValor(dados.VFinal, 2);
                TxtVPago.Text = Configuracoes.RetornaValor(dados.VPago, 2);
                TxtVTroco.Text = Configuracoes.RetornaValor(dados.VTroco, 2);

                GrdNenhum.Visibility = Visibility.Collapsed;
                GrdDados.Visibility = Visibility.Visible;

                // The configured reminder time is passed on as the display duration for a sale
                // that was found.
                if (OnFechar != null)
                    this.OnFechar(Configuracoes.ExibirLembreteUltVenda);

                Configuracoes.OcultarCarregando();
            }
            catch
            {
                Configuracoes.OcultarCarregando();
                if (OnFechar != null)
                    this.OnFechar(0);
            }
        }

        /// <summary>
        /// A handler invoked without an argument receives 10.
        /// </summary>
        public delegate void Fechar(int xTime = 10);
        public event Fechar OnFechar;

        /// <summary>
        /// The key itself is never inspected, so any key asks the host to close immediately.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (OnFechar != null)
                this.OnFechar(0);
        }

        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            // Builds a synthetic Escape key event so the button follows the keyboard path; the
            // result is OnFechar(0).
            System.Windows.PresentationSource source = System.Windows.PresentationSource.FromDependencyObject(this);

            KeyEventArgs evArgs = new KeyEventArgs(System.Windows.Input.Keyboard.PrimaryDevice, source, 0, Key.Escape);
            evArgs.RoutedEvent = Keyboard.KeyDownEvent;

            ManipulaTeclaForm(evArgs);
        }

        /// <summary>
        /// A click on the grid requests 10 rather than the 0 used by the other close paths.
        /// </summary>
        private void Grid_MouseDown(object sender, EventArgs e)
        {
            if (OnFechar != null)
                this.OnFechar(10);
        }

    }
}
