/*
 * Coordinates five child controls on one screen. ListaComandas1, ListaItens1 and Acompanhamento1
 * appear one at a time as tabs picked by RdComandas, RdItens and RdAcompanhamentos, MicroTerminal1
 * holds the current order, and PrePagamento1 is shown over them when opened. The constructor wires
 * the children's events to handlers that pass order ids between them and call Registro_Localizar
 * so the lists follow the order loaded in MicroTerminal1. Tag holds the child that currently owns
 * the keyboard, Registro_MostrarAbaSelecionada keeps it in step with the checked radio button, and
 * ManipulaTeclaForm routes keys by it. Before a search request from MicroTerminal1 is raised to
 * the host, GetXMLTelas writes the tab state into the request XML, and SetXMLTelas can rebuild the
 * screen from that XML.
 */
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Code;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;

namespace JalviVan.Fit.Controls
{
    public partial class BuscarComandas : UserControl
    {

        /// <summary>
        /// Raised on F12 outside pre-payment and by BtnFechar_Click, both through a
        /// null-conditional invoke, so having no subscriber is allowed.
        /// </summary>
        public delegate void OnFecharTela();
        public event OnFecharTela FecharTela;
        /// <summary>
        /// The four search events below receive the XElement from MicroTerminal1 after GetXMLTelas
        /// has appended the tab state, so the host holds what SetXMLTelas needs to restore the
        /// screen.
        /// </summary>
        public delegate void OnMostrarBuscarClientes(XElement xDadosProc);
        public event OnMostrarBuscarClientes MostrarBuscarClientes;
        public delegate void OnMostrarBuscarProduto(XElement xDadosProc);
        public event OnMostrarBuscarProduto MostrarBuscarProduto;
        public delegate void OnMostrarGradeProduto(XElement xDadosProc);
        public event OnMostrarGradeProduto MostrarGradeProduto;
        public delegate void OnMostrarBuscarVendedor(XElement xDadosProc);
        public event OnMostrarBuscarVendedor MostrarBuscarVendedor;
        /// <summary>
        /// Relays MicroTerminal1.Finalizar unchanged; the first argument is the terminal's
        /// xErroImportacao value.
        /// </summary>
        public delegate void OnFinalizarPedido(bool xCancelarVenda, XElement xXmlRec);
        public event OnFinalizarPedido FinalizarPedido;
        /// <summary>
        /// Invoked directly rather than with ?.Invoke in PrePagamento1_OnTecladoVirtual, so a
        /// handler is expected to be attached before PrePagamento1 raises its keyboard request.
        /// </summary>
        public delegate void TecladoVirtual(int xTpTeclado);
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// This and the following properties are pass-throughs to MicroTerminal1; each setter does
        /// nothing while MicroTerminal1 is still null.
        /// </summary>
        public int TpMov
        {
            get { return this.MicroTerminal1.TpMov; }
            set
            {
                if (this.MicroTerminal1 != null)
                    this.MicroTerminal1.TpMov = value;
            }
        }

        /// <summary>
        /// The setter runs the nullable value through CGuid before storing it; the getter returns
        /// MicroTerminal1.IdMov as it is.
        /// </summary>
        public Guid? IdMov
        {
            get { return this.MicroTerminal1.IdMov; }
            set
            {
                if (this.MicroTerminal1 != null)
                    this.MicroTerminal1.IdMov = value.CGuid();
            }
        }

        public int IdCadastro
        {
            get { return this.MicroTerminal1.IdCadastro; }
            set
            {
                if (this.MicroTerminal1 != null)
                    this.MicroTerminal1.IdCadastro = value;
            }
        }

        /// <summary>
        /// Maps onto MicroTerminal1.IdTransp; the setter also passes the int through CInt.
        /// </summary>
        public int IdTransportadora
        {
            get { return this.MicroTerminal1.IdTransp; }
            set
            {
                if (this.MicroTerminal1 != null)
                    this.MicroTerminal1.IdTransp = value.CInt();
            }
        }

