/*
 * Loads, edits, saves and deletes one payment method through Pagamento_Dados, keyed by IdForma,
 * and pages through the ids held in GridConsulta. Show chooses between the normal mode and the
 * simple mode, then fills the fields. Choosing a transaction type refills the mode list through
 * PreencheDrop.TpModelo. Both save buttons share Registro_Salvar: the normal one reads the record
 * again and reports success, while the simple one raises OnInseriu with the new id and then
 * OnFechou. Data calls report failure through RetNumero 1 and RetTexto, shown as an alert.
 */
using JalviVan.Fit.Code;
using TorleRix.Util;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static JalviVan.Fit.Classe.code.clPagamento;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Editor of a payment method, opened over the FormaPagamento list and, to create a missing
    /// one, over a reception error (cad_Recepcoes). The transaction type (TpTransacao) and the
    /// mode (TpMod) it saves are what the sale's payment reads to route the payment.
    /// </summary>
    public partial class cad_FormaPagamento : UserControl, IKeyDown
    {
        public delegate void Fechar();
        public event Fechar OnFechou;

        /// <summary>
        /// Raised only by the simple save, with the id of the method just created, right before
        /// OnFechou.
        /// </summary>
        public delegate void Inseriu(int xIdRegistro);
        public event Inseriu OnInseriu;

        private string TituloTela = "Forma de Pagamento";

        /// <summary>
        /// The pag_idPag column of the last search, for paging; a new method is added to it.
        /// </summary>
        public DataTable GridConsulta;

        /// <summary>
        /// Payment method shown by Show; 0 opens an empty editor for a new one.
        /// </summary>
        public int IdForma { get; set; }

        public cad_FormaPagamento()
        {
            InitializeComponent();
            // The transaction list is filled once here, before any Show, so Registro_Preencher
            // always has items to select from.
            PreencheDrop.TpTransacao(cmbTpTransacao);
        }

        private Pagamento_Dados NovaForma()
        {
            return new Pagamento_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdPag = IdForma
            };
        }

        /// <summary>
        /// The simple mode (xExibirSalvarSimples) only saves a new method, reports it through
        /// OnInseriu and closes; navigation and delete are hidden.
        /// </summary>
        public void Show(bool xExibirSalvarSimples = false)
        {
            // The simple mode always creates a method, so any id left from an earlier opening is
            // dropped and the fields open empty.
            if (xExibirSalvarSimples)
                IdForma = 0;

            Visibility xNormal = xExibirSalvarSimples ? Visibility.Collapsed : Visibility.Visible;
            BtnNovo.Visibility = xNormal;
            BtnSalvar.Visibility = xNormal;
            BtnDeletar.Visibility = xNormal;
            BtnPrimeiro.Visibility = xNormal;
            BtnVoltar.Visibility = xNormal;
            BtnAvancar.Visibility = xNormal;
            BtnUltimo.Visibility = xNormal;
            // The simple save button is the inverse of the others, so exactly one of the two sets
            // of buttons is visible.
            BtnSalvarSimples.Visibility = xExibirSalvarSimples ? Visibility.Visible : Visibility.Collapsed;

            Registro_Preencher();
            txtDescPag.Focus();
        }

        private void Registro_Preencher()
        {
            txtIdPag.Text = string.Empty;
            txtDescPag.Text = string.Empty;
            // A new method starts as a cash payment with no mode. The mode is cleared after the
            // type is set because a change of type rebuilds cmbTpMod through
            // cmbTpTransacao_SelectionChanged.
            cmbTpTransacao.SelectedValue = (int)Pagamento_Dados.tpTransacao.PagamentoDinheiro;
            cmbTpMod.SelectedIndex = -1;
            if (IdForma == 0)
                return;

            Pagamento_Dados xForma = NovaForma();
            xForma.Registro_LocalizarID();
            if (xForma.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xForma.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            txtIdPag.Text = xForma.IdPag.ToString();
            txtDescPag.Text = xForma.DescPag;
            // The type is set before the mode because the type change rebuilds the mode list, and
            // the stored mode can only be selected among the rebuilt items.
            cmbTpTransacao.SelectedValue = xForma.TpTransacao;
            cmbTpMod.SelectedValue = xForma.TpMod;
        }

        /// <summary>
        /// The modes offered follow the transaction type (PreencheDrop.TpModelo).
        /// </summary>
        private void cmbTpTransacao_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PreencheDrop.TpModelo(cmbTpMod, (Pagamento_Dados.tpTransacao)Converte.CInt(cmbTpTransacao.SelectedValue));
        }

        /// <summary>
        /// Saves the method on screen; false when it was not saved.
        /// </summary>
        private bool Registro_Salvar()
        {
            if (string.IsNullOrWhiteSpace(txtDescPag.Text))
            {
                txtDescPag.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Descrição da Forma de Pagamento.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            // An existing method is read first, so saving keeps what this editor does not show.
            Pagamento_Dados xForma = NovaForma();
            if (IdForma > 0)
                xForma.Registro_LocalizarID();
            xForma.DescPag = txtDescPag.Text;
            xForma.TpTransacao = Converte.CInt(cmbTpTransacao.SelectedValue);
            xForma.TpMod = Converte.CInt(cmbTpMod.SelectedValue);
            xForma.Registro_Salvar();

            if (xForma.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xForma.RetTexto, Mensagem.TpMensagem.Alerta);
                return false;
            }

            // Only a newly created method is appended to GridConsulta, as a row holding just its
            // id, so paging can reach it. The null check covers an editor opened without a search.
            if (IdForma == 0)
                GridConsulta?.Rows.Add(xForma.IdPag);
            // From here IdForma holds the saved id, so a second save updates the same record and
            // the simple save can report it.
            IdForma = xForma.IdPag;
            return true;
        }

        private void Registro_Paginacao(Configuracoes.DirecaoRegistroGrid xDirecao)
        {
            // Configuracoes.ManipulaRegistroGrid picks an id from GridConsulta for the direction,
            // given the current IdForma; only a positive result changes the method shown.
            int xIdReg = Configuracoes.ManipulaRegistroGrid(GridConsulta, xDirecao, string.Empty, IdForma);
            if (xIdReg > 0)
            {
                IdForma = xIdReg;
                Registro_Preencher();
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnFechou?.Invoke();
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Return && Keyboard.FocusedElement is UIElement xFocado)
            {
                // Enter acts like Tab in every field and is marked handled, so no control in this
                // editor receives Enter itself.
                xFocado.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                xEvTecla.Handled = true;
            }
        }

        public void Registro_Display()
        {
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            OnFechou?.Invoke();
        }

        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            // Zeroing the id makes the next save create a method, and Registro_Preencher then
            // resets the fields to their defaults.
            IdForma = 0;
            Registro_Preencher();
            txtDescPag.Focus();
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            // Reading the record again on success refreshes txtIdPag with the id a new method just
            // got.
            if (Registro_Salvar())
            {
                Registro_Preencher();
                Configuracoes.MostrarMensagem(TituloTela, "O Registro foi atualizado com Sucesso", Mensagem.TpMensagem.Sucesso);
            }
        }

        private void BtnSalvarSimples_Click(object sender, RoutedEventArgs e)
        {
            if (!Registro_Salvar())
                return;
            // IdForma was set to the new id by Registro_Salvar, and the listener receives it
            // before the editor closes.
            OnInseriu?.Invoke(IdForma);
            OnFechou?.Invoke();
        }

        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            // An unsaved method (id 0) returns without asking; otherwise deleting goes on only
            // when the answer is "Sim".
            if (IdForma == 0 || Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta) != "Sim")
                return;

            Pagamento_Dados xForma = NovaForma();
            xForma.Registro_Deletar();
            if (xForma.RetNumero == 1)
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xForma.RetTexto, Mensagem.TpMensagem.Alerta);
            else
                OnFechou?.Invoke();
        }

        /// <summary>
        /// The four paging buttons differ only in the direction they pass to Registro_Paginacao;
        /// the simple mode hides them.
        /// </summary>
        private void BtnPrimeiro_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Primeiro);
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Voltar);
        }

        private void BtnAvancar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Avancar);
        }

        private void BtnUltimo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Ultimo);
        }
    }
}
