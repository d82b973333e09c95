/*
 * Holds the host application's settings for the e-commerce controls: fixed store data given at
 * construction, and delegates that the host supplies for credentials, UI feedback, product codes
 * and formatting. Delegate-backed properties call the host again on every read, so their values
 * follow the host's current state rather than a snapshot. The static Configuracoes exposes one
 * instance to code such as SessionEcommerce. It also loads and saves a JSON settings file next to
 * the executable and formats money and lookup codes.
 */
using TorleRix.WPF.Toolkit;
using JalviVan.Ecommerce.Controls.Code;
using JalviVan.Ecommerce.Controls.Ecommerce;
using JalviVan.Ecommerce.Controls.Model;
using SeltaTix.Shared.Util;
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace JalviVan.Ecommerce.Controls.Session
{
    /// <summary>
    /// Only the two discount delegates are optional, and each defaults to a function returning 0.
    /// Every other delegate is stored as given and called directly by the members that use it.
    /// </summary>
    public class clConfiguracoes
    {
        private const string _arquivoName = "ecommerceConfiguration.json";
        private const string _moeda = "R$";
        private readonly Func<clGrid> _controleGrid;
        private readonly Func<clCores> _corTema;
        private readonly Func<int> _casasValor;
        private readonly Func<int> _casasQuantidade;

        private readonly Func<string> _retornaSenha;
        private readonly Func<string> _retornaEmail;

        private readonly Func<int> _ocultarCarregando;
        private readonly Func<string, string, int> _mostrarCarregando;

        private readonly Func<string, string, TpMensagem, string> _mostarMensasgem;
        private readonly Func<string, KeyEventArgs, bool, bool, string> _retornaStringControle;
        private readonly Func<string> _codigoProdutoGenerico;
        private readonly Func<string> _codigoProdutoTaxaEntrega;
        private readonly Func<string> _codigoPercentualDoGarcom;
        private readonly Func<int> _validarDescontoEcommerce;
        private readonly Func<int> _idFormaPagamentoDescontoEcommerce;
        private readonly Func<string> _tipoImportacao;
        private readonly Func<int> _retornaTabelaDePreco;

        private readonly Func<string, string, TpMensagem, string, string[], string> _mostarMensasgemFull;

        /// <summary>
        /// Read by SessionEcommerce when it needs the store document and has no instance passed in,
        /// so it must be assigned before those calls.
        /// </summary>
        public static clConfiguracoes Configuracoes { get; set; }

        public clConfiguracoes(
            Func<int> ocultarCarregando,
            Func<string, string, int> mostrarCarregando,
            Func<string, string, TpMensagem, string> mostarMensasgem,
            Func<string, string, TpMensagem, string, string[], string> mostarMensasgemFull,
            Func<string, KeyEventArgs, bool, bool, string> retornaStringControle,
            Func<string> codigoProdutoGenerico,
            Func<string> tipoImportacao,
            Func<int> retornaTabelaDePreco,
            Func<string> retornaSenha,
            Func<string> retornaEmail,
            Func<clCores> corTema,
            Func<clGrid> controleGrid,
            Func<int> casasValor,
            Func<int> casasQtde,
            bool logAtivo,
            string loja_Doc,
            string loja_Nome,
            Guid? chave,
            string usuario,
            string variavelSetor,
            string terminalServer,
            int colunasImpressora,
            bool homologacaoEcommerce,
            Func<string> codigoProdutoTaxaEntrega,
            Func<string> codigoPercentualDoGarcom,
            Func<int> validarDescontoEcommerce = null,
            Func<int> idFormaPagamentoDescontoEcommerce = null)
        {
            _ocultarCarregando = ocultarCarregando;
            _mostrarCarregando = mostrarCarregando;
            _mostarMensasgem = mostarMensasgem;
            _mostarMensasgemFull = mostarMensasgemFull;
            _retornaStringControle = retornaStringControle;
            _codigoProdutoGenerico = codigoProdutoGenerico;
            _codigoProdutoTaxaEntrega = codigoProdutoTaxaEntrega;
            _codigoPercentualDoGarcom = codigoPercentualDoGarcom;
            _validarDescontoEcommerce = validarDescontoEcommerce ?? (() => 0);
            _idFormaPagamentoDescontoEcommerce = idFormaPagamentoDescontoEcommerce ?? (() => 0);
            _tipoImportacao = tipoImportacao;
            _retornaTabelaDePreco = retornaTabelaDePreco;

            _retornaSenha = retornaSenha;
            _retornaEmail = retornaEmail;

            LogAtivo = logAtivo;

            _corTema = corTema;

            _controleGrid = controleGrid;
            _casasValor = casasValor;
            _casasQuantidade = casasQtde;

            Loja_Doc = loja_Doc;
            Loja_Nome = loja_Nome;
            Chave = chave;
            Usuario = usuario;

            TerminalServer = terminalServer;
            VariavelSetor = variavelSetor;

            ColunasImpressora = colunasImpressora;
        }

        public bool LogAtivo { get; }
        public string Loja_Doc { get; }
        public string Loja_Nome { get; }

        /// <summary>
        /// Settable, unlike the other store data. SessionEcommerce compares it with the store's
        /// linked terminals and passes its value when linking one.
        /// </summary>
        public Guid? Chave { get; set; }

        /// <summary>
        /// Each of these getters calls the host delegate on every access, so reading a property
        /// twice may give different results.
        /// </summary>
        public clCores CorTema => _corTema();
        public string GetEmail => _retornaEmail();

        public string GetSenha => _retornaSenha();
        public int CasasValor => _casasValor();
        public clGrid ControleGrid => _controleGrid();
        public int CasasQuantidade => _casasQuantidade();

        public string Usuario { get; }
        public string VariavelSetor { get; }
        public int ColunasImpressora { get; }
        public string TerminalServer { get; }

        public int TabelaDePreco => _retornaTabelaDePreco();

        public string ProdutoGenerico => _codigoProdutoGenerico();

        public string CodigoProdutoTaxaEntrega => _codigoProdutoTaxaEntrega();

        public string CodigoPercentualDoGarcom => _codigoPercentualDoGarcom();
        public int ValidarDescontoEcommerce => _validarDescontoEcommerce();

        public int IdFormaPagamentoDescontoEcommerce => _idFormaPagamentoDescontoEcommerce();

        /// <summary>
        /// Compares the delegate's text after trimming and upper-casing, so case and surrounding
        /// spaces do not matter. Null, blank or unknown text falls back to
        /// ImportarProdutoEAcompanhamento, the same result as the first option. The delegate can be
        /// called up to three times per read.
        /// </summary>
        public TpImportacao TipoImportacao
        {
            get
            {
                if (_tipoImportacao()?.Trim().ToUpper() == "PRODUTO PRINCIPAL E ACOMPANHAMENTOS")
                {
                    return TpImportacao.ImportarProdutoEAcompanhamento;
                }
                else if (_tipoImportacao()?.Trim().ToUpper() == "SOMENTE ACOMPANHAMENTO")
                {
                    return TpImportacao.ImportarSomenteAcompanhamento;
                }
                else if (_tipoImportacao()?.Trim().ToUpper() == "SOMENTE PRODUTO PRINCIPAL")
                {
                    return TpImportacao.ImportarSomenteProduto;
                }

                return TpImportacao.ImportarProdutoEAcompanhamento;
            }
        }

        public void PararThreads()
        {
            EcommerceThreadsSession.Registro_PararThreadSession();
        }

        /// <summary>
        /// Reads the settings file from the application base directory, not the working directory
        /// used for the token cache. A missing or blank file gives a new empty model, and any read
        /// or parse error is logged and also gives a new model.
        /// </summary>
        public ArquivoConfiguracaoModel LerArquivo()
        {
            try
            {
                string arquivo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(), _arquivoName);
                string aqruivoLeitura = string.Empty;

                if (File.Exists(arquivo))
                {
                    aqruivoLeitura = File.ReadAllText(arquivo);
                }

                if (Converte.IsNullOrWhiteSpace(aqruivoLeitura))
                {
                    return new ArquivoConfiguracaoModel();
                }

                return Converte.ToDeserializeJson<ArquivoConfiguracaoModel>(aqruivoLeitura);
            }
            catch (Exception e)
            {
                Log.SalvarLogDia("Erro ao Ler arquivo de Configuração: " + e.GetMessageException());
                return new ArquivoConfiguracaoModel();
            }
        }

        internal void OcultarCarregando()
        {
            _ocultarCarregando();
        }

        /// <summary>
        /// Overwrites the settings file with the serialized model. Errors are only logged, so the
        /// caller is not told when the save fails.
        /// </summary>
        internal void SalvarArquivo(ArquivoConfiguracaoModel value)
        {
            try
            {
                string arquivo = Converte.ToSerializeJson(value);

                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(), _arquivoName), arquivo);
            }
            catch (Exception e)
            {
                Log.SalvarLogDia("Erro ao salvar arquivo de Configuração: " + e.GetMessageException());
            }
        }

        internal void MostrarCarregando(string title, string value)
        {
            _mostrarCarregando(title, value);
        }

        internal string MostrarMensagem(string Titulo, string Mensagem, TpMensagem Tipo)
        {
            return _mostarMensasgem(Titulo, Mensagem, Tipo);
        }

        internal string MostrarMensagem(string Titulo, string Mensagem, TpMensagem Tipo, string[] Botoes, string Default, Window xWindow = null, bool xBackground = true)
        {
            // The host delegate takes the default button before the button list, so the arguments
            // are reordered here.
            return _mostarMensasgemFull(Titulo, Mensagem, Tipo, Default, Botoes);
        }

        internal string RetornaStringControle(string conteudoAtual, KeyEventArgs evTecla, bool somenteNumeros, bool negativo = false)
        {
            return _retornaStringControle(conteudoAtual, evTecla, somenteNumeros, negativo);
        }

        /// <summary>
        /// Uses two decimal places.
        /// </summary>
        internal static string RetornaValor(decimal valor)
        {
            return RetornaValor(valor, 2);
        }

        /// <summary>
        /// Prefixes "R$" and a space, then formats with "F" plus the number of places. For example,
        /// 12.5 with casas 2 becomes "R$ 12.50", using the current culture's decimal separator.
        /// </summary>
        internal static string RetornaValor(decimal valor, int casas)
        {
            return string.Concat(_moeda, ' ', valor.ToString("F" + casas.ToString()));
        }

        /// <summary>
        /// A positive price table id is prefixed with a pipe separator, so code "ABC" with table 3
        /// becomes "3|ABC". A table of zero or less returns the code unchanged.
        /// </summary>
        public static string FormatarCodigoLocalizar(string xCodigo, int xIdTabPreco)
        {
            if (xIdTabPreco > 0)
            {
                return xIdTabPreco.ToString() + "|" + xCodigo;
            }
            else
            {
                return xCodigo;
            }
        }
    }
}
