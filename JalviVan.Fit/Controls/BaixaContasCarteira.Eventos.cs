/*
 * Event handlers for the BaixaContasCarteira control, each reacting to one UI action. Most of them
 * hand the work to other methods of the same partial class, such as printing pending items,
 * filtering, switching between payments and history, or cancelling the current TEF transaction.
 * The select-all handler toggles every invoice button's check image and then recomputes the
 * selection. The radio handler does nothing while the xCarregandoTela flag is set.
 */
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;
using JalviVan.Fit.Style;
using System;
using System.Dynamic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using TorleRix.Util;
using TorleRix;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Code.clTef;

namespace JalviVan.Fit.Controls
{
    public partial class BaixaContasCarteira : UserControl
    {
        /// <summary>
        /// Signature for a callback that takes no arguments, used to ask the host to close the
        /// control.
        /// </summary>
        public delegate void Fechar();

        /// <summary>
        /// Signature for asking the host to show a virtual keyboard, where the int selects the
        /// keyboard type.
        /// </summary>
        public delegate void TecladoVirtual(int xTpTeclado);

        #region Private Fields

        private enum TpTransacao
        {
            Venda, Estorno
        }

        /// <summary>
        /// The members have explicit values, so these numbers must stay as they are wherever they
        /// are stored or compared.
        /// </summary>
        private enum TpTransacaoTEF
        {
            TEF = 1,
            Fidelidade = 2,
            MercadoPago = 3,
            POS = 4,
            S2Pay = 5,
            ZenlenexVale = 6
        }


        #endregion



        #region Private Enums

        /// <summary>
        /// Permission codes, kept as fixed numeric identifiers.
        /// </summary>
        private enum CodPermissoes
        {
            EstornoDeValoresMovimentados = 540126,
            DeletarpagamentoFinanceiroV4 = 600508,
        }

        #endregion

        #region Eventos de Algumas Telas

        private void RdCheck_Checked(object sender, RoutedEventArgs e)
        {
            // Skipped during screen loading so that restoring radio states does not toggle the
            // date row or move the focus.
            if (xCarregandoTela)
                return;

            LinData.Visibility = RdOutros.IsChecked == true ? Visibility.Visible : Visibility.Collapsed;
            if (LinData.Visibility == Visibility.Visible)
            {
                // The layout is updated first so the date row that has just become visible can
                // take focus.
                this.UpdateLayout();
                // A caller passing a null sender gets the visibility update without the focus
                // change.
                if (sender != null)
                {
                    txtDataInicial.Focus();
                }
            }
        }

        private void txtBuscaCartao_GotFocus(object sender, RoutedEventArgs e)
        {
            // Keyboard type 2 is requested for the card search box.
            OnTecladoVirtual?.Invoke(2);
        }

        #region Eventos do fechamento de caixa


        private void BtnImprimir_Click(object sender, RoutedEventArgs e) => this.Registro_ImprimirPendencias();

        private void TxtFiltro_KeyDown(object sender, KeyEventArgs e) => this.ManipulaTeclaForm(e);

        private void BtnTodos_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int qtd = 0;
                int qtdselec = 0;

                if (GridScrollFaturas.Children.Count == 0)
                {
                    return;
                }
                // When the element named BrdSemCom is shown in place of invoices, there is nothing
                // to toggle.
                if (((Button)(GridScrollFaturas.Children[0])).Name == "BrdSemCom")
                {
                    return;
                }
                foreach (Button Fat in GridScrollFaturas.Children)
                {
                    // Each invoice button's second grid child is an Image whose Tag is 1 when the
                    // invoice is selected.
                    if (Converte.ToInt(((Image)((Grid)Fat.Content).Children[1]).Tag) == 1)
                    {
                        qtdselec = qtdselec + 1;
                    }
                    qtd = qtd + 1;
                }

                var MarcarCheck = true;


                // Acts as a toggle: with 3 of 3 selected, all are cleared; with 2 of 3, all become
                // selected.
                if (qtd == qtdselec)
                {
                    MarcarCheck = false;
                }

                foreach (Button Fat in GridScrollFaturas.Children)
                {
                    if (MarcarCheck)
                    {
                        ((Image)((Grid)Fat.Content).Children[1]).Tag = 1;

                        ((Image)((Grid)Fat.Content).Children[1]).Source = new BitmapImage(new Uri("pack://application:,,,/Images/CheckCheio.png"));
                    }
                    else
                    {
                        ((Image)((Grid)Fat.Content).Children[1]).Tag = 0;

                        ((Image)((Grid)Fat.Content).Children[1]).Source = new BitmapImage(new Uri("pack://application:,,,/Images/CheckVazio.png"));
                    }


                }

                Registro_RetornaFaturaSelecionadas();
            }
            catch
            {
                // The selection is also recomputed on failure, so it matches whatever tags were
                // changed before the exception.
                Registro_RetornaFaturaSelecionadas();
            }
        }

        private void BtnHistorico_Click(object sender, RoutedEventArgs e) => this.TrocarVisualizacaoPagOuHistorico();

        private void BtnFiltros_Click(object sender, RoutedEventArgs e) => Registro_SelecionarFiltro();

        #endregion
        #endregion

        #region Eventos
        private void BtCancelarTransacaoAtual_Click(object sender, RoutedEventArgs e)
        {
            this.tef.CancelarTransacaoAtual();
        }
        #endregion
    }
}
