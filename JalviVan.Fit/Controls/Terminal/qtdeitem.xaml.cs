/*
 * A WPF control where the operator chooses a partial quantity of one item, either to cancel it or
 * to transfer it. Inicializar fills the fields and stores the mode in LblDescricao.Tag. After
 * that, the keys the host passes to ManipulaTeclaForm, typed digits and the step buttons edit
 * TxtQuantidadeParcial. Confirming reads the text boxes back, checks the quantity and raises
 * Confirmar. Escape, the cancel button and Finalizar raise FecharTela, and Finalizar also empties
 * the fields.
 */
using TorleRix.Util;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.Configuracoes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static JalviVan.Fit.Mensagem;

namespace JalviVan.Fit.Controls.Terminal
{
    public partial class QtdeItem : UserControl
    {
        public delegate void OnFecharTela();
        /// <summary>
        /// Receives the mode stored by Inicializar, the item id and the chosen quantity; the
        /// control does not close itself after raising it.
        /// </summary>
        public delegate void OnConfirmar(int xTipoModal, int xIdItem, decimal xQuantidade);
        public event OnFecharTela FecharTela;
        public event OnConfirmar Confirmar;

        public QtdeItem()
        {
            InitializeComponent();
            Cor_PDV.InicializarCores(this, null);
        }

        public void Inicializar(int xTipoModal, int xIdItem, string xDescProduto, decimal xQuantidade)
        {
            try
            {
                // The mode is kept in the label's Tag so Registro_TratarConfirmar can pass it on.
                // A mode other than 0 or 1 leaves the captions unchanged but is still passed.
                LblDescricao.Tag = xTipoModal;
                switch (xTipoModal)
                {
                    case 0:
                        LblQuantidadeParcial.Text = "Quantidade a Cancelar";
                        LblDescricao.Text = "Cancelamento de Item";
                        break;
                    case 1:
                        LblQuantidadeParcial.Text = "Quantidade a Transferir";
                        LblDescricao.Text = "Transferência de Item";
                        break;
                }

                TxtIdItem.Text = xIdItem.ToString();
                TxtDescricaoProduto.Text = xDescProduto;
                // Formatted with Casas_Qtde decimal places, so 2.5 with three places shows as
                // 2.500. Confirmation parses this text back as the upper bound.
                TxtQuantidadeAtual.Text = xQuantidade.ToString("F" + Configuracoes.Casas_Qtde);
                // The Tag holds the entry state that Registro_TratarEntradaUsuario hands to
                // RetornaTagTextoControleDecimal. It starts empty while Text shows the full
                // quantity as the default.
                TxtQuantidadeParcial.Tag = "";
                TxtQuantidadeParcial.Text = xQuantidade.ToString("F" + Configuracoes.Casas_Qtde);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Seleção de Quantidade", "Não é possível inicializar a sua solicitação. Motivo: " + ex.Message + ".", Mensagem.TpMensagem.Erro);
                Log.SalvarLogDia("QtdeItem", "Erro ao inicializar o controle de seleção de qtde item. Motivo: " + ex.Message);
            }
        }