        public int IdTabPreco
        {
            get { return this.MicroTerminal1.IdTabPreco; }
            set
            {
                if (this.MicroTerminal1 != null)
                    this.MicroTerminal1.IdTabPreco = value.CInt();
            }
        }

        public string Documento
        {
            // Reading applies ToAlphaNumericString to DocCadastro, while writing stores
            // value.CString(), so reads and writes use different conversions.
            get { return this.MicroTerminal1.DocCadastro.ToAlphaNumericString(); }
            set
            {
                if (this.MicroTerminal1 != null)
                    this.MicroTerminal1.DocCadastro = value.CString();
            }
        }

        public int IdVendedor
        {
            get { return this.MicroTerminal1.IdVendedor; }
            set
            {
                if (this.MicroTerminal1 != null)
                    this.MicroTerminal1.IdVendedor = value;
            }
        }

        public BuscarComandas()
        {
            InitializeComponent();

            // Colours are set up before any child event is subscribed, so no handler can run
            // against an uncoloured control.
            Configuracoes.Cor_PDV.InicializarCores(this, null);

            ImgVoltar.Loaded += new RoutedEventHandler(Configuracoes.Cor_PDV.ImageTerciaria_Loaded);


            // Selecting, importing and cancelling in the order list are all answered through
            // MicroTerminal1 or ListaItens1.
            ListaComandas1.LocalizarItens += new Terminal.ListaComandas.OnLocalizarItens(ListaComandas1_LocalizarItens);
            ListaComandas1.ImportarPedido += new Terminal.ListaComandas.OnImportarPedido(ListaComandas1_ImportarPedido);
            ListaComandas1.CancelarPedido += new Terminal.ListaComandas.OnCancelarPedido(ListaComandas1_CancelarPedido);

            // Item-list events either feed status text and reloads back to MicroTerminal1 or move
            // between tabs.
            ListaItens1.DefineRetorno += new Terminal.ListaItens.OnDefineRetorno(ListaItens1_DefineRetorno);
            ListaItens1.PedidoAlterado += new Terminal.ListaItens.OnPedidoAlterado(ListaItens1_PedidoAlterado);
            ListaItens1.ShowItensAcomp += new Terminal.ListaItens.OnShowItensAcomp(ListaItens1_ShowItensAcomp);
            ListaItens1.FecharTela += new Terminal.ListaItens.OnFecharTela(ListaItens1_FecharTela);

            Acompanhamento1.DefineRetorno += new Terminal.Acompanhamento.OnDefineRetorno(Acompanhamento1_DefineRetorno);
            Acompanhamento1.FecharTela += new Terminal.Acompanhamento.OnFecharTela(Acompanhamento1_FecharTela);
            Acompanhamento1.RegistroSalvo += new Terminal.Acompanhamento.OnRegistroSalvo(Acompanhamento1_RegistroSalvo);

            // The four search requests share one pattern: record the tab state, then raise the
            // matching public event.
            MicroTerminal1.ChamarBuscaCliente += new Terminal.MicroTerminal.OnChamarBuscaCliente(MicroTerminal1_ChamarBuscaCliente);
            MicroTerminal1.ChamarBuscaProduto += new Terminal.MicroTerminal.OnChamarBuscaProduto(MicroTerminal1_ChamarBuscaProduto);
            MicroTerminal1.ChamarGradeProduto += new Terminal.MicroTerminal.OnChamarGradeProduto(MicroTerminal1_ChamarGradeProduto);
            MicroTerminal1.ChamarAlterarVendedor += new Terminal.MicroTerminal.OnChamarAlterarVendedor(MicroTerminal1_ChamarAlterarVendedor);
            MicroTerminal1.AtualizarPedido += new Terminal.MicroTerminal.OnAtualizarPedido(MicroTerminal1_AtualizarPedido);
            MicroTerminal1.Finalizar += new Terminal.MicroTerminal.OnFinalizar(MicroTerminal1_Finalizar);
            MicroTerminal1.AbrirPrePagamento += new Terminal.MicroTerminal.OnAbrirPrePagamento(MicroTerminal1_AbrirPrePagamento);
            MicroTerminal1.LimparTelas += new Terminal.MicroTerminal.OnLimparTelas(MicroTerminal1_LimparTelas);

            // PrePagamento1 only reports cancel and keyboard requests; opening it comes from
            // MicroTerminal1_AbrirPrePagamento.
            PrePagamento1.OnCancelar += new Terminal.PrePagamento.Cancelar(PrePagamento1_OnCancelar);
            PrePagamento1.OnTecladoVirtual += new Terminal.PrePagamento.TecladoVirtual(PrePagamento1_OnTecladoVirtual);
        }

