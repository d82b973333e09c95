/*
 * A WPF control for quick product pre-registration, where the user enters a code, description,
 * sale value, unit, NCM and tax configuration. Saving checks the required fields, copies the
 * screen into a reused Produto_Dados with fixed defaults for everything else, and writes it. The
 * outcome goes to the host through the OnFechou, OnInseriu and OnAbrirListaProduto events. Show
 * should run first, since it sets the decimal places and fills the tax and unit lists. Leaving the
 * code box looks the code up, and when it is unknown tries to fill the description and NCM from an
 * EAN query to the tax service.
 */
using TorleRix.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using System.Threading;
using JalviVan.Fit.Code.Integracoes.Tributario;

namespace JalviVan.Fit.Cadastros.Controles
{
    public partial class cad_ProdutoPreCadastro : IKeyDown
    {
        /// <summary>
        /// Built once in the constructor with connection, master and store ids, then reused for
        /// every save; Registro_PreenchePropriedades overwrites its fields each time.
        /// </summary>
        private Produto_Dados xProd;
        /// <summary>
        /// Shared by the code lookup on leaving txtCodProduto and by EAN validation.
        /// </summary>
        private Produto_Codigo xCod;
        /// <summary>
        /// Client built from the configured URL, used here only for EAN queries.
        /// </summary>
        private readonly clTributario servicoTributario;

        private string TituloTela = "Produtos";

        /// <summary>
        /// Zero after every clear; holds the saved product's id after a successful save, which
        /// BtnSalvar passes to OnFechou.
        /// </summary>
        private int idproduto = 0;
        public int IdProduto
        {
            get { return idproduto; }
            set { idproduto = value; }
        }

        #region Eventos
        //Eventos de finalização
        public delegate void Fechar(int xIdProdutoAbertura);
        /// <summary>
        /// Receives 0 when the screen closes without a product (Escape, Sair, after a simple save),
        /// or the id of a saved or found product.
        /// </summary>
        public event Fechar OnFechou;
        //
        public delegate void AbrirListaProduto(int xIdImpostos, string xUnCom, string xNcm, string xVlVenda, string xDescBase, string xCodigo);
        /// <summary>
        /// Carries the raw field texts and selected tax id; nothing is validated or saved before it
        /// is raised.
        /// </summary>
        public event AbrirListaProduto OnAbrirListaProduto;
        public delegate void Inseriu(int xIdRegistro);
        /// <summary>
        /// Raised only by the simple-save path, just before OnFechou(0).
        /// </summary>
        public event Inseriu OnInseriu;

        #endregion