        public void Finalizar()
        {
            try
            {
                // Fields are emptied before FecharTela is raised.
                Registro_Limpar();
                Registro_Fechar();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Seleção de Quantidade", "Não é possível finalizar a sua solicitação. Motivo: " + ex.Message + ".", Mensagem.TpMensagem.Erro);
                Log.SalvarLogDia("QtdeItem", "Erro ao finalizar o control de seleção de qtde item. Motivo: " + ex.Message);
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            try
            {
                // Return and F1 both confirm, and numpad Add and Subtract step by one. Every other
                // key goes to decimal entry. Exceptions here are only logged, not shown.
                if (xEvTecla.Key == Key.Escape)
                {
                    Registro_Fechar();
                }
                else if (xEvTecla.Key == Key.Return)
                {
                    Registro_TratarConfirmar();
                }
                else if (xEvTecla.Key == Key.F1)
                {
                    Registro_TratarConfirmar();
                }
                else if (xEvTecla.Key == Key.Add)
                {
                    Registro_TratarQuantidade(1);
                }
                else if (xEvTecla.Key == Key.Subtract)
                {
                    Registro_TratarQuantidade(-1);
                }
                else
                {
                    Registro_TratarEntradaUsuario(xEvTecla);
                }
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("QtdeItem", "ManipulaTeclaForm. Motivo: " + ex.Message);
            }
        }

        private void Registro_TratarEntradaUsuario(KeyEventArgs xEvTecla)
        {
            // The helper returns the new entry state and the text to display. Both are written
            // back so the next keystroke builds on this one.
            var valorDecimal = Configuracoes.RetornaTagTextoControleDecimal(Converte.ParseString(TxtQuantidadeParcial.Tag), xEvTecla, Configuracoes.Casas_Qtde);
            string tag = valorDecimal.Item1;
            string text = valorDecimal.Item2;
            TxtQuantidadeParcial.Text = text;
            TxtQuantidadeParcial.Tag = tag;
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        /// <summary>
        /// Parses the displayed text, adds the step and raises any result of zero or less to 1, so
        /// 3 minus 5 gives -2 and shows 1. There is no upper limit here; confirmation checks it.
        /// </summary>
        private void Registro_TratarQuantidade(decimal xValor)
        {
            decimal _qtde = Converte.ToDecimal(TxtQuantidadeParcial.Text);
            _qtde = _qtde + xValor;
            if (_qtde <= 0)
                _qtde = 1;
            // Clearing the Tag keeps later typing from continuing an entry made before this step.
            TxtQuantidadeParcial.Tag = "";
            TxtQuantidadeParcial.Text = _qtde.ToString(string.Format("F{0}", Configuracoes.Casas_Qtde));
        }

        /// <summary>
        /// Reads the values back from the text boxes rather than from fields. Any failed check is
        /// shown as an error message and Confirmar is not raised.
        /// </summary>
        private void Registro_TratarConfirmar()
        {
            try
            {
                int idItem = Converte.ToInt(TxtIdItem.Text);
                decimal qtdeAtualizada = Converte.ToDecimal(TxtQuantidadeParcial.Text, Configuracoes.Casas_Qtde);
                decimal qtdeItem = Converte.ToDecimal(TxtQuantidadeAtual.Text, Configuracoes.Casas_Qtde);
                string desc = TxtDescricaoProduto.Text.ToString();

                if (qtdeAtualizada > qtdeItem)
                {
                    throw new Exception("Quantidade parcial maior que a atual.");
                }

                // Items whose description contains the half sign must use the whole quantity, so
                // 0.500 of a current 1.000 is rejected.
                if (desc.Contains("½") && qtdeAtualizada != qtdeItem)
                {
                    throw new Exception("Itens meio a meio só serão cancelados por completo.");
                }

                // If nobody subscribed, confirming does nothing beyond the checks.
                Confirmar?.Invoke(Converte.ToInt(LblDescricao.Tag), idItem, qtdeAtualizada);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Cancelar item", "Não é possível cancelar o item. Motivo: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        private void Registro_Limpar()
        {
            TxtIdItem.Text = string.Empty;
            TxtQuantidadeAtual.Text = string.Empty;
            TxtQuantidadeParcial.Text = string.Empty;
            TxtDescricaoProduto.Text = string.Empty;
        }

        private void Registro_Fechar()
        {
            // With no subscriber the close request is silently dropped.
            FecharTela?.Invoke();
        }

        /// <summary>
        /// The four step buttons share Registro_TratarQuantidade, so they keep the same floor of 1.
        /// </summary>
        private void BtnMenosCinco_Click(object sender, RoutedEventArgs e)
        {
            Registro_TratarQuantidade(-5);
        }

        private void BtnMenosUm_Click(object sender, RoutedEventArgs e)
        {
            Registro_TratarQuantidade(-1);
        }

        private void BtnMaisUm_Click(object sender, RoutedEventArgs e)
        {
            Registro_TratarQuantidade(1);
        }

        private void BtnMaisCinco_Click(object sender, RoutedEventArgs e)
        {
            Registro_TratarQuantidade(5);
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Fechar();
        }

        private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
        {
            Registro_TratarConfirmar();
        }
    }
}