        private void PrePagamento1_OnTecladoVirtual(int xTpTeclado)
        {
            // PrePagamento1's keyboard type is forwarded to the host unchanged.
            this.OnTecladoVirtual(xTpTeclado);
        }

        private void PrePagamento1_OnCancelar()
        {
            // Hiding the overlay and setting Tag back to ListaComandas1 ends the period in which
            // ManipulaTeclaForm sends every key to PrePagamento1.
            this.PrePagamento1.Visibility = Visibility.Collapsed;
            this.Tag = ListaComandas1;
            // The list is reloaded with id 0, and tab 0 is reapplied, which also sets Tag again
            // from the checked radio.
            this.ListaComandas1.Registro_Localizar(0);
            Registro_MostrarAbaSelecionada(0);
        }

        private void MicroTerminal1_AbrirPrePagamento(int xIdPedido)
        {
            this.PrePagamento1.Visibility = Visibility.Visible;
            // While Tag is PrePagamento1, ManipulaTeclaForm hands every key to it, including F12
            // and Escape, until PrePagamento1_OnCancelar resets Tag.
            this.Tag = this.PrePagamento1;

            this.PrePagamento1.Registro_Inicial(xIdPedido);
        }

        /// <summary>
        /// Requires xElement to contain a "microterminal" child, because each Add is made on
        /// Element("microterminal") without a null check.
        /// </summary>
        private void GetXMLTelas(XElement xElement)
        {
            // Comandas and itens are exclusive here, but acompanhamentos is tested separately. If
            // none of the three is checked, no telaselecao element is written, and SetXMLTelas
            // reads telaselecao without a null check.
            if (RdComandas.IsChecked.GetValueOrDefault())
            {
                xElement.Element("microterminal").Add(new XElement("telaselecao", "comandas"));
            }
            else if (RdItens.IsChecked.GetValueOrDefault())
            {
                xElement.Element("microterminal").Add(new XElement("telaselecao", "itens"));
            }

            if (RdAcompanhamentos.IsChecked.GetValueOrDefault())
            {
                xElement.Element("microterminal").Add(new XElement("telaselecao", "acompanhamentos"));
                xElement.Element("microterminal").Add(new XElement("acompvisible", "true"));
                // idItem and descItem are written only in this branch; SetXMLTelas reads them back
                // only when acompvisible is "true".
                xElement.Element("microterminal").Add(new XElement("idItem", this.Acompanhamento1.IdPedidoItem));
                xElement.Element("microterminal").Add(new XElement("descItem", this.Acompanhamento1.DescItem));
            }
            else
            {
                xElement.Element("microterminal").Add(new XElement("acompvisible", "false"));
            }

        }

