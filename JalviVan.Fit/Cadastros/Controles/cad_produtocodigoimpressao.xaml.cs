/*
 * Prints labels for one product code. Show fills the code box, the printer path label and the
 * label-model combo. The print button then checks the printer, model and quantity, and loads the
 * chosen model into the shared xEtiqueta. It queries the product rows matching the code, builds a
 * printer script from the model's template and field list, and sends the script to the configured
 * label printer. Escape or the exit button raises OnFechou so the host can remove the control.
 */
using TorleRix;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using JalviVan.Opcoes;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_ProdutoCodigoImpressao.xaml
    /// </summary>
    public partial class cad_ProdutoCodigoImpressao : UserControl, IKeyDown
    {
        public delegate void Fechar();
        /// <summary>
        /// Raised on Escape or by the exit button. It is checked for null before each raise, so
        /// nothing happens when no host has subscribed.
        /// </summary>
        public event Fechar OnFechou = null;

        /// <summary>
        /// Created and bound to the connection and ids in the constructor, then reused by every
        /// print. Its IdEtiqueta is overwritten at the start of each attempt.
        /// </summary>
        private JalviVan.Fit.Classe.code.clEtiqueta.Etiqueta_Dados xEtiqueta;

        public void Show(string xCodigo)
        {
            txtCodigo.Text = xCodigo;

            Configuracoes.Registro_PreencherCaminhoImpressora(LblCaminhoImpressora);
            PreencheDrop.Etiqueta(cmbEtiqueta);
        }

        private void Registro_Imprimir()
        {
            // If no label printer is configured, the user is asked to pick one. Printing stops
            // only when that selection returns false.
            if (String.IsNullOrEmpty(Configuracoes.ImpressoraEtiqueta)
                && !Configuracoes.Registro_SelecionarCaminhoImpressao(LblCaminhoImpressora))
                return;

            if (String.IsNullOrWhiteSpace(cmbEtiqueta.Text))
            {
                cmbEtiqueta.Focus();
                Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Selecione a etiqueta para realizar a impressão", Mensagem.TpMensagem.Alerta);
                return;
            }

            if (String.IsNullOrWhiteSpace(txtQtdEtiquetas.Text))
            {
                txtQtdEtiquetas.Focus();
                Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Selecione a quantidade de etiquetas para realizar a impressão", Mensagem.TpMensagem.Alerta);
                return;
            }

            try
            {
                // The model id comes from SelectedValue. Text was only checked for being
                // non-blank.
                xEtiqueta.IdEtiqueta = Converte.CInt(cmbEtiqueta.SelectedValue);
                xEtiqueta.Registro_LocalizarID();
                // RetNumero equal to 1 marks a failed call and RetTexto holds its reason. The same
                // check follows each later call on xEtiqueta and on Impressao.Argox.
                if (xEtiqueta.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Não foi possível recuperar as informações do modelo de etiqueta. Motivo: "
                        + xEtiqueta.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                String xEtiqueta_Script = String.Empty;
                String xEtiqueta_Campos = String.Empty;
                
                // The typed code is matched through tbProdutoCodigos with LIKE under a case- and
                // accent-insensitive collation. Single quotes are doubled so the code stays inside
                // the SQL string literal, so O'X is sent as O''X. The quantity typed by the user,
                // converted by Converte.CInt, is passed as the last argument.
                DataTable xDados = xEtiqueta.Registro_ConsultaEtiquetas(
                    "AND pro_idProduto IN(SELECT pro_idProduto FROM tbProdutoCodigos WHERE pro_codProduto LIKE '"+txtCodigo.Text.Replace("'", "''")+"' COLLATE Latin1_General_CI_AI)",
                    "Descricao", 500, Converte.CInt(txtQtdEtiquetas.Text));
                // A query that succeeds but returns no rows is handled as a failure too, in which
                // case RetTexto may add no detail.
                if (xEtiqueta.RetNumero == 1 || xDados == null || xDados.Rows.Count == 0)
                {
                    Configuracoes.MostrarMensagem("Impressão de Etiquetas", "Não foi possível recuperar as informações referentes ao produto. Motivo: "
                        + xEtiqueta.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                // The model's field list is split on semicolons with empty entries dropped, so
                // "Nome;;Preco;" yields Nome and Preco. The returned script is what gets printed.
                xEtiqueta_Script = Impressao.Argox.Registro_RetornarScript(
                    xDados, xEtiqueta.Script, xEtiqueta.QCol, 
                    xEtiqueta.Campos.Split(new String[] { ";" }, StringSplitOptions.RemoveEmptyEntries), 
                    ref xEtiqueta_Campos);

                // The script is sent once to the configured printer path. The outcome is then read
                // from Impressao.Argox rather than from a return value of this call.
                Impressao.ImprimirPorta("GENERICO",
                    xEtiqueta_Script, Configuracoes.ImpressoraEtiqueta, 1);
                if (Impressao.Argox.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Impressão de Etiquetas", 
                        "Não foi possível realizar a impressão da etiqueta. Motivo: " + Impressao.Argox.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, script building or printing becomes an alert
                // instead of reaching the button handler.
                Configuracoes.MostrarMensagem("Impressão de Etiquetas",
                    "Houve um erro ao realizar a impressão da etiqueta. Motivo: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }


        public cad_ProdutoCodigoImpressao()
        {
            InitializeComponent();
            xEtiqueta = new Classe.code.clEtiqueta.Etiqueta_Dados();
            xEtiqueta.StringConexao = Configuracoes.StringConexao;
            xEtiqueta.Id_Master = Configuracoes.Id_Master;
            xEtiqueta.Id_LojaMaster = Configuracoes.Id_Loja;
        }

        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            // Only Escape is acted on, and only when a handler is subscribed. Other keys are left
            // unhandled.
            if (e.Key == Key.Escape && OnFechou != null)
                OnFechou();
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.LCD_AS228)
            {

            }
        }        

        private void BtnImprimir_Click(object sender, RoutedEventArgs e)
        {
            Registro_Imprimir();
        }

        private void LblCaminhoImpressora_MouseUp(object sender, EventArgs e)
        {
            // Lets the user change the printer at any time; the returned flag is ignored here.
            Configuracoes.Registro_SelecionarCaminhoImpressao(LblCaminhoImpressora);
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            if (OnFechou != null)
                OnFechou();
        }
    }
}
