/*
 * Loads, edits, saves and deletes one label template through Etiqueta_Dados, keyed by IdEtiqueta.
 * Show fills the fields, reading the template only when IdEtiqueta is nonzero. Saving builds a
 * fresh Etiqueta_Dados from the fields with the current id, then takes the id it returns and reads
 * the record again. Every data call reports failure through RetNumero 1 and RetTexto, which the
 * editor shows as an alert before stopping. The host learns the editor is done only through
 * OnFechou, raised on exit, on Escape and after a successful delete.
 */
using JalviVan.Fit.Code;
using TorleRix.Util;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static JalviVan.Fit.Classe.code.clEtiqueta;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Editor of a label template (tbEtiquetaDados), opened over the Etiqueta list.
    /// </summary>
    public partial class cad_Etiquetas : UserControl, IKeyDown
    {
        /// <summary>
        /// Raised whenever the editor should close; nothing here hides the control itself, so the
        /// host must react to it.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechou;

        private string TituloTela = "Etiquetas";

        /// <summary>
        /// Template shown by Show; 0 opens an empty editor for a new one.
        /// </summary>
        public int IdEtiqueta { get; set; }

        public cad_Etiquetas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each data call gets a new object carrying the connection, the master and store ids from
        /// Configuracoes and the current IdEtiqueta, so an IdEtiqueta of 0 at save time means a new
        /// template.
        /// </summary>
        private Etiqueta_Dados NovaEtiqueta()
        {
            return new Etiqueta_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdEtiqueta = IdEtiqueta
            };
        }

        public void Show()
        {
            Registro_Preencher();
            txtDescEtiqueta.Focus();
        }

        private void Registro_Limpar()
        {
            txtIdEtiqueta.Text = string.Empty;
            txtDescEtiqueta.Text = string.Empty;
            txtQCol.Text = string.Empty;
            txtCampos.Text = string.Empty;
            txtScript.Text = string.Empty;
        }

        private void Registro_Preencher()
        {
            // Clearing first means that a failed search or an id of 0 leaves empty fields rather
            // than the previous template's values.
            Registro_Limpar();
            if (IdEtiqueta == 0)
                return;

            Etiqueta_Dados xCad = NovaEtiqueta();
            xCad.Registro_LocalizarID();
            if (xCad.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xCad.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            txtIdEtiqueta.Text = xCad.IdEtiqueta.ToString();
            txtDescEtiqueta.Text = xCad.DescEtiqueta;
            txtQCol.Text = xCad.QCol.ToString();
            txtCampos.Text = xCad.Campos;
            txtScript.Text = xCad.Script;
        }

        private void Registro_Salvar()
        {
            if (string.IsNullOrWhiteSpace(txtDescEtiqueta.Text))
            {
                txtDescEtiqueta.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Descrição da Etiqueta.", Mensagem.TpMensagem.Alerta);
                return;
            }

            Etiqueta_Dados xCad = NovaEtiqueta();
            xCad.DescEtiqueta = txtDescEtiqueta.Text;
            xCad.QCol = Converte.CInt(txtQCol.Text);
            xCad.Campos = txtCampos.Text;
            xCad.Script = txtScript.Text;
            xCad.Registro_Salvar();

            if (xCad.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xCad.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            // Registro_Salvar hands back the key the database gave a new template.
            IdEtiqueta = xCad.IdEtiqueta;
            // Reading the record again shows the stored values, including the id a new template
            // just got, in txtIdEtiqueta.
            Registro_Preencher();
            Configuracoes.MostrarMensagem(TituloTela, "O Registro foi atualizado com Sucesso", Mensagem.TpMensagem.Sucesso);
        }

        private void Registro_Deletar()
        {
            // With IdEtiqueta 0 nothing is stored yet, so it returns without asking; otherwise
            // only the answer "Sim" goes on to delete.
            if (IdEtiqueta == 0 || Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta) != "Sim")
                return;

            Etiqueta_Dados xCad = NovaEtiqueta();
            xCad.Registro_Deletar();

            // After a successful delete the record is gone, so the editor asks to be closed
            // instead of showing it again.
            if (xCad.RetNumero == 1)
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xCad.RetTexto, Mensagem.TpMensagem.Alerta);
            else
                OnFechou?.Invoke();
        }

        /// <summary>
        /// Escape closes the editor; Enter moves to the next field, except inside the script.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnFechou?.Invoke();
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Return && !txtScript.IsKeyboardFocused && Keyboard.FocusedElement is UIElement xFocado)
            {
                // Enter inside txtScript is not handled here and reaches the script box; anywhere
                // else it moves focus to the next control and is marked handled.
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
            // Zeroing the id makes the next save create a template instead of overwriting the one
            // that was shown.
            IdEtiqueta = 0;
            Registro_Limpar();
            txtDescEtiqueta.Focus();
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Deletar();
        }
    }
}