        /// <summary>
        /// Expects microterminal/pedido/idPedido and microterminal/telaselecao to be present. Only
        /// acompvisible is optional, because it is read through ?.Value.
        /// </summary>
        public void SetXMLTelas(XElement xElement)
        {
            bool TelaComandasSel = false;
            bool TelaItensSel = false;
            bool TelaAcompanhamentos = false;
            int IdPedido = xElement.Element("microterminal").Element("pedido").Element("idPedido").Value.CInt();
            int IdPedidoItem = 0;
            string DescPedidoItem = string.Empty;

            if (xElement.Element("microterminal").Element("telaselecao").Value.CString() == "comandas") TelaComandasSel = true;
            if (xElement.Element("microterminal").Element("telaselecao").Value.CString() == "itens") TelaItensSel = true;
            if (xElement.Element("microterminal").Element("telaselecao").Value.CString() == "acompanhamentos") TelaAcompanhamentos = true;
            // Without acompvisible, or with any value other than "true", the item id stays 0 and
            // the description stays empty.
            if (xElement.Element("microterminal").Element("acompvisible")?.Value.CString() == "true")
            {
                IdPedidoItem = xElement.Element("microterminal").Element("idItem").Value.CInt();
                DescPedidoItem = xElement.Element("microterminal").Element("descItem").Value.CString();
            }

            // The order is loaded into MicroTerminal1 before any tab is shown, because tab 0 reads
            // MicroTerminal1.IdPedido to decide whether RdItens is visible.
            this.MicroTerminal1.Registro_LocalizarPedido(IdPedido);

            if (TelaComandasSel)
            {
                this.ListaComandas1.Registro_Localizar(IdPedido);
                Registro_MostrarAbaSelecionada(0);
            }

            if (TelaItensSel)
            {
                this.ListaItens1.Registro_Localizar(IdPedido);
                Registro_MostrarAbaSelecionada(1);
            }

            // The item list is loaded as well, so closing the accompaniments later returns to a
            // filled tab 1. Acompanhamento1 receives the restored values, e.g. idItem 7 with its
            // description.
            if (TelaAcompanhamentos)
            {
                this.ListaItens1.Registro_Localizar(IdPedido);
                this.Acompanhamento1.Registro_Preencher(IdPedidoItem, DescPedidoItem);
                Registro_MostrarAbaSelecionada(2);
            }

        }

        /// <summary>
        /// Selecting the order already loaded in MicroTerminal1 opens the items tab. Selecting a
        /// different one loads it without leaving the list. For example, with order 12 loaded,
        /// picking 15 loads 15; picking 15 again shows tab 1.
        /// </summary>
        private void ListaComandas1_LocalizarItens(int xIdPedido)
        {
            if (this.MicroTerminal1.IdPedido == xIdPedido)
            {
                this.ListaItens1.Registro_Localizar(xIdPedido);
                Registro_MostrarAbaSelecionada(1);
            }
            else
            {
                this.MicroTerminal1.Registro_LocalizarPedido(xIdPedido);
                this.ListaItens1.Registro_Localizar(xIdPedido);
            }
        }

        private void ListaComandas1_ImportarPedido(int xIdPedido)
        {
            // Import and cancel are handed to MicroTerminal1 with the chosen id; no tab changes
            // here.
            this.MicroTerminal1.Registro_ThreadFnImportarPedido(xIdPedido);
        }
        private void ListaComandas1_CancelarPedido(int xIdPedido)
        {
            this.MicroTerminal1.Registro_ThreadFnCancelarPedido(xIdPedido);
        }

        /// <summary>
        /// After an item change the order is reloaded into MicroTerminal1. The order list is
        /// refreshed only if its tab is checked.
        /// </summary>
        private void ListaItens1_PedidoAlterado(int xIdPedido)
        {
            this.MicroTerminal1.Registro_LocalizarPedido(xIdPedido);

            if (RdComandas.IsChecked.Value)
            {
                this.ListaComandas1.Registro_Localizar(xIdPedido);
            }
        }

        private void ListaItens1_DefineRetorno(int xStatus, string xTexto)
        {
            // Status codes and messages from both ListaItens1 and Acompanhamento1 are shown
            // through MicroTerminal1.
            this.MicroTerminal1.Registro_DefineRetorno(xStatus, xTexto);
        }