        #region Metodos, Propriedades
        /// <summary>
        /// Code, description and value are always cleared, but the combo texts only on the first
        /// call, so unit, NCM and tax choices carry over between entries made with Salvar e Novo.
        /// </summary>
        private void Registro_Limpar(bool xPrimeiraVez = false)
        {
            txtCodProduto.Text = string.Empty;
            txtDescProduto.Text = string.Empty;
            txtVlVenda.Text = string.Empty;
            btnProdutoEncontrado.Visibility = Visibility.Collapsed;

            //Carrengando combos
            if (xPrimeiraVez)
            {
                cmbImpostos.Text = string.Empty;
                cmbMedida.Text = string.Empty;
                cmbNcm.Text = string.Empty;
            }
            // Reloaded after clearing so a first call finds empty combos to fill; the "UN" default
            // below is only applied if the unit is still empty after the reload.
            Registro_CarregarCombos(xPrimeiraVez);

            //Valores Padrão
            if (cmbMedida.Text == string.Empty) cmbMedida.Text = "UN";


            IdProduto = 0;
            txtCodProduto.Focus();
        }
        /// <summary>
        /// Returns false at the first failing step: validation, field copy, or a save reporting
        /// RetNumero 1, whose RetTexto is shown to the user.
        /// </summary>
        private bool Registro_Salvar()
        {
            if (!Registro_VerificarObrigatorios()) return false;
            if (!Registro_PreenchePropriedades()) return false;

            xProd.Registro_Salvar();
            if (xProd.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xProd.RetTexto, Mensagem.TpMensagem.Alerta);
                return false;
            }
            else
            {
                // NCM não localizado na base local: recebe os dados do servidor por revisão
                if (xProd.IdNcm == 0)
                    Code.clSincronizacao.ReceberDadosServidor(Code.clSincronizacao.TpSync.PorRevisao, true, true);

                // Read back from xProd after the save so callers get the id assigned by the record
                // layer.
                IdProduto = xProd.IdProduto;
                return true;
            }
        }
        /// <summary>
        /// Checks description, unit, NCM and tax in that order and stops at the first empty one,
        /// focusing it and showing its message.
        /// </summary>
        private bool Registro_VerificarObrigatorios()
        {
            if (string.IsNullOrWhiteSpace(txtDescProduto.Text))
            {
                txtDescProduto.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Descrição do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(cmbMedida.Text))
            {
                cmbMedida.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Unidade de Medida de Impostos do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(cmbNcm.Text))
            {
                cmbNcm.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o NCM do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }
            else if (string.IsNullOrWhiteSpace(cmbImpostos.Text))
            {
                cmbImpostos.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Configuração de Impostos do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }

            return true;
        }
        /// <summary>
        /// IdProduto is reset so an id left in the reused xProd from an earlier save does not carry
        /// into this one.
        /// </summary>
        private bool Registro_PreenchePropriedades()
        {
            //Id do Produto
            xProd.IdProduto = 0;

            //Codigos dos produtos
            xProd.CodProduto = txtCodProduto.Text;

            //Descrição do Produto
            xProd.DescProduto = txtDescProduto.Text;

            //Valores dos Produtos
            xProd.VCompra = 0;
            // Uses the textbox's decimal places, which Show sets from Configuracoes.Casas_Valor.
            xProd.VVenda = Converte.CDecimal(txtVlVenda.Text, txtVlVenda.CasasDecimais);

            //
            xProd.IdImpostos = Converte.CInt(cmbImpostos.SelectedValue);

            //Categorias/Marcas/Medidas/Grades
            xProd.DescCategoria = "Sem Categoria";
            xProd.DescSubCategoria = "Sem Subcategoria";
            xProd.DescMarca = "Sem Marca";
            xProd.DescMedida = cmbMedida.Text;
            // Taken from the selected item; Registro_Salvar checks for 0 after saving to start a
            // sync by revision.
            xProd.IdNcm = Converte.CInt(cmbNcm.SelectedValue);
            // The first 8 digits of the NCM text are kept, so a dotted code like "1234.56.78" passes.
            xProd.CodNcm = Converte.CString(Converte.CStringNumeros(cmbNcm.Text), 8);
            // With "1234.56" only six digits remain, so the message is shown and false is returned
            // before xProd.Registro_Salvar is called.
            if (xProd.CodNcm.Length < 8)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O código NCM informado é inválido.", Mensagem.TpMensagem.Alerta);
                return false;
            }
            //
            xProd.Origem = 0;
            xProd.IndStatus = 0;
            xProd.UrlImpressora = "";
            xProd.TpBalanca = 0;
            xProd.DescLocal = "";
            xProd.CProdANP = "";
            xProd.PBio = 0;
            xProd.CODIF = "";
            xProd.IndImport = 0;
            xProd.CUFOrig = "";
            xProd.POrig = 0;
            xProd.AdRem = 0;

