/*
 * Takes a phone number, carrier and amount and asks a clTef instance to bill a mobile top-up. The
 * result comes back through OnFinalizouTransacao, whose UI work is posted to the Dispatcher, as
 * are status messages. Show creates clTef once and resets the fields, and Registro_Recarregar
 * validates the input and starts the transaction. emTransacao is set when a transaction starts and
 * cleared by the result handler; it gates the confirm button and lets Hide cancel a pending
 * top-up. On success the customer receipt goes to the thermal printer and OnFinalizou fires.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using ValroLin.Fit.Modelos;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static ValroLin.Fit.PayGo.CustomObjects;

namespace JalviVan.Fit.Controls.Tef
{
    /// <summary>
    /// Recarga de celular vendida pelo TEF (função de recarga do provedor).
    /// </summary>
    public partial class RecargaCelular : UserControl
    {
        public delegate void Fechar();
        public event Fechar OnFechar;

        public delegate void Finalizou();
        public event Finalizou OnFinalizou;

        private clTef tef;
        private bool emTransacao;

        public RecargaCelular()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        public void Show()
        {
            // clTef is created on the first Show and then kept, so its two handlers are attached
            // only once however often the screen is shown.
            if (tef == null)
            {
                tef = new clTef();
                tef.OnStatusTEFAlterado += xMensagem => Dispatcher.BeginInvoke(new Action(() => LblStatus.Text = xMensagem));
                tef.OnFinalizouTransacao += Tef_OnFinalizouTransacao;
            }

            TxtTelefone.Text = string.Empty;
            TxtOperadora.Text = string.Empty;
            TxtValor.Text = string.Empty;
            LblStatus.Text = string.Empty;
            TxtTelefone.Focus();
        }

        /// <summary>
        /// Leaving the screen stops a top-up still waiting on the terminal.
        /// </summary>
        public void Hide()
        {
            // Before any top-up, emTransacao is false, so a Hide that comes before the first Show
            // never touches the still-null tef.
            if (emTransacao)
                tef.CancelarTransacaoAtual();
        }

        private void Registro_Recarregar()
        {
            long xTelefone = Converte.ToLong(Converte.ToNumericString(TxtTelefone.Text));
            decimal xValor = Converte.CDecimal(TxtValor.Text, 2);
            // A phone that does not convert to a positive number, or an amount of zero or less,
            // stops here with an alert and starts no transaction.
            if (xTelefone <= 0 || xValor <= 0)
            {
                Configuracoes.MostrarMensagem("Recarga de Celular", "Informe o telefone e o valor da recarga.", Mensagem.TpMensagem.Alerta);
                return;
            }

            // The flag and the disabled button are set before FaturarRecarga, and only
            // Tef_OnFinalizouTransacao restores them, whether the top-up succeeded or failed.
            emTransacao = true;
            BtnConfirmar.IsEnabled = false;
            tef.FaturarRecarga(new DadosRecarga
            {
                NumeroTelefone = xTelefone,
                Operadora = TxtOperadora.Text,
                Valor = xValor
            });
        }

        private void Tef_OnFinalizouTransacao(Movimentacao_Pagamento.Fatura_Tefs xTef, int xRetNumero, string xRetTexto, DadosRetornoTransacao xRetorno, List<PW_Parameter> xParametros)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                emTransacao = false;
                BtnConfirmar.IsEnabled = true;
                // Any non-zero return number counts as failure, and the terminal's text is
                // appended to the alert; nothing is printed and OnFinalizou does not fire.
                if (xRetNumero != 0)
                {
                    Configuracoes.MostrarMensagem("Recarga de Celular", "Não foi possível efetuar a recarga. " + xRetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                // A null result or empty customer receipt still yields a print job holding only
                // the trailing marker. Without a thermal printer nothing is printed, but
                // OnFinalizou still fires.
                string xRecibo = (xRetorno?.ReciboCliente ?? string.Empty) + "<guilhotina>";
                if (clDispositivos.ImpressoraTermica != null)
                    Impressao.ImprimirPorta(clDispositivos.ImpressoraTermica.Impressor.Impressor, xRecibo, clDispositivos.ImpressoraTermica.Impressor.Porta, 1);
                OnFinalizou?.Invoke();
            }));
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnFechar?.Invoke();
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                // Enter confirms only from the amount field; from any other field it moves focus
                // to the next control in tab order, so the form can be filled with Enter alone.
                if (Keyboard.FocusedElement == TxtValor)
                    Registro_Recarregar();
                else
                    (Keyboard.FocusedElement as UIElement)?.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                xEvTecla.Handled = true;
            }
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            if (!emTransacao)
                Registro_Recarregar();
        }
    }
}