        private void ListaItens1_ShowItensAcomp(int xIdItem, string xDescProduto)
        {
            // The tab is switched before filling, so Tag already points at Acompanhamento1 when it
            // receives the item.
            Registro_MostrarAbaSelecionada(2);

            this.Acompanhamento1.Registro_Preencher(xIdItem, xDescProduto);
        }

        private void ListaItens1_FecharTela()
        {
            // Returning to tab 0 repositions the order list on the order still held by
            // MicroTerminal1.
            Registro_MostrarAbaSelecionada(0);
            this.ListaComandas1.Registro_Localizar(this.MicroTerminal1.IdPedido);
        }

        private void Acompanhamento1_DefineRetorno(int xStatus, string xTexto)
        {
            this.MicroTerminal1.Registro_DefineRetorno(xStatus, xTexto);
        }

        private void Acompanhamento1_FecharTela()
        {
            // Closing accompaniments returns to tab 1 and reloads the items of the current order.
            Registro_MostrarAbaSelecionada(1);
            this.ListaItens1.Registro_Localizar(this.MicroTerminal1.IdPedido);
        }

        private void Acompanhamento1_RegistroSalvo()
        {
            // The order is reloaded only when one is loaded, i.e. when IdPedido is above 0.
            if (this.MicroTerminal1.IdPedido > 0) this.MicroTerminal1.Registro_LocalizarPedido(this.MicroTerminal1.IdPedido);
        }

        private void MicroTerminal1_ChamarAlterarVendedor(XElement xElement)
        {
            // GetXMLTelas changes the same XElement instance that is then passed to the event, so
            // the host sees the added elements.
            GetXMLTelas(xElement);
            MostrarBuscarVendedor?.Invoke(xElement);
        }
        private void MicroTerminal1_ChamarGradeProduto(XElement xElement)
        {
            GetXMLTelas(xElement);
            MostrarGradeProduto?.Invoke(xElement);
        }
        private void MicroTerminal1_ChamarBuscaProduto(XElement xElement)
        {
            GetXMLTelas(xElement);
            MostrarBuscarProduto?.Invoke(xElement);
        }
        private void MicroTerminal1_ChamarBuscaCliente(XElement xElement)
        {
            GetXMLTelas(xElement);
            MostrarBuscarClientes?.Invoke(xElement);
        }

        private void MicroTerminal1_LimparTelas()
        {
            // Clearing the terminal only resets the tabs to the order list; with no order loaded,
            // RdItens is then hidden.
            Registro_MostrarAbaSelecionada(0);
        }
        private void MicroTerminal1_Finalizar(bool xErroImportacao, XElement xXmlRec)
        {
            FinalizarPedido?.Invoke(xErroImportacao, xXmlRec);
        }

        private void MicroTerminal1_AtualizarPedido(int xIdPedido)
        {
            // If the items tab is active, it is reloaded, and tab 1 is reapplied only for an id
            // above 0; zero or a negative id reloads without relaying out.
            if (RdItens.IsChecked.Value)
            {
                this.ListaItens1.Registro_Localizar(xIdPedido);
                if (xIdPedido > 0) Registro_MostrarAbaSelecionada(1);
            }
            else if (RdComandas.IsChecked.Value)
            {
                this.ListaComandas1.Registro_Localizar(xIdPedido);
            }
        }

