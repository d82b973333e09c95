/*
 * Searches customer records by document or by name and reports the chosen customer to the host
 * through OnSelecionou, together with the DadosProc the host left before opening the screen.
 * Registro_Localizar decides between selecting directly and showing a list: a single match is
 * taken at once, a valid document with no match becomes the default customer carrying that
 * document, and other results fill LstClientes. Enter, double click and the select button all lead
 * to Registro_SelecionarLista, which falls back to a new search when nothing is selected. Escape
 * and the close button hand DadosProc back through OnFechar without clearing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clCadastro;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Busca de clientes por documento ou nome; um documento sem cadastro segue como consumidor
    /// com o documento informado.
    /// </summary>
    public partial class BuscarClientes : UserControl
    {
        public delegate void Selecionou(int xIdCadastro, string xDocumento, string xNome, bool xLocalizou, XElement xDadosProc, string xCartao);
        public event Selecionou OnSelecionou;

        public delegate void Fechar(XElement xDadosProc);
        public event Fechar OnFechar;

        public delegate void EditarCliente(XElement xDadosProc, bool xAberturaSilenciosa);
        public event EditarCliente OnEditarCliente;

        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// What the host was doing when it asked for the customer; handed back with the choice.
        /// </summary>
        public XElement DadosProc = null;

        /// <summary>
        /// This list wrapper's ToString supplies the formatted document and the name shown in each
        /// row.
        /// </summary>
        private class Cliente
        {
            public Cadastro_Dados Dados { get; set; }
            public override string ToString() => Funcoes.FormataDocumento(Dados.Doc) + " - " + Dados.XNome;
        }

        public BuscarClientes()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// Runs when the screen opens: it empties the filter and the list, refreshes the display
        /// and puts the cursor on the filter.
        /// </summary>
        public void RegistroInicial()
        {
            Registro_Limpar();
            TxtFiltro.Focus();
        }

        public void Registro_Limpar()
        {
            TxtFiltro.Text = string.Empty;
            LstClientes.ItemsSource = null;
            Registro_Display();
        }

        public void Registro_ValidarTeclado()
        {
            // Asks for keyboard type 2 when the virtual keyboard is enabled in the configuration,
            // and for -1 otherwise.
            OnTecladoVirtual?.Invoke(Configuracoes.TecladoVirtual ? 2 : -1);
        }

        private void Registro_Localizar()
        {
            string xFiltro = TxtFiltro.Text.Trim();
            // A filter that validates as a document is searched by its alphanumeric characters
            // with the name left empty, so a formatted document loses its dots and dashes first.
            // Any other text is searched as a name.
            bool xDocumento = Funcoes.ValidaDocumento(xFiltro);
            Cadastro_Dados xCad = new Cadastro_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Doc = xDocumento ? Converte.ToAlphaNumericString(xFiltro) : string.Empty,
                XNome = xDocumento ? string.Empty : xFiltro
            };

            try
            {
                Configuracoes.MostrarCarregando("Procurando Clientes", "Estamos Procurando os Clientes que mais se adequam ao Filtro Escolhido");
                // A null search result is treated as an empty list. The loading indicator is
                // hidden before any branch runs, including the branches that select and raise
                // OnSelecionou.
                List<Cadastro_Dados> xClientes = xCad.Registro_LocalizarLista(Configuracoes.Id_Cliente_Padrao) ?? new List<Cadastro_Dados>();
                Configuracoes.OcultarCarregando();

                // A valid document with no match is not an error: it goes on as the default
                // customer named Consumidor with xLocalizou false. A name with no match falls to
                // the warning in the else branch, and exactly one match is chosen without showing
                // the list.
                if (xClientes.Count == 0 && xDocumento)
                    Registro_Selecionar(Configuracoes.Id_Cliente_Padrao, Converte.ToAlphaNumericString(xFiltro), "Consumidor", false, string.Empty);
                else if (xClientes.Count == 1)
                    Registro_Selecionar(xClientes[0].IdCadastro, xClientes[0].Doc, xClientes[0].XNome, true, xClientes[0].NumCartao);
                else
                {
                    LstClientes.ItemsSource = xClientes.Select(x => new Cliente { Dados = x }).ToList();
                    // Several matches fill the list with the first row preselected, so Enter picks
                    // it at once.
                    if (xClientes.Count > 0)
                        LstClientes.SelectedIndex = 0;
                    else
                        Configuracoes.MostrarMensagem("Seleção de Cliente", "Nenhum cliente foi localizado.", Mensagem.TpMensagem.Alerta);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.OcultarCarregando();
                Configuracoes.MostrarMensagem("Seleção de Cliente", "Erro ao localizar clientes. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        private void Registro_Selecionar(int xIdCadastro, string xDocumento, string xNome, bool xLocalizou, string xCartao)
        {
            // The pending data goes with the choice once and is not reused by a later one.
            var xDadosProc = DadosProc;
            DadosProc = null;
            // DadosProc is cleared before the event, so a handler that stores new pending data
            // during OnSelecionou keeps it.
            OnSelecionou?.Invoke(xIdCadastro, xDocumento, xNome, xLocalizou, xDadosProc, xCartao);
        }

        private void Registro_SelecionarLista()
        {
            // With nothing selected, for example after the list was cleared, this runs a search
            // instead of selecting.
            if (LstClientes.SelectedItem is Cliente xCliente)
                Registro_Selecionar(xCliente.Dados.IdCadastro, xCliente.Dados.Doc, xCliente.Dados.XNome, true, xCliente.Dados.NumCartao);
            else
                Registro_Localizar();
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                // Unlike a selection, Escape returns DadosProc to the host without clearing it.
                OnFechar?.Invoke(DadosProc);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                // Enter searches while the filter has focus or the list is empty, and otherwise
                // takes the highlighted customer.
                if (TxtFiltro.IsFocused || LstClientes.Items.Count == 0)
                    Registro_Localizar();
                else
                    Registro_SelecionarLista();
                xEvTecla.Handled = true;
            }
            else
                ListaTeclas.Mover(LstClientes, xEvTecla);
        }

        public void Registro_Display()
        {
            try
            {
                // Writes the typed filter to the display device. Any exception from the device is
                // ignored, so a missing or failing display does not stop the search.
                clDispositivos.EscreverDisplay("CLIENTE: " + TxtFiltro.Text + "_", 1, Alinhamento.Orientacao.Esquerda, 131, false);
            }
            catch
            {
            }
        }

        private void TxtFiltro_GotFocus(object sender, RoutedEventArgs e)
        {
            OnTecladoVirtual?.Invoke(2);
        }

        private void LstClientes_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Registro_SelecionarLista();
        }

        private void BtnConsumidor_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the no-match path in Registro_Localizar, this default customer goes out with
            // an empty document and xLocalizou true.
            Registro_Selecionar(Configuracoes.Id_Cliente_Padrao, string.Empty, "Consumidor", true, string.Empty);
        }

        private void BtnEditar_Click(object sender, RoutedEventArgs e)
        {
            // The edit request passes DadosProc with xAberturaSilenciosa false, and DadosProc
            // stays set here.
            OnEditarCliente?.Invoke(DadosProc, false);
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke(DadosProc);
        }

        private void BtnSelecionar_Click(object sender, RoutedEventArgs e)
        {
            Registro_SelecionarLista();
        }
    }
}
