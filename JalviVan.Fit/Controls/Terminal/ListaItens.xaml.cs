/*
 * Lists the items of one terminal-server order and lets the user open an item's accompaniments or
 * cancel all or part of an item through the embedded QtdeItem1 quantity panel. Registro_Localizar
 * loads the order and remembers its id. Delete or the cancel button opens QtdeItem1, and that
 * panel's Confirmar event runs the server cancellation, raises PedidoAlterado and reloads the same
 * order. Progress goes to subscribers through DefineRetorno. Keys arrive through
 * ManipulaTeclaForm, which hands every key to the panel while it is visible.
 */
namespace JalviVan.Fit.Controls.Terminal
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ServiceModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using JalviVan.Fit.Code;
    using JalviVan.Ecommerce.Controls.TerminalServerConnection;
    using TorleRix.Util;

    /// <summary>
    /// Itens de um pedido (comanda) do servidor de terminais: abre os acompanhamentos de um item e
    /// cancela itens ainda não enviados.
    /// </summary>
    public partial class ListaItens : UserControl
    {
        /// <summary>
        /// Status 1 when work starts, 2 on success and 3 on error, as Acompanhamento reports.
        /// </summary>
        public delegate void OnDefineRetorno(int xStatus, string xTexto);
        /// <summary>
        /// Each server call raises it once with 1 and then once with 2 or 3; Registro_Localizar
        /// raises nothing when the order id is not positive.
        /// </summary>
        public event OnDefineRetorno DefineRetorno;

        public delegate void OnPedidoAlterado(int xIdPedido);
        /// <summary>
        /// Raised only after a successful cancellation, with the id from the last
        /// Registro_Localizar, just before the list is reloaded.
        /// </summary>
        public event OnPedidoAlterado PedidoAlterado;

        public delegate void OnShowItensAcomp(int xIdItem, string xDescProduto);
        /// <summary>
        /// The control does not show accompaniments itself; it hands the selected item's id and
        /// product description to the subscriber.
        /// </summary>
        public event OnShowItensAcomp ShowItensAcomp;

        public delegate void OnFecharTela();
        /// <summary>
        /// Raised by the Voltar button and by Escape, but Escape only counts while the quantity
        /// panel is hidden.
        /// </summary>
        public event OnFecharTela FecharTela;

        /// <summary>
        /// One list row: Quantidade is kept to compare with the quantity the user confirms, and
        /// Descricao is the text the list displays.
        /// </summary>
        private class Item
        {
            public int IdItem { get; set; }
            public string DescProduto { get; set; }
            public decimal Quantidade { get; set; }
            public string Descricao { get; set; }
        }

        /// <summary>
        /// Set by every Registro_Localizar call, even with a non-positive id, and reused to reload
        /// the same order after a cancellation.
        /// </summary>
        private int IdPedido;

        public ListaItens()
        {
            InitializeComponent();
            Configuracoes.Cor_PDV.InicializarCores(this, null);

            QtdeItem1.Confirmar += QtdeItem1_Confirmar;
            // Closing the panel this way only collapses it; no cancellation is sent.
            QtdeItem1.FecharTela += () => QtdeItem1.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Builds a new client for every call, pointed at Configuracoes.WsTerminalServer, with
        /// one-hour send and receive timeouts and the largest message size so big DataTable replies
        /// are accepted.
        /// </summary>
        private TerminalClient Cliente()
        {
            BasicHttpBinding xBinding = new BasicHttpBinding();
            xBinding.SendTimeout = new TimeSpan(1, 0, 0);
            xBinding.ReceiveTimeout = new TimeSpan(1, 0, 0);
            xBinding.MaxReceivedMessageSize = 2147483647;
            xBinding.MaxBufferSize = int.MaxValue;
            return new TerminalClient(xBinding, new EndpointAddress(Configuracoes.WsTerminalServer));
        }

        /// <summary>
        /// Loads the items of the order from the terminal server.
        /// </summary>
        public void Registro_Localizar(int xIdPedido)
        {
            IdPedido = xIdPedido;
            TxtTitulo.Text = "Pedido " + xIdPedido.ToString();
            // Cleared before the lookup so an id of zero or a failed call leaves an empty list
            // instead of the previous order's items.
            LstItens.ItemsSource = null;
            if (xIdPedido <= 0)
                return;

            DefineRetorno?.Invoke(1, "Buscando Itens do Pedido");
            try
            {
                DataTable xItens = Cliente().LocalizarPedidoItens(Configuracoes.Login_Master, xIdPedido, -1, -1, out string xRetTexto, out int xRetNumero);
                // A return number of 1 is the server's own failure, and its text is passed on with
                // status 3.
                if (xRetNumero == 1)
                {
                    DefineRetorno?.Invoke(3, xRetTexto);
                    return;
                }

                List<Item> xLista = new List<Item>();
                // A null table counts as no rows, so the list ends up empty and success is still
                // reported.
                foreach (DataRow xRow in xItens?.Rows ?? new DataTable().Rows)
                {
                    // Example: ped_qCom 2.500 and product "Suco" give "2.5 x Suco  " followed by
                    // ped_vProd as formatted by RetornaValor; any non-zero ped_indStatus appends "
                    // (Cancelado)", and such items stay listed and selectable.
                    xLista.Add(new Item
                    {
                        IdItem = Converte.CInt(xRow["ped_idItem"]),
                        DescProduto = Converte.CString(xRow["ped_descProduto"]),
                        Quantidade = Converte.CDecimal(xRow["ped_qCom"], 3),
                        Descricao = Converte.CDecimal(xRow["ped_qCom"], 3).ToString("0.###") + " x " + Converte.CString(xRow["ped_descProduto"])
                                    + "  " + Configuracoes.RetornaValor(Converte.CDecimal(xRow["ped_vProd"], 2), 2)
                                    + (Converte.CInt(xRow["ped_indStatus"]) != 0 ? "  (Cancelado)" : string.Empty)
                    });
                }
                LstItens.ItemsSource = xLista;
                // Selecting the first row lets Enter and Delete act right after loading, without a
                // click.
                if (xLista.Count > 0)
                    LstItens.SelectedIndex = 0;
                DefineRetorno?.Invoke(2, "Comando executado com Sucesso!");
            }
            catch (Exception ex)
            {
                DefineRetorno?.Invoke(3, "Erro ao Executar o Comando. Detalhe: " + ex.Message);
            }
        }

        private void Registro_MostrarAcompanhamentos()
        {
            // With no selection, nothing is raised.
            if (LstItens.SelectedItem is Item xItem)
                ShowItensAcomp?.Invoke(xItem.IdItem, xItem.DescProduto);
        }

        /// <summary>
        /// Asks how much of the selected item to cancel (QtdeItem, mode 0).
        /// </summary>
        private void Registro_CancelarItem()
        {
            if (!(LstItens.SelectedItem is Item xItem))
                return;

            // Mode 0 with the item's current quantity; the panel stays visible until it confirms
            // or closes itself.
            QtdeItem1.Inicializar(0, xItem.IdItem, xItem.DescProduto, xItem.Quantidade);
            QtdeItem1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// The whole quantity cancels the item; less cancels that part of it.
        /// </summary>
        private void QtdeItem1_Confirmar(int xTipoModal, int xIdItem, decimal xQuantidade)
        {
            // The item is found by id in the loaded list, not by the current selection. Finalizar
            // runs before the null check, so it also runs when the id is no longer listed.
            Item xItem = (LstItens.ItemsSource as List<Item>)?.Find(x => x.IdItem == xIdItem);
            QtdeItem1.Finalizar();
            if (xItem == null)
                return;

            DefineRetorno?.Invoke(1, "Cancelando o Item");
            try
            {
                string xRetTexto;
                int xRetNumero;
                // Example: item quantity 3; confirming 3 or more cancels the whole item, while 1.5
                // cancels 1.5 of it. Any amount below 3, zero included, takes the partial path.
                if (xQuantidade >= xItem.Quantidade)
                    Cliente().PedidoItensCancelar(Configuracoes.Login_Master, xIdItem, out xRetTexto, out xRetNumero);
                else
                    Cliente().PedidoItensCancelarParcial(Configuracoes.Login_Master, xIdItem, xQuantidade, out xRetTexto, out xRetNumero);
                if (xRetNumero == 1)
                {
                    DefineRetorno?.Invoke(3, xRetTexto);
                    return;
                }
                DefineRetorno?.Invoke(2, "Item Cancelado");
                // Subscribers hear of the change first, then the list is reloaded so the new
                // status text shows.
                PedidoAlterado?.Invoke(IdPedido);
                Registro_Localizar(IdPedido);
            }
            catch (Exception ex)
            {
                DefineRetorno?.Invoke(3, "Erro ao Executar o Comando. Detalhe: " + ex.Message);
            }
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // While the quantity panel is open, every key goes to it and is marked handled, so
            // Enter, Delete and Escape never reach the list behind it.
            if (QtdeItem1.Visibility == Visibility.Visible)
            {
                QtdeItem1.ManipulaTeclaForm(xEvTecla);
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                Registro_MostrarAcompanhamentos();
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Delete)
            {
                Registro_CancelarItem();
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Escape)
            {
                // Escape is not marked handled here, so it keeps routing after the event is
                // raised.
                FecharTela?.Invoke();
            }
            else
                ListaTeclas.Mover(LstItens, xEvTecla);
        }

        private void LstItens_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Registro_MostrarAcompanhamentos();
        }

        private void BtnAcompanhamentos_Click(object sender, RoutedEventArgs e)
        {
            Registro_MostrarAcompanhamentos();
        }

        private void BtnCancelarItem_Click(object sender, RoutedEventArgs e)
        {
            Registro_CancelarItem();
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            FecharTela?.Invoke();
        }
    }
}