        /// <summary>
        /// Routing depends on Tag. While pre-payment is open, PrePagamento1 gets every key and
        /// decides Handled itself. Otherwise every key is marked handled at the end, whichever
        /// child received it.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (this.Tag == this.PrePagamento1)
            {
                this.PrePagamento1.ManipulaTeclaForm(xEvTecla);
            }
            else
            {
                // F12 closes the whole screen from any tab.
                if (xEvTecla.Key == Key.F12)
                {
                    this.FecharTela?.Invoke();
                }
                else if (xEvTecla.Key == Key.Return)
                {
                    // A non-empty MicroTerminal1.DadosTela means the terminal has pending input,
                    // so Enter goes to it instead of the tab owner.
                    if (!string.IsNullOrEmpty(MicroTerminal1.DadosTela))
                    {
                        this.MicroTerminal1.ManipulaTeclaForm(xEvTecla);
                    }
                    else
                    {
                        if (this.Tag == ListaComandas1)
                        {
                            this.ListaComandas1.ManipulaTeclaForm(xEvTecla);
                        }
                        else if (this.Tag == ListaItens1)
                        {
                            this.ListaItens1.ManipulaTeclaForm(xEvTecla);
                        }
                        else if (this.Tag == Acompanhamento1)
                        {
                            this.Acompanhamento1.ManipulaTeclaForm(xEvTecla);
                        }
                    }
                }
                else if (xEvTecla.Key == Key.Escape)
                {
                    // Escape goes to the accompaniment or item tab when they own the keyboard, and
                    // to MicroTerminal1 when the order list does.
                    if (this.Tag == Acompanhamento1)
                    {
                        this.Acompanhamento1.ManipulaTeclaForm(xEvTecla);
                    }
                    else if (this.Tag == ListaItens1)
                    {
                        this.ListaItens1.ManipulaTeclaForm(xEvTecla);
                    }
                    else
                    {
                        this.MicroTerminal1.ManipulaTeclaForm(xEvTecla);
                    }
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Tab)
                {
                    // Tab cycles through the visible tabs; see Registro_MudarTab.
                    Registro_MudarTab();
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Left || xEvTecla.Key == Key.Right || xEvTecla.Key == Key.Down || xEvTecla.Key == Key.Up)
                {
                    // Arrow keys are routed by the checked radio button rather than by Tag.
                    if (RdComandas.IsChecked.Value)
                    {
                        this.ListaComandas1.ManipulaTeclaForm(xEvTecla);
                    }
                    else if (RdItens.IsChecked.Value)
                    {
                        this.ListaItens1.ManipulaTeclaForm(xEvTecla);
                    }
                    else if (RdAcompanhamentos.IsChecked.Value)
                    {
                        this.Acompanhamento1.ManipulaTeclaForm(xEvTecla);
                    }
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Delete)
                {
                    // Delete goes to the order list whenever ListaItens1 is not the owner,
                    // including while Acompanhamento1 owns the keyboard.
                    if (this.Tag == ListaItens1)
                    {
                        this.ListaItens1.ManipulaTeclaForm(xEvTecla);
                    }
                    else
                    {
                        this.ListaComandas1.ManipulaTeclaForm(xEvTecla);
                    }
                }
                else
                {
                    // ListaItens1 gets the first try at other keys; the rest of the chain runs
                    // only if it left Handled false.
                    if (this.Tag == ListaItens1)
                    {
                        this.ListaItens1.ManipulaTeclaForm(xEvTecla);
                    }

                    if (xEvTecla.Handled == false)
                    {
                        if (this.Tag == Acompanhamento1)
                        {
                            this.Acompanhamento1.ManipulaTeclaForm(xEvTecla);
                        }
                        else
                        {
                            // On the order list only F1 goes to the list itself; every other
                            // unhandled key goes to MicroTerminal1.
                            if (this.Tag == ListaComandas1 && xEvTecla.Key == Key.F1)
                            {
                                this.ListaComandas1.ManipulaTeclaForm(xEvTecla);
                            }
                            else
                            {
                                this.MicroTerminal1.ManipulaTeclaForm(xEvTecla);
                            }
                        }
                    }
                }
                // Setting Handled here keeps the host from acting on keys this screen has already
                // routed.
                xEvTecla.Handled = true;
            }
        }

        /// <summary>
        /// Resets the screen: the order list is loaded with -1, the terminal is cleared, and tab 0
        /// is shown.
        /// </summary>
        public void Registro_Preencher()
        {
            this.ListaComandas1.Registro_Localizar(-1);
            this.MicroTerminal1.Registro_Limpar();
            Registro_MostrarAbaSelecionada(0);
        }

