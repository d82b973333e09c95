/*
 * Lets a self-service customer identify themselves by CPF/CNPJ using an on-screen keypad or the
 * keyboard. Button Tags and ManipulaTeclaForm both feed Registro_Envia_Tecla, which edits the
 * formatted TxtFiltro or confirms. Registro_ConfirmarCliente resolves the text: an empty text
 * selects the default consumer when PermConsumidor allows it, and an invalid document raises an
 * alert. The store's own CNPJ may map only to the default customer, and any other document takes
 * the first search match or falls back to the default customer. The result leaves through
 * OnSelecionou, and DadosProc is handed over once through it or OnFechar and then cleared.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using static JalviVan.Fit.Classe.code.clCadastro;
using TorleRix.Util;
using JalviVan.Fit.Code;

namespace JalviVan.Fit.Controls
{
    public partial class BuscarClientesAutoatendimento
    {
        #region DECLARAÇÕES

        /// <summary>
        /// Reused search object; the constructor sets tenant and connection once, and each
        /// confirmation resets IdCadastro, Doc and XNome before searching.
        /// </summary>
        private Cadastro_Dados xCad;
        private List<Cadastro_Dados> QueryResultado;

        /// <summary>
        /// Caller-supplied context that is returned exactly once, with OnSelecionou or OnFechar,
        /// then set to null, so a later event carries null.
        /// </summary>
        public XElement DadosProc = null;

        #endregion DECLARAÇÕES

        #region PROPRIEDADES

        /// <summary>
        /// With no DadosProc, a consumer is allowed. Otherwise the XML text is searched whole, so
        /// "fidelidade" or "baixaContasCarteira" anywhere in a name or value forbids choosing
        /// without a document.
        /// </summary>
        private bool PermConsumidor
        {
            get
            {
                bool retorno = true;
                if (DadosProc != null)
                    retorno = (!DadosProc.ToString().Contains("fidelidade") && !DadosProc.ToString().Contains("baixaContasCarteira"));
                return retorno;
            }
        }

        #endregion PROPRIEDADES

        #region EVENTOS

        public delegate void Selecionou(int xIdCadastro, string xDocumento, string xNome, bool xLocalizou, XElement xDadosProc, string xCartao);
        public event Selecionou OnSelecionou;

        public delegate void Fechar(XElement xDadosProc);
        public event Fechar OnFechar;

        #endregion EVENTOS

        #region MÉTODOS

        #region REGISTRO

        public void Registro_Limpar()
        {
            TxtFiltro.Text = string.Empty;
            Registro_Display();
        }

        private void Registro_ConfirmarCliente()
        {
            try
            {
                // An empty filter means an anonymous consumer, as the existing comment marks.
                if (TxtFiltro.Text.Length == 0) // Consumidor
                {
                    if (!PermConsumidor)
                    {
                        Configuracoes.MostrarMensagem("Seleção de Cliente", "Informe o CPF ou CNPJ do cliente para esta operação", Mensagem.TpMensagem.Alerta);
                        return;
                    }

                    var xDadosProc = DadosProc;
                    DadosProc = null;

                    OnSelecionou?.Invoke(Configuracoes.Id_Cliente_Padrao, string.Empty, "Consumidor", true, xDadosProc, "");
                }
                else if (!Funcoes.ValidaDocumento(TxtFiltro.Text))
                {
                    Configuracoes.MostrarMensagem("Validação de Documento", "O CPF ou CNPJ Digitados não são Válidos", Mensagem.TpMensagem.Alerta);
                    return;
                }
                else
                {
                    // For the store's own CNPJ, the search result is accepted only if it contains
                    // the default customer's Id; that record is selected with an empty document,
                    // and anything else is refused.
                    if (Configuracoes.Registro_DocumentoEhCnpjLoja(TxtFiltro.Text))
                    {
                        xCad.IdCadastro = 0;
                        xCad.Doc = Converte.ToAlphaNumericString(TxtFiltro.Text);
                        xCad.XNome = string.Empty;

                        QueryResultado = xCad.Registro_LocalizarLista(Configuracoes.Id_Cliente_Padrao).ToList();

                        var xCadFinal = QueryResultado?.FirstOrDefault(c => c.IdCadastro == Configuracoes.Id_Cliente_Padrao);

                        if (xCadFinal != null)
                        {
                            var xDadosProc = DadosProc;
                            DadosProc = null;

                            OnSelecionou?.Invoke(xCadFinal.IdCadastro, string.Empty, xCadFinal.XNome, true, xDadosProc, "");
                        }
                        else
                        {
                            Configuracoes.MostrarMensagem("Seleção de Cliente", "Não é permitido informar o CNPJ da própria loja como cliente do cupom", Mensagem.TpMensagem.Alerta);
                            return;
                        }
                    }
                    else
                    {
                        xCad.IdCadastro = 0;
                        xCad.Doc = string.Empty;
                        xCad.XNome = string.Empty;
                        xCad.Doc = Converte.ToAlphaNumericString(TxtFiltro.Text);

                        // The loading screen is shown only on this branch, but the finally block
                        // hides it on every path, including early returns and exceptions.
                        Configuracoes.MostrarCarregando("Procurando CPF/CNPJ", "Estamos Procurando os Clientes que mais se adequam ao Filtro Escolhido");

                        QueryResultado = xCad.Registro_LocalizarLista(Configuracoes.Id_Cliente_Padrao).ToList();

                        // With no match, the default customer is still selected, but the typed
                        // document, stripped to alphanumerics, is passed along.
                        if (QueryResultado.Count == 0)
                        {
                            var xDadosProc = DadosProc;
                            DadosProc = null;

                            OnSelecionou?.Invoke(Configuracoes.Id_Cliente_Padrao, Converte.ToAlphaNumericString(TxtFiltro.Text), "Consumidor", true, xDadosProc, "");
                        }
                        else
                        {
                            var xDadosProc = DadosProc;
                            DadosProc = null;

                            // With several matches the first returned record wins, so the order
                            // comes from Registro_LocalizarLista.
                            var xCadFinal = QueryResultado.FirstOrDefault();
                            OnSelecionou?.Invoke(xCadFinal.IdCadastro, xCadFinal.Doc, xCadFinal.XNome, true, xDadosProc, "");
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Seleção de Cliente", "Erro ao selecionar cliente. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Dispatches a key Tag: "ComCPF" confirms only when text exists, "SemCPF" clears the text
        /// and then confirms as a consumer, and "Backspace" drops the last character of the
        /// formatted text. Any other Tag is appended.
        /// </summary>
        private void Registro_Envia_Tecla(object Tag)
        {
            try
            {
                if (Tag.ToString() == "ComCPF")
                {
                    if (TxtFiltro.Text.Length > 0)
                        Registro_ConfirmarCliente();
                }
                else if (Tag.ToString() == "SemCPF")
                {
                    TxtFiltro.Text = "";
                    Registro_ConfirmarCliente();
                }
                else if (Tag.ToString() == "Backspace")
                {
                    if (TxtFiltro.Text.Length > 0)
                        TxtFiltro.Text = TxtFiltro.Text.Substring(0, TxtFiltro.Text.Length - 1);
                }
                else
                {
                    // The whole text is reformatted after each key, so TxtFiltro holds the
                    // formatted form and confirmation strips it with ToAlphaNumericString.
                    TxtFiltro.Text += Tag.ToString();
                    TxtFiltro.Text = Funcoes.FormataDocumento(TxtFiltro.Text);
                }
            }
            catch
            {
            }
        }

        public void Registro_Display()
        {
            try
            {
                // Mirrors the typed text on the customer display, with a trailing "_" as a cursor.
                clDispositivos.EscreverDisplay("CLIENTE - DOC:" + TxtFiltro.Text + "_", 1, Alinhamento.Orientacao.Esquerda, 131, false);
            }
            catch
            {
            }
        }
        #endregion REGISTRO

        /// <summary>
        /// The first Escape clears the text and a second, on empty text, closes. Enter becomes
        /// ComCPF or SemCPF by whether text exists, and other keys are converted by
        /// RetornaStringControle and treated as a Tag.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                if (TxtFiltro.Text.Length > 0)
                {
                    TxtFiltro.Text = string.Empty;
                }
                else if (OnFechar != null)
                {
                    // If no one listens to OnFechar, DadosProc is kept for the next use.
                    OnFechar(DadosProc);
                    DadosProc = null;
                }
            }
            else if (xEvTecla.Key == Key.Enter)
                Registro_Envia_Tecla(TxtFiltro.Text.Length > 0 ? "ComCPF" : "SemCPF");
            else if (xEvTecla.Key == Key.Back)
                Registro_Envia_Tecla("Backspace");
            else
            {
                string xNumeroEscolhido = JalviVan.Fit.Code.Configuracoes.RetornaStringControle("", xEvTecla, true, false);
                Registro_Envia_Tecla(xNumeroEscolhido);
            }
        }

        #endregion MÉTODOS

        #region CONSTRUTOR
        public BuscarClientesAutoatendimento()
        {
            QueryResultado = null;
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this);
            ImgVoltar.Loaded += new RoutedEventHandler(JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded);

            // Tenant and connection are set once here; Registro_ConfirmarCliente only changes the
            // search fields.
            xCad = new Cadastro_Dados();
            xCad.Id_Master = Configuracoes.Id_Master;
            xCad.Id_LojaMaster = Configuracoes.Id_Loja;
            xCad.StringConexao = Configuracoes.StringConexao;
        }
        #endregion CONSTRUTOR

        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            var source = PresentationSource.FromDependencyObject(this);
            KeyEventArgs xEventos = new KeyEventArgs(Keyboard.PrimaryDevice, source, 0, Key.Escape)
            {
                RoutedEvent = Keyboard.KeyDownEvent
            };
            ManipulaTeclaForm(xEventos);
            // Unlike the keyboard Escape path, the back button also refreshes the customer
            // display.
            Registro_Display();
        }

        private void xTecla_Selecionada(object sender, RoutedEventArgs e)
        {
            // Keypad buttons carry their key value, such as a digit, "ComCPF", "SemCPF" or
            // "Backspace", in Tag.
            Registro_Envia_Tecla(((Button)sender).Tag);
        }
    }
}
