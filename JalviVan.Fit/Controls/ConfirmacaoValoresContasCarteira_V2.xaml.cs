/*
 * Pays a chosen set of invoices with one or more payment methods. Registro_Inicial must run first:
 * it sets the invoices and their total, empties the payments and loads the methods. Each amount
 * added, by button or by Enter, may not exceed what is still owed, and Registro_Atualizar then
 * redraws the list, the totals and the suggested amount. Confirming hands the invoices and a copy
 * of the payment list to OnConfirmarVenda, after adding any shortfall to the last payment's
 * VTotal.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorleRix.Util;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Pagamento das faturas selecionadas com uma ou mais formas de pagamento: cada forma recebe
    /// uma parte do valor; faltando valor, o pagamento é parcial.
    /// </summary>
    public partial class ConfirmacaoValoresContasCarteira_V2 : UserControl
    {
        public delegate void Cancelar();
        public delegate void ConfirmarVendas(List<BaixaFatura> xFaturas, List<BaixaPagamento> xPagamentos);
        public delegate void TecladoVirtual(int xTpTeclado);

        public event ConfirmarVendas OnConfirmarVenda;
        public event Cancelar OnCancelar;
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// Replaced, not copied, by Registro_Inicial, so the caller's list is the one handed back
        /// on confirmation.
        /// </summary>
        private List<BaixaFatura> Faturas = new List<BaixaFatura>();
        private readonly List<BaixaPagamento> Pagamentos = new List<BaixaPagamento>();
        private decimal ValorTotal;

        public ConfirmacaoValoresContasCarteira_V2()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// Recomputed on each read from the payments held; with a total of 100 and payments of 30
        /// and 50 it gives 20.
        /// </summary>
        private decimal ValorRestante
        {
            get { return ValorTotal - Pagamentos.Sum(x => x.Valor); }
        }

        /// <summary>
        /// Starts over for the invoices chosen; TpLancamento 1 (expenses) offers only the payment
        /// forms without transaction, as the one-payment screen does.
        /// </summary>
        public void Registro_Inicial(List<BaixaFatura> xFaturas, int xTpLancamento)
        {
            Faturas = xFaturas;
            ValorTotal = Faturas.Sum(x => x.Valor);
            Pagamentos.Clear();

            var xPagamentos = new Classe.code.clPagamento.Pagamento_Dados
            {
                Id_Master = Configuracoes.Id_Master,
                StringConexao = Configuracoes.StringConexao
            };
            DataTable xFormas = xPagamentos.Registro_LocalizarFormasPagamentoFidelidade(xTpLancamento == 1 ? new int[] { 0 } : new int[] { 0, 1 });
            Configuracoes.FiltrarFormasPagamento(xFormas);
            LstFormas.ItemsSource = xFormas?.DefaultView;
            // Preselects the PDV's default method; the selection stays empty when that method is
            // not among the rows loaded.
            LstFormas.SelectedItem = xFormas?.DefaultView.Cast<DataRowView>().FirstOrDefault(x => Converte.CInt(x["pag_idPag"]) == Configuracoes.Id_Pagamento);

            Registro_Atualizar();
        }

        private void Registro_Atualizar()
        {
            LstPagamentos.ItemsSource = null;
            LstPagamentos.ItemsSource = Pagamentos.Select(x => x.DescFPag + " - " + Configuracoes.RetornaValor(x.Valor, 2)).ToList();
            TxtValorTotal.Text = Configuracoes.RetornaValor(ValorTotal, 2);
            // Shown as zero rather than negative, and the amount box is prefilled with what
            // remains so Enter alone pays the rest.
            TxtValorRestante.Text = Configuracoes.RetornaValor(Math.Max(ValorRestante, 0), 2);
            TxtValor.Text = ValorRestante > 0 ? Converte.CStringDecimal(ValorRestante, 2) : string.Empty;
        }

        private void Registro_AdicionarPagamento()
        {
            DataRowView xForma = LstFormas.SelectedItem as DataRowView;
            decimal xValor = Converte.CDecimal(TxtValor.Text, 2);
            // Converte.CDecimal yields the typed amount; zero, negative or no method chosen stops
            // here with a warning.
            if (xForma == null || xValor <= 0)
            {
                Configuracoes.MostrarMensagem("Pagamento de Faturas", "Selecione a forma de pagamento e informe o valor.", Mensagem.TpMensagem.Alerta);
                return;
            }
            // This cap keeps the sum of payments within ValorTotal, so ValorRestante does not go
            // below zero through this method.
            if (xValor > ValorRestante)
            {
                Configuracoes.MostrarMensagem("Pagamento de Faturas", "O valor informado é maior do que o valor restante.", Mensagem.TpMensagem.Alerta);
                return;
            }

            Pagamentos.Add(new BaixaPagamento
            {
                IdFPag = Converte.CInt(xForma["pag_idPag"]),
                TpTransacao = Converte.CInt(xForma["pag_tpTransacao"]),
                DescFPag = Converte.CString(xForma["pag_descPag"]),
                NumDoc = string.Empty,
                Historico = "Recebimento de Lançamentos - " + DateTime.Today.ToShortDateString() + " - PDV: " + Configuracoes.Nro_Caixa.ToString("000"),
                Valor = xValor,
                VTotal = xValor
            });
            // Redraw so the suggested amount drops to the new remainder, or empties once nothing
            // is owed.
            Registro_Atualizar();
        }

        /// <summary>
        /// What the payments leave unpaid is added to the last one's total, which marks the
        /// settlement as partial.
        /// </summary>
        private void Registro_Confirmar()
        {
            if (Pagamentos.Count == 0)
            {
                Configuracoes.MostrarMensagem("Pagamento de Faturas", "Nenhum pagamento foi informado.", Mensagem.TpMensagem.Alerta);
                return;
            }

            // The Valor of each payment stays as entered; only VTotal of the last grows. Total
            // 100, payments 30 and 50: the last keeps Valor 50 and gets VTotal 70. The copy passed
            // on is a new list holding the same payment objects.
            Pagamentos.Last().VTotal += Math.Max(ValorRestante, 0);
            OnConfirmarVenda?.Invoke(Faturas, Pagamentos.ToList());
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
                // Enter adds a payment while anything is owed and confirms once nothing is;
                // confirming with a remainder, a partial payment, is done through the confirm
                // button.
                if (ValorRestante > 0)
                    Registro_AdicionarPagamento();
                else
                    Registro_Confirmar();
                xEvTecla.Handled = true;
            }
        }

        private void TxtValor_GotFocus(object sender, RoutedEventArgs e)
        {
            OnTecladoVirtual?.Invoke(3);
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            Registro_AdicionarPagamento();
        }

        private void BtnRemover_Click(object sender, RoutedEventArgs e)
        {
            if (LstPagamentos.SelectedIndex >= 0)
            {
                // The displayed list is built from Pagamentos in the same order, so the selected
                // index matches the payment to remove.
                Pagamentos.RemoveAt(LstPagamentos.SelectedIndex);
                Registro_Atualizar();
            }
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            OnCancelar?.Invoke();
        }

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Confirmar();
        }
    }
}