        /// <summary>
        /// Shows tab 0, 1 or 2. Any other value changes no tab but still reruns the button layout
        /// and the Tag update below.
        /// </summary>
        private void Registro_MostrarAbaSelecionada(int xTpTela)
        {
            switch (xTpTela)
            {
                case 0:
                    this.RdComandas.IsChecked = true;
                    this.RdItens.Visibility = Visibility.Collapsed;
                    // On the order list the items tab appears only when MicroTerminal1 has an
                    // order above 0 loaded.
                    if (this.MicroTerminal1.IdPedido > 0)
                    {
                        this.RdItens.Visibility = Visibility.Visible;
                    }
                    this.RdAcompanhamentos.Visibility = Visibility.Collapsed;
                    this.ListaComandas1.Visibility = Visibility.Visible;
                    this.ListaItens1.Visibility = Visibility.Collapsed;
                    this.Acompanhamento1.Visibility = Visibility.Collapsed;
                    break;

                case 1:
                    this.RdItens.IsChecked = true;
                    this.RdItens.Visibility = Visibility.Visible;
                    this.RdAcompanhamentos.Visibility = Visibility.Collapsed;
                    this.ListaComandas1.Visibility = Visibility.Collapsed;
                    this.ListaItens1.Visibility = Visibility.Visible;
                    this.Acompanhamento1.Visibility = Visibility.Collapsed;
                    break;

                case 2:
                    this.RdAcompanhamentos.IsChecked = true;
                    this.RdItens.Visibility = Visibility.Visible;
                    this.RdAcompanhamentos.Visibility = Visibility.Visible;
                    this.ListaComandas1.Visibility = Visibility.Collapsed;
                    this.ListaItens1.Visibility = Visibility.Collapsed;
                    this.Acompanhamento1.Visibility = Visibility.Visible;
                    break;
            }

            // The buttons share six grid columns. Three visible buttons span 2 each at columns 0,
            // 2 and 4. Two span 3 each at 0 and 3. Order list alone spans all 6.
            if (this.RdAcompanhamentos.Visibility == Visibility.Visible)
            {
                Grid.SetColumnSpan(this.RdComandas, 2);
                Grid.SetColumnSpan(this.RdItens, 2);
                Grid.SetColumnSpan(this.RdAcompanhamentos, 2);

                Grid.SetColumn(RdComandas, 0);
                Grid.SetColumn(RdItens, 2);
                Grid.SetColumn(RdAcompanhamentos, 4);
            }
            else if (this.RdComandas.Visibility == Visibility.Visible && this.RdItens.Visibility == Visibility.Visible)
            {
                Grid.SetColumnSpan(this.RdComandas, 3);
                Grid.SetColumnSpan(this.RdItens, 3);

                Grid.SetColumn(RdComandas, 0);
                Grid.SetColumn(RdItens, 3);
            }
            else if (this.RdComandas.Visibility == Visibility.Visible && this.RdItens.Visibility == Visibility.Collapsed)
            {
                Grid.SetColumnSpan(this.RdComandas, 6);

                Grid.SetColumn(RdComandas, 0);
            }

            // Tag follows the checked radio, so keyboard ownership always matches the tab just
            // shown.
            if (RdComandas.IsChecked.GetValueOrDefault())
            {
                this.Tag = ListaComandas1;
            }
            else if (RdItens.IsChecked.GetValueOrDefault())
            {
                this.Tag = ListaItens1;
            }
            else if (RdAcompanhamentos.IsChecked.GetValueOrDefault())
            {
                this.Tag = Acompanhamento1;
            }
        }

        /// <summary>
        /// Reloads the visible list at the current order; the accompaniment tab is not reloaded
        /// here.
        /// </summary>
        private void Registro_ValidarAbaSelecionada()
        {
            if (this.RdComandas.IsChecked.Value)
            {
                this.ListaComandas1.Registro_Localizar(this.MicroTerminal1.IdPedido);
            }
            else if (this.RdItens.IsChecked.Value)
            {
                this.ListaItens1.Registro_Localizar(this.MicroTerminal1.IdPedido);
            }
        }