            //Retornando sucesso a gravação
            return true;
        }
        /// <summary>
        /// Decimal places are set before Registro_Limpar(true), which clears the combos and loads
        /// the tax and unit lists.
        /// </summary>
        public void Show(bool xExibirSalvarSimples = false)
        {
            Visibility = Visibility.Visible;
            Focus();

            //Chamando parametros padrões dos formularios e focando no codigo de produto
            txtVlVenda.CasasDecimais = Configuracoes.Casas_Valor;

            Registro_Limpar(true);
            // A background thread cannot touch the control, so after 100 ms it queues a focus call
            // onto the UI thread through the Dispatcher.
            new Thread(() =>
            {
                Thread.Sleep(100);
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtCodProduto.Focus();
                }));
            }).Start();

            // The button layout is chosen again on every Show call.
            Registro_TpTela(xExibirSalvarSimples);
        }
        /// <summary>
        /// Uses a fresh Produto_Codigo rather than xCod; when RetNumero is 1 the error is logged
        /// and whatever value came back is still returned.
        /// </summary>
        private string RetornarUltimoCodigoInternoCadastrado()
        {
            Produto_Codigo xCodigo = new Produto_Codigo();
            xCodigo.Id_Master = Configuracoes.Id_Master;
            xCodigo.StringConexao = Configuracoes.StringConexao;
            string xRetorno = xCodigo.Registro_LocalizarUltimoCodigoInterno();
            if (xCodigo.RetNumero == 1) TorleRix.Util.Log.SalvarLogDia("LocalizarCod", "Erro ao localizar ultimo codigo: " + xCodigo.RetTexto);
            return xRetorno;
        }
        /// <summary>
        /// Simple mode shows only BtnSalvarSimples; otherwise the list, save and save-new buttons.
        /// Hidden keeps each button's layout space.
        /// </summary>
        private void Registro_TpTela(bool xExibirSalvarSimples)
        {
            if (xExibirSalvarSimples)
            {
                BtnAdicionarLista.Visibility = Visibility.Hidden;
                BtnSalvar.Visibility = Visibility.Hidden;
                BtnSalvarNovo.Visibility = Visibility.Hidden;
                BtnSalvarSimples.Visibility = Visibility.Visible;
            }
            else
            {
                BtnAdicionarLista.Visibility = Visibility.Visible;
                BtnSalvar.Visibility = Visibility.Visible;
                BtnSalvarNovo.Visibility = Visibility.Visible;
                BtnSalvarSimples.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// On later calls the unit list is refilled only when the typed unit is missing from Items,
        /// and the typed text is put back, e.g. "CX" survives the refill; the NCM list is refilled
        /// on every call.
        /// </summary>
        private void Registro_CarregarCombos(bool xPrimeiraVez = false)
        {
            if (xPrimeiraVez)
            {
                PreencheDrop.Impostos(cmbImpostos);
                PreencheDrop.Medida(cmbMedida, false);
            }
            else
            {
                //Recarregando combo de medida
                if (!string.IsNullOrWhiteSpace(cmbMedida.Text) && cmbMedida.Items.IndexOf(cmbMedida.Text) < 0)
                {
                    string xValor = cmbMedida.Text;
                    PreencheDrop.Medida(cmbMedida, false);
                    cmbMedida.Text = xValor;
                }
            }

            //Recarregando a lista de NCM
            PreencheDrop.NCM(new ComboBox[] { cmbNcm });
        }
        /// <summary>
        /// Closing without a product always reports 0.
        /// </summary>
        private void FecharTela()
        {
            OnFechou?.Invoke(0);
        }
        #endregion

        #region Inicialização, construtores, finalizadores e propriedades

        public cad_ProdutoPreCadastro()
        {
            // InitializeComponent must run first so the XAML controls exist before anything else
            // is set up.
            InitializeComponent();

            //Inicializando
            xProd = new Produto_Dados();
            xProd.StringConexao = Configuracoes.StringConexao;
            xProd.Id_Master = Configuracoes.Id_Master;

            xProd.Id_LojaMaster = Configuracoes.Id_Loja;

            xCod = new Produto_Codigo();
            xCod.StringConexao = Configuracoes.StringConexao;
            xCod.Id_Master = Configuracoes.Id_Master;
            xCod.Id_LojaMaster = Configuracoes.Id_Loja;
            servicoTributario = new clTributario(Configuracoes.UrlAPITributario);
        }

        #endregion



        #region Eventos Manipulação da Tela
        /// <summary>
        /// Enter moves focus to the next element like Tab; Escape closes with 0; both are marked
        /// handled, and other keys pass through.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                //Manipulando tecla enter como se fosse tab
                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                var xElement = Keyboard.FocusedElement as UIElement;

                if (xElement != null)
                {
                    xElement.MoveFocus(tRequest);
                }
                e.Handled = true;
            }
            else
            if (e.Key == Key.Escape)
            {
                //fechando tela
                FecharTela();
                e.Handled = true;
            }
        }
        public void Registro_Display()
        {
        }
        #endregion

        #region Eventos Botoes
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }
        /// <summary>
        /// After a successful save the screen stays open and clears for the next product, keeping
        /// the unit, NCM and tax choices.
        /// </summary>
        private void BtnSalvarNovo_Click(object sender, RoutedEventArgs e)
        {
            //Salvando Dados
            if (!Registro_Salvar()) return;

            //Limpando campos para uma nova gravação
            Registro_Limpar();
        }
        /// <summary>
        /// Closes only when the save succeeds, reporting the new id.
        /// </summary>
        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            //Chama a função de salvar
            if (Registro_Salvar()) OnFechou?.Invoke(IdProduto);
        }
        /// <summary>
        /// The host gets the saved id through OnInseriu, then a close with 0.
        /// </summary>
        private void BtnSalvarSimples_Click(object sender, RoutedEventArgs e)
        {
            if (!Registro_Salvar()) return;
            OnInseriu?.Invoke(xProd.IdProduto);
            OnFechou?.Invoke(0);
        }
        /// <summary>
        /// Sends the current field values to the host without saving.
        /// </summary>
        private void BtnAdicionarLista_Click(object sender, RoutedEventArgs e)
        {
            //Avisando que um registro pré-cadastrado deve ser inserido na lista temporária
            OnAbrirListaProduto?.Invoke(Converte.CInt(cmbImpostos.SelectedValue), cmbMedida.Text, cmbNcm.Text, txtVlVenda.Text, txtDescProduto.Text, txtCodProduto.Text);
        }

        #endregion

        #region Eventos Controles
        /// <summary>
        /// Code text captured on focus; the lookup on leaving runs only when the text changed, so
        /// tabbing through without typing does nothing.
        /// </summary>
        private string xAuxGotFocus;
        private void txtCodProduto_GotFocus(object sender, RoutedEventArgs e)
        {
            xAuxGotFocus = txtCodProduto.Text;
        }
        /// <summary>
        /// An unknown code (RetNumero 1) triggers the EAN fill and hides the found button; a known
        /// code shows it with the product id in Tag. Exceptions are swallowed so leaving the field
        /// never fails.
        /// </summary>
        private void txtCodProduto_LostFocus(object sender, RoutedEventArgs e)
        {
            try
            {
                //Deve entrar na função caso o texto do txtCodProduto seja diferente do texto que tinha ao focar no controle
                if (txtCodProduto.Text == xAuxGotFocus) return;

                //localiza o proprio codigo
                xCod.CodProduto = txtCodProduto.Text;
                xCod.Registro_LocalizarCod(false);
                if (xCod.RetNumero == 1)
                {
                    //consulta o ean
                    ConsultarDadosPorEan();

                    btnProdutoEncontrado.Visibility = Visibility.Collapsed;
                    return;
                }

                //Se localizar codigo exibe o botao
                btnProdutoEncontrado.Visibility = Visibility.Visible;
                btnProdutoEncontrado.Tag = xCod.IdProduto;
            }
            catch { }
        }
        private void btnProdutoEncontrado_Click(object sender, RoutedEventArgs e)
        {
            // Reports the existing product's id, stored in Tag by the lookup, as the close result.
            OnFechou?.Invoke(Converte.CInt(btnProdutoEncontrado.Tag));
        }
        private void BtnSugestaoCodigo_Click(object sender, RoutedEventArgs e)
        {
            SugestaoCodigo();
        }

        /// <summary>
        /// A successful EAN fill skips the suggestion; otherwise the last internal code plus one is
        /// used, e.g. "1041" becomes "1042".
        /// </summary>
        private void SugestaoCodigo()
        {
            //Caso localize pela API de ean, nao tem necessidade de fazer o calculo de sugestao de codigo
            if (ConsultarDadosPorEan()) return;

            //Retornando ultimo codigo digitado somando 1
            txtCodProduto.Text = (Converte.ToLong(RetornarUltimoCodigoInternoCadastrado()) + 1).ToString();
            txtDescProduto.Focus();
        }

        /// <summary>
        /// Returns true only when Registro_ValidarEan gives 1, EAN queries are allowed and the
        /// service returns a result; any exception counts as not found.
        /// </summary>
        private bool ConsultarDadosPorEan()
        {
            try
            {
                //faz a validação do EAN
                int xRet = xCod.Registro_ValidarEan(txtCodProduto.Text);
                if (xRet == 1 && Configuracoes.PermiteConsultaEan)
                {
                    //chama a API caso o ean inserido seja valido
                    var xConsultaEAN = servicoTributario.ConsultarEan(txtCodProduto.Text);
                    if (xConsultaEAN != null)
                    {
                        txtDescProduto.Text = xConsultaEAN.Descricao;
                        // The NCM is set as text, not as a selected item, so the item id depends
                        // on the combo matching the text.
                        cmbNcm.Text = xConsultaEAN.Ncm;
                        return true;
                    }
                }
            }
            catch
            {
                //caso ocorra exceção ao buscar pela api, assume como se nao tivesse encontrado, pra manter o fluxo anterior
                return false;
            }

            return false;
        }
        #endregion
    }
}
