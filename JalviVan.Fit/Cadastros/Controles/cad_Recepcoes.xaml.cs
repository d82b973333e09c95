/*
 * Lets the user type a record ID for a reception entry flagged with a numeric error code, and
 * passes that ID back to the caller. Show pauses on a background thread, then calls
 * Registro_Preencher on the UI dispatcher. That call stores the reception ID, error code and
 * launch type, and sets the prompt and the "new" button from the code. Registro_Confirmar checks
 * some ID types against the database before raising OnFechou(false) and then OnValorSelecionado.
 * The embedded pre-registration modals write the IDs they insert back into the text box and hide
 * themselves when closed.
 */
using JalviVan.Fit.Code;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clPagamento;
using static JalviVan.Fit.Classe.code.clProduto;
using TorleRix.Util;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Threading;


namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_Recepcoes.xaml
    /// </summary>
    public partial class cad_Recepcoes : UserControl
    {
        #region Variaveis 
        /// <summary>
        /// These properties wrap the fields below. xTipoErro is overwritten each time one of the
        /// methods converts the stored error code, so it always reflects the most recent
        /// conversion.
        /// </summary>
        public TpErro xTipoErro { get { return xtperro; } set { xtperro = value; } }
        public string xIdRecepcao { get { return xidrecepcao; } set { xidrecepcao = value; } }
        public int xCodErro { get { return xcoderro; } set { xcoderro = value; } }
        public int xTpLancamento { get { return xtplancamento; } set { xtplancamento = value; } }

        /// <summary>
        /// The error codes are spaced in tens, with Nenhum as zero. Loja and XMLInvalido have no
        /// case in the button switch, so for them the "new" button stays hidden. XMLInvalido also
        /// falls to the generic prompt.
        /// </summary>
        public enum TpErro
        {
            Caixa = 10,
            Login = 20,
            NaturezaOperacao = 30,
            Loja = 40,
            Parceiro = 50,
            Endereco = 60,
            FormaPag = 70,
            Conta = 80,
            Produto = 90,
            CFOP = 100,
            SituacaoExiste = 110,
            RecepcaoDeVendaJaImportada = 120,
            XMLInvalido = 130,

            Nenhum = 0
        }
        
        /// <summary>
        /// The state starts empty (Nenhum, empty ID, zero codes) until Registro_Preencher stores
        /// the values passed to Show.
        /// </summary>
        TpErro xtperro = TpErro.Nenhum;
        string xidrecepcao = String.Empty;
        int xcoderro = 0;
        int xtplancamento = 0;
        #endregion Variaveis

        /// <summary>
        /// OnValorSelecionado is raised only by Registro_Confirmar, after validation passes.
        /// OnFechou is raised with true by the exit button and with false just before a confirmed
        /// value is reported.
        /// </summary>
        public event ValorSelecionado OnValorSelecionado;
        public event Fechar OnFechou;
        /// <summary>
        /// A subscriber receives the typed ID as text, plus the reception ID, error code and launch
        /// type exactly as they were given to Show.
        /// </summary>
        public delegate void ValorSelecionado(string xValor, string xIdRegistro, int xCodErro, int xTpLancamento);
        public delegate void Fechar(bool xLocalizarDados);

        /// <summary>
        /// Controle Consultar Registro de Cadastros
        /// </summary>
        public cad_Recepcoes()
        {
            InitializeComponent();
            #region Eventos Controles
            // Each modal's Fechar delegate has its own signature. The compiler binds each
            // subscription to the Modais_OnFechar overload whose parameters match, so the three
            // overloads must keep their current signatures.
            CadastroPreParceiro.OnFechou += new cad_ParceirosPreCadastro.Fechar(Modais_OnFechar);
            CadastroPreParceiro.OnInseriu += new cad_ParceirosPreCadastro.Inseriu(Modais_OnInseriu);

            PreCadastroProduto.OnFechou += new cad_ProdutoPreCadastro.Fechar(Modais_OnFechar);
            PreCadastroProduto.OnInseriu += new cad_ProdutoPreCadastro.Inseriu(Modais_OnInseriu);

            CadastroImpostos.OnFechou += new cad_ProdutoImpostos.Fechar(Modais_OnFechar);
            CadastroImpostos.OnInseriu += new cad_ProdutoImpostos.Inseriu(Modais_OnInseriu);

            CadastroFormaPagamento.OnFechou += new cad_FormaPagamento.Fechar(Modais_OnFechar);
            CadastroFormaPagamento.OnInseriu += new cad_FormaPagamento.Inseriu(Modais_OnInseriu);
            #endregion Eventos Controles
        }

        /// <summary>
        /// Inserir Item
        /// </summary>
        void Modais_OnInseriu(int xIdRegistro)
        {
            // An ID inserted from any modal only fills the text box. The user still has to press
            // confirm for it to be validated and reported.
            this.txtValor.Text = Converte.CString(xIdRegistro);
        }

        /// <summary>
        /// Fechar Modais
        /// </summary>
        void Modais_OnFechar()
        {
            // Whichever modal raised this overload, both the tax modal and the payment-method
            // modal are collapsed.
            CadastroImpostos.Visibility = Visibility.Collapsed;
            CadastroFormaPagamento.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The product pre-registration close only hides that modal. The ID it passes is ignored.
        /// </summary>
        void Modais_OnFechar(int xIdProdutoAbertura)
        {
            this.PreCadastroProduto.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The partner pre-registration close only hides that modal. Its ID, force flag and return
        /// text are ignored.
        /// </summary>
        void Modais_OnFechar(int xIdCadastro, bool xForcar, string xRetorno = "")
        {
            this.CadastroPreParceiro.Visibility = Visibility.Collapsed;
        }

        #region Eventos Controles
        #region Show
        /// <summary>
        /// Exibir Modal
        /// </summary>
        public void Show(string xIdRecepcao, int xCodErro, int xTpLancamento)
        {
            // The fill runs on a new thread that sleeps about 100 ms, then queues
            // Registro_Preencher on the dispatcher. The queuing is needed because WPF controls
            // such as lblTitulo and txtValor can only be touched from the UI thread. Show returns
            // before the fields are filled.
            new Thread(() =>
            {
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Registro_Preencher(xIdRecepcao, xCodErro, xTpLancamento);
                }), null);
            }).Start();
        }
        #endregion Show

        /// <summary>
        /// This only opens the modal that matches the stored error code. See Registro_NovoItem.
        /// </summary>
        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            Registro_NovoItem();
        }
        #endregion Eventos Controles

        #region Click
        protected void btnConfirmar_Click(object sender, EventArgs e)
        {
            Registro_Confirmar();
        }
        protected void BtnSair_Click(object sender, EventArgs e)
        {
            // With no subscriber, the exit button does nothing. The true argument is the value
            // this control passes when the user simply leaves.
            if (OnFechou != null)
                this.OnFechou(true);
        }
        #endregion Click

        #region Metodos
        /// <summary>
        /// Limpar Objeto
        /// </summary>
        private void Registro_Limpar()
        {
            // Only the reception ID, the error code and the text are reset. xTpLancamento and
            // xTipoErro keep their old values until Registro_Preencher overwrites them.
            this.xIdRecepcao = String.Empty;
            this.xCodErro = 0;
            this.txtValor.Text = String.Empty;
        }
        /// <summary>
        /// Preencher Objeto
        /// </summary>
        public void Registro_Preencher(string xIdRecepcao, int xCodErro, int xTpLancamento)
        {
            // Clearing comes first so an earlier entry's text never survives. The label and button
            // steps each convert xCodErro again and rely on it having just been stored.
            Registro_Limpar();

            this.xIdRecepcao = xIdRecepcao;
            this.xCodErro = xCodErro;
            this.xTpLancamento = xTpLancamento;
            lblTitulo.Text = Registro_Ret_Label_Pesquisa(xCodErro);
            Registro_Prenche_Button(xCodErro);

            txtValor.Focus();
        }
        /// <summary>
        /// Registro Prenche Label de Pesquisa
        /// </summary>
        private string Registro_Ret_Label_Pesquisa(int xCodErro)
        {
            // This sets the shared xTipoErro as a side effect. For example, code 40 maps to Loja
            // and yields "Informe o ID da Loja". Any value without a case, including XMLInvalido
            // and Nenhum, yields the generic "Informe o ID".
            xTipoErro = Converte.CEnum<TpErro>(xCodErro);

            string xDescricao = string.Empty;

            switch (xTipoErro)
            {
                case TpErro.Caixa:
                    xDescricao = "Informe o ID do Caixa";
                    break;

                case TpErro.Login:
                    xDescricao = "Informe o ID do Login";
                    break;

                case TpErro.NaturezaOperacao:
                    xDescricao = "Informe o ID da Natureza de Operação";
                    break;

                case TpErro.Loja:
                    xDescricao = "Informe o ID da Loja";
                    break;

                case TpErro.Parceiro:
                    xDescricao = "Informe o ID do Parceiro";
                    break;

                case TpErro.Endereco:
                    xDescricao = "Informe o ID do Endereço";
                    break;

                case TpErro.FormaPag:
                    xDescricao = "Informe o ID da Forma de Pagamento";
                    break;

                case TpErro.Conta:
                    xDescricao = "Informe o ID da Conta";
                    break;

                case TpErro.Produto:
                    xDescricao = "Informe o ID do Produto";
                    break;

                case TpErro.CFOP:
                    xDescricao = "Informe o ID do CFOP";
                    break;

                case TpErro.SituacaoExiste:
                    xDescricao = "Informe o ID";
                    break;

                case TpErro.RecepcaoDeVendaJaImportada:
                    xDescricao = "Informe o ID da Ação";
                    break;

                default:
                    xDescricao = "Informe o ID";
                    break;
            }

            return xDescricao;
        }
        /// <summary>
        /// Prenche Button
        /// </summary>
        private void Registro_Prenche_Button(int xCodErro)
        {
            // Example: code 50 (Parceiro) shows the button as "Novo Parceiro". Code 10 (Caixa)
            // sets the text but collapses the button. The default case leaves both texts empty and
            // hides the button.
            xTipoErro = Converte.CEnum<TpErro>(xCodErro);

            string _xMsgButton = string.Empty;
            string _xMsgButtonComplemento = string.Empty;
            bool _xExibeButton = true;

            switch (xTipoErro)
            {
                case TpErro.Caixa:
                    _xMsgButton = "Novo PDV";
                    _xMsgButtonComplemento = "Clique Para Adicionar Um Novo PDV";
                    _xExibeButton = false;
                    break;

                case TpErro.Login:
                    _xMsgButton = "Novo Login";
                    _xMsgButtonComplemento = "Clique Para Adicionar Um Novo Login";
                    _xExibeButton = false;
                    break;

                case TpErro.NaturezaOperacao:
                    _xMsgButton = "Nova Natureza de Operação";
                    _xMsgButtonComplemento = "Clique Para Adicionar Uma Nova Natureza de Operação";
                    _xExibeButton = true;
                    break;

                case TpErro.Parceiro:
                    _xMsgButton = "Novo Parceiro";
                    _xMsgButtonComplemento = "Clique Para Adicionar um Novo Parceiro";
                    _xExibeButton = true;
                    break;

                case TpErro.Endereco:
                    _xMsgButton = "Novo Endereço";
                    _xMsgButtonComplemento = "Clique Para Adicionar um Novo Endereço";
                    _xExibeButton = false;
                    break;

                case TpErro.FormaPag:
                    _xMsgButton = "Nova Forma De Pagamento";
                    _xMsgButtonComplemento = "Clique para adicionar uma nova forma de pagamento";
                    _xExibeButton = true;
                    break;

                case TpErro.Conta:

                    _xMsgButton = "Nova Conta";
                    _xMsgButtonComplemento = "Clique Para Adicionar uma nova conta";
                    _xExibeButton = false;
                    break;

                case TpErro.Produto:
                    _xMsgButton = "Novo Produto";
                    _xMsgButtonComplemento = "Clique Para Adicionar um Novo Produto";
                    _xExibeButton = true;
                    break;

                case TpErro.CFOP:
                    _xMsgButton = "Novo CFOP";
                    _xMsgButtonComplemento = "Clique Para Adicionar Um Novo CFOP";
                    _xExibeButton = true;
                    break;

                default:
                    _xExibeButton = false;
                    break;
            }

            // Only NaturezaOperacao, Parceiro, FormaPag, Produto and CFOP reach this point with
            // the flag still true.
            if (_xExibeButton)
                BtnNovo.Visibility = Visibility.Visible;
            else
                BtnNovo.Visibility = Visibility.Collapsed;

            // The label and tooltip are assigned even when the button is collapsed, so hidden
            // cases still carry their texts.
            lblButtonNovo.Text = _xMsgButton;
            BtnNovo.ToolTip = _xMsgButtonComplemento;
        }

        /// <summary>
        /// Confirmar Registro
        /// </summary>
        private void Registro_Confirmar()
        {
            // The ID is taken as raw text. An empty box stops here with an alert, and no event is
            // raised.
            string xId = txtValor.Text;
            if (String.IsNullOrEmpty(xId))
            {
                Configuracoes.MostrarMensagem("Confirmar Consulta", "Nenhum registro foi selecionado", Mensagem.TpMensagem.Alerta);
                return;
            }

            // Confirmation switches on the code stored by Registro_Preencher, not on a value
            // passed in.
            xTipoErro = Converte.CEnum<TpErro>(Converte.CInt(xCodErro));
            switch (xTipoErro)
            {
                // Caixa, Login, NaturezaOperacao, Endereco, Conta and any code without a case are
                // accepted without a lookup and go straight to the events.
                case TpErro.Caixa:
                    break;

                case TpErro.Login:
                    break;

                case TpErro.NaturezaOperacao:
                    break;

                case TpErro.Parceiro:
                    #region Parceiro
                    Cadastro_Dados _xPar = new Cadastro_Dados();
                    _xPar.Id_Master = Configuracoes.Id_Master;
                    _xPar.StringConexao = Configuracoes.StringConexao;

                    // The text is converted to an integer for the lookup. A RetNumero of 1 is
                    // treated as "not found": the method alerts and returns, so neither event is
                    // raised.
                    _xPar.IdCadastro = Converte.CInt(xId);
                    _xPar.Registro_LocalizarID();
                    if (_xPar.RetNumero == 1)
                    {
                        Configuracoes.MostrarMensagem("Consulta Parceiro", "ID Não Localizado", Mensagem.TpMensagem.Alerta);
                        return;
                    }
                    #endregion Parceiro
                    break;

                case TpErro.Endereco:
                    break;

                case TpErro.FormaPag:
                    #region FormaPagamento
                    // The payment-method check follows the same pattern as the partner check. It
                    // sets the master ID and connection string, looks up the ID, and aborts when
                    // RetNumero is 1.
                    Pagamento_Dados _xFpag = new Pagamento_Dados();
                    _xFpag.Id_Master = Configuracoes.Id_Master;
                    _xFpag.StringConexao = Configuracoes.StringConexao;

                    _xFpag.IdPag = Converte.CInt(xId);
                    _xFpag.Registro_LocalizarID();
                    if (_xFpag.RetNumero == 1)
                    {
                        Configuracoes.MostrarMensagem("Consulta Forma Pagamento", "ID Não Localizado", Mensagem.TpMensagem.Alerta);
                        return;
                    }
                    #endregion FormaPagamento
                    break;

                case TpErro.Conta:
                    break;

                case TpErro.Produto:
                    #region Produto
                    // The product ID is checked the same way before it is reported.
                    Produto_Dados _xProdDados = new Produto_Dados();
                    _xProdDados.Id_Master = Configuracoes.Id_Master;
                    _xProdDados.StringConexao = Configuracoes.StringConexao;

                    _xProdDados.IdProduto = Converte.CInt(xId);
                    _xProdDados.Registro_LocalizarID();
                    if (_xProdDados.RetNumero == 1)
                    {
                        Configuracoes.MostrarMensagem("Consulta Produto Dados", "ID Não Localizado", Mensagem.TpMensagem.Alerta);
                        return;
                    }
                    #endregion Produto
                    break;

                case TpErro.CFOP:
                    #region CFOP
                    // For CFOP, the typed ID is looked up as a tax record (IdImposto).
                    Produto_Imposto _xProdImposto = new Produto_Imposto();
                    _xProdImposto.Id_Master = Configuracoes.Id_Master;
                    _xProdImposto.StringConexao = Configuracoes.StringConexao;

                    _xProdImposto.IdImposto  = Converte.CInt(xId);
                    _xProdImposto.Registro_LocalizarID();
                    if (_xProdImposto.RetNumero == 1)
                    {
                        Configuracoes.MostrarMensagem("Consulta Produto Imposto", "ID Não Localizado", Mensagem.TpMensagem.Alerta);
                        return;
                    }
                    // Once the tax record is found, the tax modal is opened with false. Control
                    // then continues to raise the events, so that modal opens even as this control
                    // reports its close.
                    CadastroImpostos.Show(false);
                    #endregion CFOP
                    break;
            }

            // The caller is told to close, without a data reload, before it receives the value.
            // Without a listener, an alert asks the user to reload and the dialog stays open.
            if (OnValorSelecionado != null)
            {
                if (OnFechou != null)
                    this.OnFechou(false);

                this.OnValorSelecionado(xId, xIdRecepcao, xCodErro, xTpLancamento);                    
            }
            else
            {
                Configuracoes.MostrarMensagem("Confirmar Consulta", "Não foi possível confirmar este registro </ br> recarregue a página e tente novamente",Mensagem.TpMensagem.Alerta);
            }
        }

        /// <summary>
        /// Registro Novo Item
        /// </summary>
        private void Registro_NovoItem()
        {
            // The modal is chosen from the stored error code. Codes whose case is empty, or that
            // have no case, open nothing.
            xTipoErro = Converte.CEnum<TpErro>(Converte.CInt(xCodErro));

            switch (xTipoErro)
            {
                case TpErro.Caixa:
                    break;

                case TpErro.Login:
                    break;

                case TpErro.NaturezaOperacao:
                    break;

                case TpErro.Parceiro:
                    // The partner pre-registration opens without arguments. Its insert event later
                    // fills txtValor.
                    CadastroPreParceiro.Show();
                    break;

                case TpErro.Endereco:
                    break;

                case TpErro.FormaPag:
                    // The payment-method modal opens with true, while the CFOP branch opens the
                    // tax modal with false. Each flag is passed to the modal's own Show.
                    CadastroFormaPagamento.Show(true);
                    break;

                case TpErro.Conta:
                    break;

                case TpErro.Produto:
                    // The product pre-registration opens with true. An inserted product ID returns
                    // through Modais_OnInseriu.
                    PreCadastroProduto.Show(true);
                    break;

                case TpErro.CFOP:
                    // This is the same call made after a successful CFOP confirmation, so the tax
                    // modal can also be reached without validating an ID first.
                    CadastroImpostos.Show(false);
                    break;
            }
        }
        #endregion Metodos
    }
}