        /// <summary>
        /// Cycles tabs: orders to items if items is visible, items to accompaniments if visible or
        /// else back to orders, and accompaniments to orders.
        /// </summary>
        private void Registro_MudarTab()
        {
            // Everything is unchecked first, while Tag still names the old tab, so the fallback
            // below can tell when no move happened.
            this.RdComandas.IsChecked = false;
            this.RdItens.IsChecked = false;
            this.RdAcompanhamentos.IsChecked = false;

            if (this.Tag == ListaComandas1)
            {
                if (this.RdItens.Visibility == Visibility.Visible)
                {
                    Registro_MostrarAbaSelecionada(1);
                }
            }
            else if (this.Tag == ListaItens1)
            {
                if (this.RdAcompanhamentos.Visibility == Visibility.Collapsed)
                {
                    Registro_MostrarAbaSelecionada(0);
                }
                else
                {
                    Registro_MostrarAbaSelecionada(2);
                }
            }
            else if (this.Tag == Acompanhamento1)
            {
                Registro_MostrarAbaSelecionada(0);
            }

            // Reached with nothing checked when, for example, the order list is active but no
            // order is loaded and RdItens is hidden; tab 0 is then reapplied.
            if ((this.RdComandas.IsChecked.Value == false) && (this.RdAcompanhamentos.IsChecked.Value == false) && (this.RdItens.IsChecked.Value == false))
            {
                Registro_MostrarAbaSelecionada(0);
            }

            Registro_ValidarAbaSelecionada();
        }

        private void BtnFechar_Click(object sender, System.EventArgs e)
        {
            this.FecharTela?.Invoke();
        }

        private void RdComandas_Click(object sender, RoutedEventArgs e)
        {
            // One handler serves all three radio buttons; any sender other than RdComandas or
            // RdItens is treated as tab 2.
            Registro_MostrarAbaSelecionada(sender == RdComandas ? 0 : sender == RdItens ? 1 : 2);
            Registro_ValidarAbaSelecionada();
        }

        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Skipped before initialisation and while hidden, when the actual sizes cannot be used
            // yet.
            if (this.IsInitialized == false) return;
            if (this.IsVisible == false) return;

            double DImagemLayoutLarguraMin = 1280;
            double DImagemLayoutAlturaMin = 780;

            // Wider than 1600 uses a base of 1400x1100, otherwise 1280x780; the base ratio is
            // compared with the control's own ratio.
            if (this.ActualWidth > 1600)
            {
                DImagemLayoutLarguraMin = 1400;
                DImagemLayoutAlturaMin = 1100;
            }
            else
            {
                DImagemLayoutLarguraMin = 1280;
                DImagemLayoutAlturaMin = 780;
            }

            double MinDimensao = DImagemLayoutLarguraMin / DImagemLayoutAlturaMin;

            if ((this.ActualWidth / ActualHeight) > MinDimensao)
            {
                // A wider screen stretches only the width. At 1920x1080 the base is 1400x1100 with
                // ratio 1.2727 and the actual ratio is 1.7778, so the width is 1400 × 1.5051 ≈
                // 2107 and the height stays 1100.
                this.BrdLayout.Width = DImagemLayoutLarguraMin * (1 + ((this.ActualWidth / ActualHeight) - MinDimensao));
                this.BrdLayout.Height = DImagemLayoutAlturaMin;
            }
            else
            {
                this.BrdLayout.Width = DImagemLayoutLarguraMin;
                // A narrower screen stretches only the height. At 1280x1024 the base is 1280x780
                // with ratio 1.6410 and the actual ratio is 1.25, so the height is 780 × 1.3910 ≈
                // 1085.
                this.BrdLayout.Height = DImagemLayoutAlturaMin * (1 + (MinDimensao - (this.ActualWidth / ActualHeight)));
            }
        }

    }

}
