/*
 * Edits one alternate code of a product: its code text, an optional sale factor and an optional
 * price that is either fixed or a percentage. The host sets IdProduto and IdCodigo and calls Show,
 * which loads the record into the form through the shared xCodigo. Saving validates the form,
 * copies its values into xCodigo, persists them, reloads the form and shows a success banner that
 * xTimerMensagem reverts after five seconds. Deleting removes the record and closes the control,
 * as do Escape and the exit button, through OnFechou.
 */
using TorleRix;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using JalviVan.Opcoes;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_produtocodigos.xaml
    /// </summary>
    public partial class cad_ProdutoCodigos : UserControl, IKeyDown
    {
        public delegate void Fechar();
        public event Fechar OnFechou = null;

        /// <summary>
        /// The single data object used for load, save and delete. It gets its connection and ids in
        /// the constructor and is refilled from the form before each write.
        /// </summary>
        private JalviVan.Fit.Classe.code.clProduto.Produto_Codigo xCodigo;
        private String TituloTela = "Códigos";
        /// <summary>
        /// Zero means a new record. Registro_Preencher then only clears the form, and a successful
        /// save replaces it with the id returned by xCodigo.
        /// </summary>
        private int idcodigo = 0;
        public int IdCodigo
        {
            get { return this.idcodigo; }
            set { this.idcodigo = value; }
        }
        private int idproduto = 0;
        public int IdProduto
        {
            get { return this.idproduto; }
            set { this.idproduto = value; }
        }
        /// <summary>
        /// The numeric values double as cmbTpValor indices: Fixo is 0 and Percentual is 1.
        /// </summary>
        private enum TpValorCodigo
        {
            Fixo,
            Percentual
        }
        private DispatcherTimer xTimerMensagem;

        /// <summary>
        /// The banner reset and timer stop happen only when xAfetaTimer is true. Registro_Preencher
        /// passes false, so a reload does not stop the banner timer.
        /// </summary>
        private void Registro_Limpar(Boolean xAfetaTimer)
        {
            txtIdCodigo.Text = "0";
            txtCodigo.Text = String.Empty;
            txtFator.Text = String.Empty;
            cmbTpValor.SelectedIndex = (int)TpValorCodigo.Fixo;
            txtValor.Text = String.Empty;

            if (xAfetaTimer)
            {
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";
                xTimerMensagem.Stop();
            }

            txtCodigo.Focus();
        }

        private void Registro_Deletar()
        {
            // The form values, including the id in txtIdCodigo, are copied into xCodigo first so
            // the delete targets the record being shown. The control closes only on success.
            Registro_PreenchePropriedades();
            xCodigo.Registro_Deletar();
            if (xCodigo.RetNumero == 1)
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xCodigo.RetTexto, Mensagem.TpMensagem.Alerta);
            else FecharTela();
        }

        private void Registro_Salvar()
        {
            // Stops any running banner timer before validating, so a failed attempt does not have
            // the success banner revert during it.
            xTimerMensagem.Stop();

            if (!Registro_VerificarCamposObrigatorios()) return;
            Registro_PreenchePropriedades();
            xCodigo.Registro_Salvar();

            if (xCodigo.RetNumero == 1)
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xCodigo.RetTexto, Mensagem.TpMensagem.Alerta);
            else
            {
                // Keeping the returned id makes the next save target the same record instead of
                // creating another. The reload then shows the values as stored.
                IdCodigo = xCodigo.IdCodigo;
                Registro_Preencher();
                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                // After five seconds the banner goes back to the editing state and the timer stops
                // itself.
                xTimerMensagem.Tick += (s, e) =>
                {
                    ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();
            }
        }

        private void Registro_Preencher()
        {
            Registro_Limpar(false);
            // With no id the form stays cleared for a new record.
            if (IdCodigo == 0) return;

            xCodigo.IdCodigo = IdCodigo;
            xCodigo.Registro_LocalizarID();
            if (xCodigo.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xCodigo.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                txtIdCodigo.Text = Converte.CString(xCodigo.IdCodigo);
                txtCodigo.Text = xCodigo.CodProduto;

                // The factor is shown with the box's own number of decimals. With CasasDecimais 2,
                // a factor of 1.5 uses format F2 and shows 1.50.
                if (xCodigo.FatorVenda.HasValue)
                    txtFator.Text = xCodigo.FatorVenda.Value.ToString("F"+txtFator.CasasDecimais);

                // A stored percentage takes precedence. The fixed price is shown only when no
                // percentage exists, and with neither value the type stays Fixo with an empty
                // value.
                if (xCodigo.PercTabela.HasValue)
                {
                    cmbTpValor.SelectedIndex = (int)TpValorCodigo.Percentual;
                    txtValor.Text = xCodigo.PercTabela.Value.ToString("F" + txtValor.CasasDecimais);
                }
                else if (xCodigo.PrecoFixo.HasValue)
                {
                    cmbTpValor.SelectedIndex = (int)TpValorCodigo.Fixo;
                    txtValor.Text = xCodigo.PrecoFixo.Value.ToString("F" + txtValor.CasasDecimais);
                }
            }
        }

        private Boolean Registro_VerificarCamposObrigatorios()
        {
            if (string.IsNullOrWhiteSpace(txtCodigo.Text))
            {
                txtCodigo.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o código do Produto.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            decimal xValorTemp;
            // Only a non-blank value is parsed, with the current culture. An empty value is
            // accepted and later saved as null.
            if(!String.IsNullOrWhiteSpace(txtValor.Text) && !Decimal.TryParse(txtValor.Text, out xValorTemp))
            {
                txtValor.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe um valor válido.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            decimal xValorNormal = Converte.CDecimal(txtValor.Text, txtValor.CasasDecimais);
            // A fixed price must be zero or more.
            if (cmbTpValor.SelectedIndex == (int)TpValorCodigo.Fixo && xValorNormal < decimal.Zero)
            {
                txtValor.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O valor fixo não pode ser negativo.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            // Percentages are allowed down to -100, so -100 passes and -100.5 is rejected.
            if (cmbTpValor.SelectedIndex == (int)TpValorCodigo.Percentual && xValorNormal < -100)
            {
                txtValor.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O percentual de desconto não pode ser maior que 100.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null for blank text, for zero and for the value that means no variation. For the
        /// factor that value is 1, so 1 and 0 become null while 1.5 stays 1.5. For txtValor the
        /// default of zero makes only blank or zero null.
        /// </summary>
        private decimal? Registro_RetornarValorOuNulo (MaskTextBox xTxt, decimal xValorSemVariacao = decimal.Zero)
        {
            if (String.IsNullOrWhiteSpace(xTxt.Text)) return null;

            decimal xValorNormal = Converte.CDecimal(xTxt.Text, xTxt.CasasDecimais);
            if (xValorNormal == decimal.Zero || xValorNormal == xValorSemVariacao)
                return null;

            return xValorNormal;
        }

        private void Registro_PreenchePropriedades()
        {
            xCodigo.IdCodigo = Converte.CInt(txtIdCodigo.Text);
            xCodigo.IdProduto = this.IdProduto;
            xCodigo.CodProduto = txtCodigo.Text;

            // Passing 1 makes a factor of 1 be stored as null.
            xCodigo.FatorVenda = Registro_RetornarValorOuNulo(txtFator, 1);

            decimal? xValor = Registro_RetornarValorOuNulo(txtValor);
            // Exactly one of the two price fields can carry a value. The other is always set to
            // null so a type switch does not leave a stale value behind.
            if (cmbTpValor.SelectedIndex == (int)TpValorCodigo.Fixo)
            {
                xCodigo.PrecoFixo = xValor;
                xCodigo.PercTabela = null;
            }
            else
            {
                xCodigo.PrecoFixo = null;
                xCodigo.PercTabela = xValor;
            }
        }

        public void Show()
        {
            this.Focus();
            Registro_Preencher();
            // Focus on txtCodigo is set again after a 100 ms pause on a background thread. The
            // call is posted through the Dispatcher because WPF elements may only be touched from
            // their owning thread.
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(
                    new Action(() => {
                        this.txtCodigo.Focus();
                    }));
            }).Start();
        }
        private void FecharTela()
        {
            if (OnFechou != null) OnFechou();
        }

        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            // Enter moves focus to the next element as Tab would, and the key is marked handled so
            // it goes no further.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                System.Windows.Input.TraversalRequest xForcaFocoE =
                    new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next);

                UIElement xElementoComFoco = Keyboard.FocusedElement as UIElement;
                if (xElementoComFoco != null)
                {
                    xElementoComFoco.MoveFocus(xForcaFocoE);
                }
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                FecharTela();
                e.Handled = true;
            }
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.LCD_AS228)
            {

            }
        }

        public cad_ProdutoCodigos()
        {
            InitializeComponent();
            
            // The timer is created in the constructor, so its ticks run on the UI thread that
            // builds the control.
            xTimerMensagem = new DispatcherTimer();
            
            // xCodigo is bound once to the connection and the master and store ids from
            // Configuracoes; every load, save and delete uses these.
            xCodigo = new JalviVan.Fit.Classe.code.clProduto.Produto_Codigo();
            xCodigo.StringConexao = Configuracoes.StringConexao;
            xCodigo.Id_Master = Configuracoes.Id_Master;
            xCodigo.Id_LojaMaster = Configuracoes.Id_Loja;
        }

        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            // A new entry clears the form and also resets the banner and stops its timer.
            Registro_Limpar(true);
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
