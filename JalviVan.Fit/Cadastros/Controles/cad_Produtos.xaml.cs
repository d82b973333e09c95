/*
 * Edits a product record in a WPF user control: validates and saves it through Produto_Dados,
 * fills its fields, and shows its codes, recent sales, sub-items and optionals in grids.
 * Registro_Preencher is the main path: it clears the screen, reloads the record for IdProduto,
 * fills every field and refreshes the grids. Registro_PreenchePropriedades copies the fields back
 * into the shared xProd before a save, delete or stock change. Child panels (codes, code printing,
 * sales filter, kit, sub-items) are shown inside this control; while one is open, Tag holds it so
 * keystrokes go to it, and each close handler sets Tag back to null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clProduto;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Interaction logic for cad_Produtos.xaml
    /// </summary>
    public partial class cad_Produtos : UserControl, IKeyDown
    {
        /// <summary>
        /// True while the screen is being built or filled, so cmbCategoria_SelectionChanged ignores
        /// selection changes made by code and does not start the subcategory refill.
        /// </summary>
        private bool xCarregandoTela = true;
        private string TituloTela = "Produtos";
        /// <summary>
        /// Row source supplied by Show and used by Registro_Paginacao to move to the first,
        /// previous, next or last record.
        /// </summary>
        private DataTable dtGrid;
        /// <summary>
        /// Name of the id column in dtGrid, passed with it to Configuracoes.ManipulaRegistroGrid.
        /// </summary>
        private string NomeColunaId;

        /// <summary>
        /// Shared product record: loaded by Registro_Preencher, filled by
        /// Registro_PreenchePropriedades, and saved, deleted or stock-adjusted in place. RetNumero
        /// == 1 after any call marks a failure, with the detail in RetTexto.
        /// </summary>
        private Produto_Dados xProd;
        /// <summary>
        /// Drives the five-second "updated with success" banner shown after a save, which then
        /// switches back to the editing message.
        /// </summary>
        private DispatcherTimer xTimerMensagem;
        /// <summary>
        /// One-shot 100 ms timer that reloads the subcategory list after the category changes; the
        /// Tick handler stops it after one run.
        /// </summary>
        private DispatcherTimer xTimerCombo;

        /// <summary>
        /// Pre-registration panel assigned from outside this control; BtnNovo_Click calls its Show
        /// method, so it must be set before the New button is used.
        /// </summary>
        public cad_ProdutoPreCadastro xPreCadastro;

        /// <summary>
        /// Recent sales currently bound to GrdVendas; replaced on each
        /// Registro_LocalizarUltimasVendas call.
        /// </summary>
        List<Produto_Dados.ProdVendas> xTbVendas = new List<Produto_Dados.ProdVendas>();

        int idproduto = 0;
        /// <summary>
        /// Id of the product on screen. Zero means no record, and Registro_Preencher then leaves
        /// the form cleared. The code grid, recent sales, printing and kit panels read this
        /// property, while the sub-item and optional queries read txtIdProduto instead.
        /// </summary>
        public int IdProduto
        {
            get { return idproduto; }
            set { idproduto = value; }
        }

        #region Eventos (Chamado quando a tela for fechada)
        /// <summary>
        /// Raised by FecharTela when the user leaves with Escape or the Exit button, or after a
        /// successful delete.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechou;
        #endregion

        /// <summary>
        /// Hooks the close events of every child panel so each can hand control back, sets up both
        /// timers, and points xProd at the configured connection, master and store. xCarregandoTela
        /// is cleared only at the end, so no combo change during construction triggers a
        /// subcategory reload.
        /// </summary>
        public cad_Produtos()
        {
            InitializeComponent();

            this.CadastroCodigos.OnFechou += CadastroCodigos_OnFechou;

            this.CodigoImpressao.OnFechou += CodigoImpressao_OnFechou;

            this.ProdutoUltimaMovFiltro.OnFechou += ProdutoUltimaMovFiltro_OnFechou;

            this.ProdutoUltimaMovFiltro.OnConfirmarImpressao += ProdutoUltimaMovFiltro_OnConfirmarImpressao;

            this.CadastroKit.OnFechou += CadastroKit_OnFechou;

            this.ProdutoSubItens.OnFechar += ProdutoSubItens_OnFechar;

            xTimerMensagem = new DispatcherTimer();

            xTimerCombo = new DispatcherTimer();
            xTimerCombo.Interval = new TimeSpan(0, 0, 0, 0, 100);
            xTimerCombo.Tick += XTimerCombo_Tick;

            xProd = new Produto_Dados();
            xProd.StringConexao = Configuracoes.StringConexao;
            xProd.Id_Master = Configuracoes.Id_Master;
            xProd.Id_LojaMaster = Configuracoes.Id_Loja;

            // Fills the state combo used for the fuel origin field (CUFOrig).
            PreencheDrop.UFCod(cmbUfComb, false);

            // Hides stock controls when stock is not enabled in the configuration.
            Registro_VerificaPermiEstoque();

            xCarregandoTela = false;
        }

        /// <summary>
        /// Closing the kit panel gives focus routing back to this form, restores tab stops and
        /// refreshes the code grid.
        /// </summary>
        private void CadastroKit_OnFechou()
        {
            Tag = null;
            Registro_ControlaTabStop(true);

            Registro_LocalizarGrid();

            CadastroKit.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// When stock is disabled, the stock block is hidden and the tax configuration block is
        /// moved to column 0 spanning three columns, so it fills the space the stock block would
        /// have taken.
        /// </summary>
        private void Registro_VerificaPermiEstoque()
        {
            if (!Configuracoes.PermiteEstoque)
            {
                this.GridEstoqueControle.Visibility = Visibility.Collapsed;
                Grid.SetColumn(this.GridConfigImposto, 0);
                Grid.SetColumnSpan(this.GridConfigImposto, 3);
                this.GridConfigImposto.Margin = new Thickness(15, 0, 15, 0);

            }
        }

        /// <summary>
        /// Reloads subcategories for the chosen category, keyed by the category's display text.
        /// With no positive category id selected, it passes an encrypted constant instead of a
        /// category name.
        /// </summary>
        private void XTimerCombo_Tick(object sender, EventArgs e)
        {
            if (Converte.CInt(cmbCategoria.SelectedValue) > 0)
                PreencheDrop.Subcategoria(cmbSubcategoria, cmbCategoria.Text, false);
            else
                PreencheDrop.Subcategoria(cmbSubcategoria, Criptografia.Criptografar("ophd0202", "CHAVE_CRIPTOGRAFIA"), false);

            // Stopping here makes the timer fire once per category change instead of repeating
            // every 100 ms.
            xTimerCombo.Stop();
        }

        /// <summary>
        /// Retorna o Form Codigo Cad quando o mesmo for fechado
        /// </summary>
        private void CadastroCodigos_OnFechou()
        {
            // Clearing Tag makes ManipulaTeclaForm handle keys on this form again; the code grid
            // is reloaded because the closed panel may have added, edited or removed codes.
            this.Tag = null;
            Registro_ControlaTabStop(true);

            Registro_LocalizarGrid();

            CadastroCodigos.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Retorna o Form Impressao Codigo Cad quando o mesmo for fechado
        /// </summary>
        private void CodigoImpressao_OnFechou()
        {
            // Printing a code does not change data, so unlike the code panel this close handler
            // does not reload the grid.
            this.Tag = null;
            Registro_ControlaTabStop(true);

            CodigoImpressao.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Registro Filtro de Ultimas Movimentações quando o mesmo for fechado
        /// </summary>
        private void ProdutoUltimaMovFiltro_OnFechou()
        {
            this.Tag = null;
            Registro_ControlaTabStop(true);

            ProdutoUltimaMovFiltro.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Keyboard entry point from the host. Enter moves focus to the next control, as Tab does,
        /// and Escape closes the screen.
        /// </summary>
        public void ManipulaTeclaForm(System.Windows.Input.KeyEventArgs e)
        {
            // While a child panel is open, Tag holds it and every key is forwarded to it if it
            // implements IKeyDown; otherwise the key is ignored here.
            if (this.Tag == null)
            {
                if (e.Key == Key.Return)
                {
                    TraversalRequest xRequisicao = new TraversalRequest(FocusNavigationDirection.Next);
                    UIElement xElemento = Keyboard.FocusedElement as UIElement;
                    if (xElemento != null)
                        xElemento.MoveFocus(xRequisicao);

                    e.Handled = true;
                }
                else if (e.Key == Key.Escape)
                {
                    FecharTela();
                    e.Handled = true;
                }
            }
            else if (this.Tag is IKeyDown)
                (this.Tag as IKeyDown).ManipulaTeclaForm(e);
        }

        /// <summary>
        /// Runs after the user confirms a date range in the sales filter panel. Sales for that
        /// range are looked up for the current product and sent to the thermal printer, or only
        /// previewed if the user chooses "Visualizar".
        /// </summary>
        private void ProdutoUltimaMovFiltro_OnConfirmarImpressao(DateTime xDateInicial, DateTime xDateFinal)
        {
            try
            {
                // A separate Produto_Dados instance is used for the query, so the loaded record in
                // xProd is not touched.
                Produto_Dados xp = new Produto_Dados();
                xp.StringConexao = Configuracoes.StringConexao;
                xp.Id_Master = Configuracoes.Id_Master;
                xp.Id_LojaMaster = Configuracoes.Id_Loja;
                xp.IdProduto = IdProduto;

                // int.MaxValue as the last argument, where the on-screen list passes 50, so the
                // report is not cut short.
                List<Produto_Dados.ProdVendas> xTbUltimasVendas = xp.Registro_LocalizarUltimasVendas(Configuracoes.Casas_Qtde, xDateInicial, xDateFinal, int.MaxValue);

                // A failed query, a null result and an empty list all give the same "no sales
                // found" alert, and nothing is printed.
                if (xp.RetNumero == 1 || xTbUltimasVendas == null || xTbUltimasVendas.Count == 0)
                {
                    Configuracoes.MostrarMensagem("Impressão das Ultimas Movimentações", "Nenhum venda localizada.", Mensagem.TpMensagem.Alerta);
                    return;
                }

                //Mostrar Visualizacao
                bool xVisualizacao = Configuracoes.MostrarMensagem("Impressão das Ultimas Movimentações", "Selecione o modo de Impressão que deseja realizar", Mensagem.TpMensagem.Pergunta, new string[] { "Visualizar", "Imprimir" }, "Imprimir", null, true) == "Visualizar";

                // Printer model, column count and port come from the configured thermal printer,
                // and the header from Configuracoes.Cabecalho1.
                xProd.Registro_ImprimirRelatorioVendas(clDispositivos.ImpressoraTermica.Impressor.Impressor,
                    clDispositivos.ImpressoraTermica.Impressor.Colunas,
                    clDispositivos.ImpressoraTermica.Impressor.Porta,
                    Configuracoes.Cabecalho1,
                    "",
                    xTbUltimasVendas,
                    xVisualizacao
                    );

            }
            catch (Exception ex)
            {
                // Any exception during the lookup or the printing becomes an alert with the
                // exception message instead of leaving the handler.
                Configuracoes.MostrarMensagem("Impressão das Ultimas Movimentações", "Não foi possível realizar a impressão. Motivo: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }
        #region Form Configurações

        /// <summary>
        /// Verifica o modelo de display configurado.
        /// </summary>
        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == JalviVan.Dispositivos.Display.clDisplay.TpModeloDisplay.CDX8690)
            {
            }
        }

        /// <summary>
        /// Realiza a Limpeza das Propriedades da Tela.
        /// </summary>
        /// <param name="xAfetaTimer">Identifica se a ação realizada afeta a variável que controla o TimerMensagem</param>
        private void Registro_Limpar(bool xAfetaTimer)
        {
            // The id box is reset to "0", not to empty, because Registro_PreenchePropriedades
            // reads it with Converte.CInt to get IdProduto.
            txtIdProduto.Text = "0";
            txtDescProduto.Text = string.Empty;
            txtVlCompra.Text = string.Empty;
            txtVlVenda.Text = string.Empty;
            txtMargem.Text = string.Empty;
            cmbImpostos.Text = string.Empty;
            cmbCategoria.Text = string.Empty;
            cmbSubcategoria.Text = string.Empty;
            cmbMarca.Text = string.Empty;
            cmbMedida.Text = string.Empty;
            cmbNcm.Text = string.Empty;
            cmbOrigem.Text = string.Empty;
            cmbIndStatus.Text = string.Empty;
            cmbUrlImpressora.Text = String.Empty;
            txtDescLocal.Text = String.Empty;
            cmbTpBalanca.Text = String.Empty;
            txtDiasValidade.Text = String.Empty;
            txtCodANP.Text = String.Empty;
            txtDescAnp.Text = String.Empty;
            txtPGLP.Text = String.Empty;
            txtPGNn.Text = String.Empty;
            txtPGNi.Text = String.Empty;
            txtCODIF.Text = String.Empty;
            txtPBio.Text = String.Empty;
            txtPOrig.Text = String.Empty;
            txtAdRem.Text = String.Empty;
            txtInfAdic.Text = String.Empty;
            txtQtdeEstoqueVisu.Text = string.Empty;
            txtQtdeEstoque.Text = string.Empty;

            // Puts the stock fields back in read-only view mode: only the display box is shown and
            // the edit button takes the place of the confirm button.
            txtQtdeEstoqueVisu.IsEnabled = false;
            txtQtdeEstoque.IsEnabled = false;

            txtQtdeEstoqueVisu.Visibility = Visibility.Visible;
            txtQtdeEstoque.Visibility = Visibility.Collapsed;

            btnEditarEstoque.Visibility = Visibility.Visible;
            btnAlterarEstoque.Visibility = Visibility.Collapsed;

            // Hidden until a record is loaded, because codes need an existing product id;
            // Registro_Preencher shows it again.
            BtnAdicionarCodigo.Visibility = Visibility.Collapsed;

            // The grids are refreshed with the current IdProduto. Registro_Preencher calls this
            // before loading, so for a new product (id 0) the grids show their empty placeholders.
            Registro_LocalizarGrid();
            Registro_LocalizarUltimasVendas();

            // Registro_Preencher passes false so a running success banner from a save is not cut
            // short by the reload that follows it.
            if (xAfetaTimer)
            {
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";
                xTimerMensagem.Stop();
            }

            txtDescProduto.Focus();
        }

        /// <summary>
        /// Realiza a deleção do registro atual
        /// </summary>
        private void Registro_Deletar()
        {
            // The id to delete is taken from txtIdProduto via Registro_PreenchePropriedades.
            Registro_PreenchePropriedades();

            // On success the screen closes, since the record it showed no longer exists.
            xProd.Registro_Deletar();
            if (xProd.RetNumero == 1)
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + xProd.RetTexto, Mensagem.TpMensagem.Alerta);
            else
                FecharTela();
        }

        /// <summary>
        /// Realiza a gravação do registro atual
        /// </summary>
        private void Registro_Salvar()
        {
            // Stops a banner still running from an earlier save before validation and the new
            // save.
            xTimerMensagem.Stop();

            // Validation stops at the first missing or invalid field, focuses that field and shows
            // the alert, so nothing is written.
            if (!Registro_VerificarObrigatorios())
            {
                return;
            }

            Registro_PreenchePropriedades();

            xProd.Registro_Salvar();
            if (xProd.RetNumero == 1)
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xProd.RetTexto, Mensagem.TpMensagem.Alerta);
            else
            {
                // IdNcm is the combo's selected value, so it is 0 when the NCM text matches no
                // entry in the list; a revision sync with the server is then started.
                if (xProd.IdNcm == 0)
                {
                    // fazer download NCM
                    clSincronizacao.ReceberDadosServidor(clSincronizacao.TpSync.PorRevisao, true, true);
                }

                // The id is read back from xProd after the save and then drives the reload of the
                // form from the database.
                IdProduto = xProd.IdProduto;
                Registro_Preencher();

                LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
                // The success banner stays for 5 seconds, and the Tick handler then restores the
                // editing icon and text and stops the timer.
                xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                xTimerMensagem.Tick += (s, e) =>
                {
                    ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                    LblEdicaoTela.Text = "Você está editando este registro";
                    xTimerMensagem.Stop();
                };
                xTimerMensagem.Start();
            }
        }

        /// <summary>
        /// Realiza a verificação das propriedades Obrigatórias
        /// </summary>
        /// <returns>Caso todas as propriedades estejam preenchidas, retornará True, caso contrário, retornará False.</returns>
        private bool Registro_VerificarObrigatorios()
        {
            // Checks run in screen order: description, sale value, taxes, unit, NCM text and NCM
            // digit count.
            if (String.IsNullOrWhiteSpace(txtDescProduto.Text))
            {
                txtDescProduto.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Descrição do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (String.IsNullOrWhiteSpace(txtVlVenda.Text))
            {
                txtVlVenda.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o Valor de Venda do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }

            // Only negative values are rejected; a sale value of zero passes.
            if (Converte.CDecimal(txtVlVenda.Text, 10) < 0)
            {
                txtVlVenda.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "O Valor de Venda informado é Inválido", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (String.IsNullOrWhiteSpace(cmbImpostos.Text))
            {
                cmbImpostos.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Configuração de Impostos do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (String.IsNullOrWhiteSpace(cmbMedida.Text))
            {
                cmbMedida.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Unidade de Medida de Impostos do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }

            if (String.IsNullOrWhiteSpace(cmbNcm.Text))
            {
                cmbNcm.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe o NCM do Produto", Mensagem.TpMensagem.Alerta);
                return false;
            }

            // The first 8 digits of the NCM text are counted, and fewer than 8 rejects the save.
            // Registro_PreenchePropriedades stores the same expression as CodNcm, so what is
            // checked and what is saved stay in step.
            if (Converte.CString(Converte.CStringNumeros(cmbNcm.Text), 8).Length < 8)
            {
                Configuracoes.MostrarMensagem(TituloTela, "O código NCM informado é inválido.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Alimenta o Form com as propriedades do Registro Selecionado.
        /// </summary>
        private void Registro_Preencher()
        {
            // Raised for the whole fill so that setting cmbCategoria.Text does not start the
            // subcategory timer.
            xCarregandoTela = true;

            // Passing false keeps a running success banner; the clear also reloads the grids with
            // the current id.
            Registro_Limpar(false);
            // Id 0 is a new product: the cleared form is left as is and no lookup is done.
            if (IdProduto == 0)
            {
                xCarregandoTela = false;
                return;
            }

            xProd.IdProduto = IdProduto;
            xProd.Registro_LocalizarID();
            if (xProd.RetNumero == 1)
            {
                xCarregandoTela = false;
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser pesquisado. Detalhe: " + xProd.RetTexto, Mensagem.TpMensagem.Alerta);
            }
            else
            {
                // The category, brand, unit and printer combos are refilled before their text is
                // set, so the loaded values can be found in fresh lists.
                Registro_CarregarCombosRecorrentes();

                txtIdProduto.Text = xProd.IdProduto.ToString();
                txtDescProduto.Text = xProd.DescProduto;
                // Money and quantity are formatted with each box's own decimal places, set in
                // Show. With CasasDecimais = 2, a VCompra of 3.5 shows as "3.50".
                txtVlCompra.Text = xProd.VCompra.ToString("F" + txtVlCompra.CasasDecimais);
                txtVlVenda.Text = xProd.VVenda.ToString("F" + txtVlVenda.CasasDecimais);
                txtQtdeEstoqueVisu.Text = xProd.QSaldo.ToString("F" + txtQtdeEstoque.CasasDecimais);
                txtQtdeEstoque.Text = xProd.QSaldo.ToString("F" + txtQtdeEstoque.CasasDecimais);

                // Margin defaults to "0.00" and is computed only when the purchase price is
                // positive, so there is no division by zero. Example: VCompra 10 and VVenda 15
                // give (15 / 10 - 1) * 100 = "50.000".
                txtMargem.Text = 0.ToString("F2");
                if (xProd.VCompra > 0)
                    txtMargem.Text = ((xProd.VVenda / xProd.VCompra - 1) * 100).ToString("F3");

                // Tax and origin are matched by value, status, scale type and import indicator by
                // list position; cmbNcm shows "code - description".
                cmbImpostos.SelectedValue = xProd.IdImpostos;
                cmbCategoria.Text = xProd.DescCategoria;
                cmbMarca.Text = xProd.DescMarca;
                cmbMedida.Text = xProd.DescMedida;
                cmbNcm.Text = xProd.CodNcm + " - " + xProd.DescNcm;
                cmbOrigem.SelectedValue = xProd.Origem;
                cmbIndStatus.SelectedIndex = xProd.IndStatus;
                cmbUrlImpressora.Text = xProd.UrlImpressora;
                txtDescLocal.Text = xProd.DescLocal;
                cmbTpBalanca.SelectedIndex = xProd.TpBalanca;
                txtDiasValidade.Text = xProd.DVal.ToString();
                txtCodANP.Text = xProd.CProdANP;
                txtDescAnp.Text = xProd.DescANP;
                txtPGLP.Text = xProd.pGLP.ToString("F" + txtPGLP.CasasDecimais);
                txtPGNn.Text = xProd.pGNn.ToString("F" + txtPGNn.CasasDecimais);
                txtPGNi.Text = xProd.pGNi.ToString("F" + txtPGNi.CasasDecimais);
                txtCODIF.Text = xProd.CODIF;
                txtInfAdic.Text = xProd.InfAdic;
                // Nullable fuel fields: a null PBio, POrig or AdRem leaves the box null, and a
                // null IndImport selects index -1, meaning no selection.
                txtPBio.Text = xProd.PBio?.ToString("F" + txtPBio.CasasDecimais);
                cmbIndImport.SelectedIndex = xProd.IndImport ?? -1;
                cmbUfComb.SelectedValue = Converte.ToInt(xProd.CUFOrig);
                txtPOrig.Text = xProd.POrig?.ToString("F" + txtPOrig.CasasDecimais);
                txtAdRem.Text = xProd.AdRem?.ToString("F" + txtAdRem.CasasDecimais);

                //Habilita Botões 
                BtnAdicionarCodigo.Visibility = Visibility.Visible;

                // Reloaded now that the id is known; the sub-item and optional queries read the id
                // just written to txtIdProduto.
                Registro_LocalizarGrid();
                Registro_LocalizarUltimasVendas();
                Registro_LocalizarSubItens();
                Registro_LocalizarOpcionais();


                // Cleared before the delayed subcategory assignment below, so that assignment runs
                // with the flag already false.
                xCarregandoTela = false;
                // A background thread waits 100 ms and then sets the subcategory text on the UI
                // thread through the dispatcher, so the assignment happens after this method has
                // returned rather than during the fill.
                new Thread(new ThreadStart(() =>
                {
                    Thread.Sleep(100);
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // atualizar categoria
                        cmbSubcategoria.Text = xProd.DescSubCategoria;
                    }));
                })).Start();
            }
        }

        /// <summary>
        /// Lists reloaded on every fill, in contrast to taxes, NCM and origin, which Show loads
        /// once.
        /// </summary>
        private void Registro_CarregarCombosRecorrentes()
        {
            PreencheDrop.Categoria(cmbCategoria, false);
            PreencheDrop.Marca(cmbMarca, false);
            PreencheDrop.Medida(cmbMedida, false);
            PreencheDrop.UrlImpressora(cmbUrlImpressora, false);
        }

        /// <summary>
        /// Alimenta o registro em memória com os dados do Form.
        /// </summary>
        private void Registro_PreenchePropriedades()
        {
            //Código primário da tabela
            xProd.IdProduto = Converte.CInt(txtIdProduto.Text);

            // The product code is always sent as null from this screen; codes are managed in the
            // CadastroCodigos panel.
            xProd.CodProduto = null;

            //Descrição que é mostrada durante emissão de cupom ou listas
            xProd.DescProduto = txtDescProduto.Text;

            //Valor que o produto foi comprado.
            xProd.VCompra = Converte.CDecimal(txtVlCompra.Text, txtVlCompra.CasasDecimais);

            //Preço de venda do produto.
            xProd.VVenda = Converte.CDecimal(txtVlVenda.Text, txtVlVenda.CasasDecimais);

            //ID da tabela
            xProd.IdImpostos = Converte.CInt(cmbImpostos.SelectedValue);

            //Descição da Categoria para controle de estoque e sintegra
            xProd.DescCategoria = cmbCategoria.Text;

            //Descição da Subcategoria para controle de estoque e sintegra
            xProd.DescSubCategoria = cmbSubcategoria.Text;

            //Descrição da Marca para controle de estoque
            xProd.DescMarca = cmbMarca.Text;

            //Descrição da Medida para controle de estoque e sintegra
            xProd.DescMedida = cmbMedida.Text.ToUpper();

            //Combo que mostra os códigos de NCM
            xProd.IdNcm = Converte.CInt(cmbNcm.SelectedValue);
            // Example: "12345678 - Description" gives the eight digits "12345678", the same value
            // the validation checked.
            xProd.CodNcm = Converte.CString(Converte.CStringNumeros(cmbNcm.Text), 8);

            //Código ORIGEM do produto
            xProd.Origem = Converte.CInt(cmbOrigem.SelectedValue);

            //0 = Ativado
            //1 = Inativado
            xProd.IndStatus = cmbIndStatus.SelectedIndex;

            // Printer URL, local description, scale type and validity days are copied as entered;
            // text that is not a number becomes whatever Converte.CInt returns for it.
            xProd.UrlImpressora = cmbUrlImpressora.Text;
            xProd.DescLocal = txtDescLocal.Text;

            xProd.TpBalanca = cmbTpBalanca.SelectedIndex;
            xProd.DVal = Converte.CInt(txtDiasValidade.Text);
            xProd.CProdANP = txtCodANP.Text;
            xProd.DescANP = txtDescAnp.Text;
            xProd.pGLP = Converte.CDecimal(txtPGLP.Text, txtPGLP.CasasDecimais);
            xProd.pGNn = Converte.CDecimal(txtPGNn.Text, txtPGNn.CasasDecimais);
            xProd.pGNi = Converte.CDecimal(txtPGNi.Text, txtPGNi.CasasDecimais);
            xProd.CODIF = txtCODIF.Text;
            xProd.InfAdic = txtInfAdic.Text;
            xProd.PBio = Converte.CDecimal(txtPBio.Text, txtPBio.CasasDecimais);
            // An empty import combo gives SelectedIndex -1, the same value Registro_Preencher uses
            // for a null IndImport.
            xProd.IndImport = cmbIndImport.SelectedIndex;
            // The selected state value is stored as text; with no selection the null-conditional
            // leaves CUFOrig null.
            xProd.CUFOrig = cmbUfComb.SelectedValue?.ToString();
            xProd.POrig = Converte.CDecimal(txtPOrig.Text, txtPOrig.CasasDecimais);
            xProd.AdRem = Converte.CDecimal(txtAdRem.Text, txtAdRem.CasasDecimais);
        }

        /// <summary>
        /// Fills the barcode grid with the codes of the current product; when there are none, or
        /// the query fails or throws, the placeholder border is shown instead.
        /// </summary>
        private void Registro_LocalizarGrid()
        {
            try
            {


                Produto_Codigo pro = new Produto_Codigo();
                pro.StringConexao = Configuracoes.StringConexao;
                pro.Id_Master = Configuracoes.Id_Master;
                pro.Id_LojaMaster = Configuracoes.Id_Loja;
                // The filter is an extra SQL condition built from the integer IdProduto.
                var retorno = pro.Registro_Consulta(" AND pro_idProduto = " + IdProduto.ToString(), "", 0);

                // Hides the loading indicator whether or not rows came back.
                Configuracoes.OcultarCarregando();

                // RetNumero == 1, a null table and zero rows all lead to the placeholder, and the
                // DataContext is cleared so no rows from an earlier product stay bound.
                if (pro.RetNumero == 1 || retorno == null || retorno.Rows.Count == 0)
                {
                    VisibilidadeGrid(false);
                    GrdCodigos.DataContext = null;
                    return;
                }

                VisibilidadeGrid(true);
                GrdCodigos.DataContext = retorno;
            }
            catch
            {
                VisibilidadeGrid(false);
            }


        }

        /// <summary>
        /// Shows at most 50 sales of the current product from the last 30 days (from midnight 30
        /// days ago up to now) in GrdVendas.
        /// </summary>
        private void Registro_LocalizarUltimasVendas()
        {
            try
            {
                var produto = new Produto_Dados();
                produto.StringConexao = Configuracoes.StringConexao;
                produto.Id_Master = Configuracoes.Id_Master;
                produto.Id_LojaMaster = Configuracoes.Id_Loja;
                produto.IdProduto = IdProduto;

                // Quantities use Configuracoes.Casas_Qtde decimal places, as in the printed
                // report.
                xTbVendas = produto.Registro_LocalizarUltimasVendas(Configuracoes.Casas_Qtde, DateTime.Today.AddDays(-30), DateTime.Now, 50);

                Configuracoes.OcultarCarregando();

                if (produto.RetNumero == 1 || xTbVendas == null || xTbVendas.Count == 0)
                {
                    VisibilidadeGridVendas(false);
                    GrdVendas.DataContext = null;
                    return;
                }

                VisibilidadeGridVendas(true);
                GrdVendas.DataContext = xTbVendas;
            }
            catch
            {
                VisibilidadeGridVendas(false);
            }
        }

        /// <summary>
        /// Switches between the code grid and its "no records" border; exactly one of the two is
        /// visible.
        /// </summary>
        private void VisibilidadeGrid(bool xVisivel)
        {
            if (xVisivel)
            {
                GrdCodigos.Visibility = Visibility.Visible;
                BrdGrid.Visibility = Visibility.Collapsed;
            }
            else
            {
                GrdCodigos.Visibility = Visibility.Collapsed;
                BrdGrid.Visibility = Visibility.Visible;
            }

        }

        /// <summary>
        /// Same switch for the sales list: the scroll viewer or its placeholder border.
        /// </summary>
        private void VisibilidadeGridVendas(bool xVisivel)
        {
            if (xVisivel)
            {
                ScrollVendas.Visibility = Visibility.Visible;
                BrdGridVendas.Visibility = Visibility.Collapsed;
            }
            else
            {
                ScrollVendas.Visibility = Visibility.Collapsed;
                BrdGridVendas.Visibility = Visibility.Visible;
            }

        }

        /// <summary>
        /// Opens the code panel for the current product. xIdCodigo 0 opens it for a new code; any
        /// other value edits that code.
        /// </summary>
        private void Registro_AbrirCodigo(int xIdCodigo)
        {
            Registro_ControlaTabStop(false);
            // From here on ManipulaTeclaForm forwards keys to the panel, and the form's controls
            // lose tab stops until CadastroCodigos_OnFechou restores them.
            Tag = CadastroCodigos;

            CadastroCodigos.IdProduto = IdProduto;
            CadastroCodigos.IdCodigo = xIdCodigo;

            CadastroCodigos.Show();
            CadastroCodigos.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Opens the code-printing panel with the code text taken from the clicked row.
        /// </summary>
        private void Registro_AbrirImpressaoCodigo(string xCodigo)
        {
            Registro_ControlaTabStop(false);
            Tag = CodigoImpressao;

            CodigoImpressao.Show(xCodigo);
            CodigoImpressao.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Sets IsTabStop on every Control that Configuracoes.GetControles finds under GrdModal.
        /// False is used while a child panel is open so Tab skips the form behind it; true restores
        /// the form.
        /// </summary>
        public void Registro_ControlaTabStop(bool xIsTabStop)
        {
            IEnumerable<Control> xControles = Configuracoes.GetControles<Control>(GrdModal);
            foreach (Control xc in xControles)
            {
                xc.IsTabStop = xIsTabStop;
            }
        }

        /// <summary>
        /// Entry point from the list screen. Decimal places are set first because
        /// Registro_Preencher formats values with them. Then the combos are filled, IdProduto (set
        /// by the caller) is loaded, and the list and id column are kept for record navigation.
        /// </summary>
        public void Show(DataTable xGrid, string xNomeColunaId)
        {
            Registro_ControlaTabStop(true);
            this.Focus();

            #region    Inicializa as máscaras
            // Only the sale, purchase and stock boxes get their places here; the fuel boxes keep
            // their own CasasDecimais.
            txtVlVenda.CasasDecimais = Configuracoes.Casas_Valor;
            txtVlCompra.CasasDecimais = Configuracoes.Casas_Valor;
            txtQtdeEstoque.CasasDecimais = Configuracoes.Casas_Qtde;
            #endregion

            #region       Preenche os Combos Recorrentes
            // Taxes, NCM and origin are loaded only here, not on each fill, and must be filled
            // before Registro_Preencher selects values in them.
            Registro_CarregarCombosRecorrentes();
            PreencheDrop.Impostos(cmbImpostos);

            PreencheDrop.NCM(new ComboBox[] { cmbNcm });

            PreencheDrop.Origem(new ComboBox[] { cmbOrigem });
            #endregion

            Registro_Preencher();

            dtGrid = xGrid;
            NomeColunaId = xNomeColunaId;

            //Aguardando o Carregamento da Comboxbox
            new Thread(new ThreadStart(() =>
            {
                // The 100 ms delay on a background thread, then BeginInvoke, puts the focus call
                // after the combo filling queued above, as the comment before this thread states.
                Thread.Sleep(100);
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    //Foca o campo no Ínicio
                    txtDescProduto.Focus();
                }));
            })).Start();
        }

        /// <summary>
        /// Does nothing if no handler is attached to OnFechou.
        /// </summary>
        private void FecharTela()
        {
            if (OnFechou != null)
                OnFechou();
        }

        /// <summary>
        /// Asks Configuracoes.ManipulaRegistroGrid for the id next to the current one in dtGrid in
        /// the given direction. Only a positive result loads that record, so 0 or less leaves the
        /// current one on screen.
        /// </summary>
        private void Registro_Paginacao(Configuracoes.DirecaoRegistroGrid xDirecao)
        {
            int xRetorno = Configuracoes.ManipulaRegistroGrid(dtGrid, xDirecao, NomeColunaId, IdProduto);
            if (xRetorno > 0)
            {
                IdProduto = xRetorno;
                Registro_Preencher();
            }
        }

        /// <summary>
        /// Enters stock edit mode: both boxes are shown and enabled, and the confirm button takes
        /// the place of the edit button.
        /// </summary>
        private void Registro_EditarQtde()
        {
            txtQtdeEstoqueVisu.IsEnabled = true;
            txtQtdeEstoque.IsEnabled = true;

            txtQtdeEstoque.Visibility = Visibility.Visible;
            txtQtdeEstoqueVisu.Visibility = Visibility.Visible;

            btnEditarEstoque.Visibility = Visibility.Collapsed;
            btnAlterarEstoque.Visibility = Visibility.Visible;

            txtQtdeEstoque.Focus();
        }

        /// <summary>
        /// Writes the typed quantity as the new stock balance, then saves the whole record so other
        /// edits on the form are kept too.
        /// </summary>
        private void Registro_AlterarQtde()
        {
            xTimerMensagem.Stop();

            // The full required-field check runs first because a successful stock change is
            // followed by Registro_Salvar.
            if (!Registro_VerificarObrigatorios())
            {
                return;
            }

            // An empty quantity only shows an alert and returns to the box; nothing is written.
            if (String.IsNullOrWhiteSpace(txtQtdeEstoque.Text))
            {
                txtQtdeEstoque.Focus();
                Configuracoes.MostrarMensagem(TituloTela, "Informe a Quantidade do Produto", Mensagem.TpMensagem.Alerta);
            }
            else
            {
                // Stock value passed to the adjustment: new quantity times the purchase price held
                // in xProd from the last load or save, not the text box. Example: 4 units at 2.50
                // give 10.00.
                decimal xVltotal = Converte.CDecimal(txtQtdeEstoque.Text, txtQtdeEstoque.CasasDecimais) * xProd.VCompra;

                // xProd.IdProduto is taken from txtIdProduto because Registro_AlterarEstoque runs
                // before Registro_PreenchePropriedades.
                xProd.QSaldo = Converte.CDecimal(txtQtdeEstoque.Text, txtQtdeEstoque.CasasDecimais);
                xProd.IdProduto = Converte.CInt(txtIdProduto.Text);

                xProd.Registro_AlterarEstoque(xVltotal);

                if (xProd.RetNumero == 1)
                    Configuracoes.MostrarMensagem(TituloTela, "A quantidade em estoque não pôde ser alterado. Detalhe: " + xProd.RetTexto, Mensagem.TpMensagem.Alerta);
                else
                {
                    #region //// -- updateProduto -- ////
                    // Same save, reload and five-second banner sequence as Registro_Salvar, run
                    // only if the stock change succeeded.
                    Registro_PreenchePropriedades();

                    xProd.Registro_Salvar();
                    if (xProd.RetNumero == 1)
                        Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser gravado. Detalhe: " + xProd.RetTexto, Mensagem.TpMensagem.Alerta);
                    else
                    {
                        IdProduto = xProd.IdProduto;
                        Registro_Preencher();

                        LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
                        ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
                        xTimerMensagem.Interval = new TimeSpan(0, 0, 5);
                        xTimerMensagem.Tick += (s, e) =>
                        {
                            ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                            LblEdicaoTela.Text = "Você está editando este registro";
                            xTimerMensagem.Stop();
                        };
                        xTimerMensagem.Start();
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Opens the date-range panel; the report itself is produced in
        /// ProdutoUltimaMovFiltro_OnConfirmarImpressao when the user confirms there.
        /// </summary>
        private void Registro_ImprimirRelatorioVendas()
        {
            Registro_ControlaTabStop(false);
            Tag = ProdutoUltimaMovFiltro;

            ProdutoUltimaMovFiltro.Show();
            ProdutoUltimaMovFiltro.Visibility = Visibility.Visible;
        }

        #endregion

        #region Eventos Botões do Form
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        /// <summary>
        /// Removes tab stops from the form and opens the pre-registration panel held in
        /// xPreCadastro.
        /// </summary>
        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            Registro_ControlaTabStop(false);
            xPreCadastro.Show(false);
        }

        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Salvar();
        }

        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Deletar();
        }

        private void BtnAdicionarCodigo_Click(object sender, RoutedEventArgs e)
        {
            Registro_AbrirCodigo(0);
        }

        /// <summary>
        /// Deletes one code after a "Sim" confirmation and reloads the grid on success; any other
        /// answer cancels.
        /// </summary>
        private void BtnExcluirCodigo_Click(object sender, RoutedEventArgs e)
        {
            if (Configuracoes.MostrarMensagem(TituloTela, "Deseja realmente excluir este registro?", Mensagem.TpMensagem.Pergunta) != "Sim")
                return;

            Produto_Codigo pro = new Produto_Codigo();
            pro.StringConexao = Configuracoes.StringConexao;
            pro.Id_Master = Configuracoes.Id_Master;
            pro.Id_LojaMaster = Configuracoes.Id_Loja;
            // The code id is read from column 3 of the row whose button was clicked; editing reads
            // the same column, and printing reads the code text from column 4.
            pro.IdCodigo = Converte.CInt(Configuracoes.RetornaTextoCelula(3, e));
            pro.Registro_Deletar();

            if (pro.RetNumero == 1)
                Configuracoes.MostrarMensagem(TituloTela, "O registro não pôde ser deletado. Detalhe: " + pro.RetTexto, Mensagem.TpMensagem.Alerta);
            else
                Registro_LocalizarGrid();
        }

        private void BtnEditarCodigo_Click(object sender, RoutedEventArgs e)
        {
            Registro_AbrirCodigo(Converte.CInt(Configuracoes.RetornaTextoCelula(3, e)));
        }

        private void BtnImprimirCodigo_Click(object sender, RoutedEventArgs e)
        {
            Registro_AbrirImpressaoCodigo(Converte.CString(Configuracoes.RetornaTextoCelula(4, e)));
        }
        #endregion

        /// <summary>
        /// Ignored while the screen is loading or filling; otherwise it starts (or restarts) the
        /// 100 ms timer that reloads subcategories.
        /// </summary>
        private void cmbCategoria_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (xCarregandoTela)
                return;

            xTimerCombo.Start();
        }

        private void BtnAvancar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Avancar);
        }

        private void BtnVoltar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Voltar);
        }

        private void BtnUltimo_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Ultimo);
        }

        private void BtnPrimeiro_Click(object sender, RoutedEventArgs e)
        {
            Registro_Paginacao(Configuracoes.DirecaoRegistroGrid.Primeiro);
        }

        private void btnEditarEstoque_Click(object sender, RoutedEventArgs e)
        {
            Registro_EditarQtde();
        }

        private void btnAlterarEstoque_Click(object sender, RoutedEventArgs e)
        {
            Registro_AlterarQtde();
        }

        private void BtnImprimirVendas_Click(object sender, RoutedEventArgs e)
        {
            Registro_ImprimirRelatorioVendas();
        }

        /// <summary>
        /// Shift+5 (the % key) in the sale price box treats the number typed there as a margin and
        /// replaces it with the price for that margin. Example: purchase 10 and "50" typed give 10
        /// * (50 + 100) / 100 = 15.
        /// </summary>
        private void txtVlVenda_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //Ajusta o Preço levando em consideração o preço de Venda e a Margem.
            try
            {
                // Either Shift key counts; without Shift, or with no positive purchase price, the
                // key is processed normally.
                if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
                {
                    if (e.Key == Key.D5)
                    {
                        Decimal xVCompra = Converte.CDecimal(txtVlCompra.Text, 10); ;
                        if (xVCompra > 0)
                        {
                            // Handled = true keeps the % sign from being typed into the new price.
                            txtVlVenda.Text = (xVCompra * (Converte.CDecimal(txtVlVenda.Text, 10) + 100) / 100).ToString("F" + Configuracoes.Casas_Valor);
                            e.Handled = true;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Toggles the options menu between shown and hidden.
        /// </summary>
        private void BtnAcoes_Click(object sender, RoutedEventArgs e)
        {
            if (MnuOpcoes.Visibility == Visibility.Collapsed)
                MnuOpcoes.Visibility = Visibility.Visible;
            else
                MnuOpcoes.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Opens the kit panel for the current product and closes the options menu;
        /// CadastroKit_OnFechou undoes the Tag.
        /// </summary>
        private void BtnProdutoKit_Click(object sender, RoutedEventArgs e)
        {
            Tag = CadastroKit;

            CadastroKit.IdProduto = IdProduto;
            CadastroKit.Show();
            CadastroKit.Visibility = Visibility.Visible;

            MnuOpcoes.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Mostra a margem baseado no Valor de Compra e o valor de venda.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVlCompra_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only changes the user types count: the IsFocused check skips changes made by code,
            // such as Registro_Preencher filling the box or the margin handler writing the price,
            // so the handlers do not loop. Margin = (sale / purchase - 1) * 100, left at "0.00"
            // when the purchase price is not positive.
            if (txtVlCompra.IsFocused)
            {
                txtMargem.Text = 0.ToString("F2");
                if (Converte.ToDecimal(txtVlCompra.Text, 10) > 0)
                {
                    txtMargem.Text = ((Converte.ToDecimal(txtVlVenda.Text, 10) / Converte.ToDecimal(txtVlCompra.Text, 10) - 1) * 100).ToString("F3");
                }
            }
        }

        /// <summary>
        /// Mostra a margem baseado no Valor de Compra e o valor de venda.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtVlVenda_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Same formula as the purchase handler: purchase 8 and sale 10 give (10 / 8 - 1) * 100
            // = "25.000".
            if (txtVlVenda.IsFocused)
            {
                txtMargem.Text = 0.ToString("F2");
                if (Converte.ToDecimal(txtVlCompra.Text, 10) > 0)
                {
                    txtMargem.Text = ((Converte.ToDecimal(txtVlVenda.Text, 10) / Converte.ToDecimal(txtVlCompra.Text, 10) - 1) * 100).ToString("F3");
                }
            };

        }

        /// <summary>
        /// Atualiza o valor de venda baseado na Margem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMargem_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Inverse of the margin formula, run only while the margin box has focus and the
            // purchase price is positive.
            if (txtMargem.IsFocused)
            {
                Decimal xVCompra = Converte.ToDecimal(txtVlCompra.Text, 10);
                if (xVCompra > 0)
                {
                    // Example: purchase 10 and margin 50 give 10 + 10 * 50 / 100 = 15, formatted
                    // with the sale box's decimal places.
                    txtVlVenda.Text = (xVCompra + (xVCompra * Converte.ToDecimal(txtMargem.Text, 10)) / 100).ToString("F" + txtVlVenda.CasasDecimais);
                }
            }
        }

        /// <summary>
        /// After the sub-item panel closes, both grids are queried again because the panel edits
        /// both kinds, and key handling returns to the form.
        /// </summary>
        private void ProdutoSubItens_OnFechar()
        {
            // faser consulta novamente na grid
            Registro_LocalizarSubItens();
            Registro_LocalizarOpcionais();

            // voltando o formulario

            Tag = null;
            ProdutoSubItens.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Loads the sub-items of the current product (pro_tpSubItem = 0) into GrdSubItens, or
        /// shows the placeholder when none are found; errors are shown as a message.
        /// </summary>
        private void Registro_LocalizarSubItens()
        {
            try
            {
                // This local shadows the IdProduto property and takes the id from the text box
                // instead.
                int IdProduto = Converte.ToInt(txtIdProduto.Text);
                
                Produto_Subitens produto = new Produto_Subitens();
                produto.Id_LojaMaster = Configuracoes.Id_Loja;
                produto.Id_Master = Configuracoes.Id_Master;
                produto.StringConexao = Configuracoes.StringConexao;

                // The product id comes from Converte.ToInt, so only a number is put into the SQL
                // condition.
                string cAND = "AND pro_idProduto = "+ IdProduto + " AND pro_tpSubItem  = 0 ";

                DataTable dtProduto = produto.Registro_Consulta(cAND, "", 0);

                //Somente Apenas se localizar o resultado será montada a Grid
                if (dtProduto != null && dtProduto.Rows.Count > 0)
                {
                    // The DataContext is cleared before the new table is set, so the binding is
                    // refreshed even if the same object came back.
                    GrdSubItens.DataContext = null;
                    GrdSubItens.DataContext = dtProduto;

                    this.GrdSubItens.Visibility = Visibility.Visible;
                    this.BrdGridSubItens.Visibility = Visibility.Collapsed;
                }
                else
                {
                    GrdSubItens.Visibility = Visibility.Collapsed;
                    BrdGridSubItens.Visibility = Visibility.Visible;
                }

            }
            catch (Exception ex)
            {

                Configuracoes.MostrarMensagem("Pesquisar Subitens", "Houve um erro ao pesquisar os Subitens do Produto Erro: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Opens the panel for the sub-item whose id is in column 2 of the clicked row; an empty or
        /// non-numeric cell does nothing.
        /// </summary>
        private void BtnEditarSubItem_Click(object sender, RoutedEventArgs e)
        {
            // ToIntNullable returns null when the cell has no id, and that null is what the check
            // below tests.
            int? xIdSubItem = Converte.ToIntNullable(Configuracoes.RetornaTextoCelula(2, e));
            if (xIdSubItem != null)
            {
                ProdutoSubItens.Show(xIdSubItem, Converte.ToInt(txtIdProduto.Text), TpSubItem.Produto);
                ProdutoSubItens.Visibility = Visibility.Visible;
                Tag = ProdutoSubItens;
            }
        }

        /// <summary>
        /// Deletion is handed to the ProdutoSubItens panel with the row's id; this handler does not
        /// reload the grid itself.
        /// </summary>
        private void BtnExcluirSubItem_Click(object sender, RoutedEventArgs e)
        {
            int? xIdSubItem = Converte.ToIntNullable(Configuracoes.RetornaTextoCelula(2, e));
            if (xIdSubItem != null)
            {
                ProdutoSubItens.Registro_Deletar((int)xIdSubItem);
            }
        }

        /// <summary>
        /// Null as the first argument opens the panel for a new sub-item of the product whose id is
        /// in txtIdProduto.
        /// </summary>
        private void BtnAdicionarSubItens_Click(object sender, RoutedEventArgs e)
        {
            ProdutoSubItens.Show(null, Converte.ToInt(txtIdProduto.Text), TpSubItem.Produto);

            Tag = ProdutoSubItens;
            ProdutoSubItens.Visibility = Visibility.Visible;
        }

        #region Grid Opcionais

        /// <summary>
        /// Same query and display rules as Registro_LocalizarSubItens, but for optionals
        /// (pro_tpSubItem = 1) shown in GrdOpcionais.
        /// </summary>
        private void Registro_LocalizarOpcionais()
        {
            try
            {
                int IdProduto = Converte.ToInt(txtIdProduto.Text);

                Produto_Subitens produto = new Produto_Subitens();
                produto.Id_LojaMaster = Configuracoes.Id_Loja;
                produto.Id_Master = Configuracoes.Id_Master;
                produto.StringConexao = Configuracoes.StringConexao;

                // Type 1 marks optionals, against type 0 for sub-items; the same Produto_Subitens
                // table serves both grids.
                string cAND = "AND pro_idProduto = " + IdProduto +" AND pro_tpSubItem = 1 ";

                DataTable dtProduto = produto.Registro_Consulta(cAND, "", 0);

                //Somente Apenas se localizar o resultado será montada a Grid
                if (dtProduto != null && dtProduto.Rows.Count > 0)
                {
                    GrdOpcionais.DataContext = null;
                    GrdOpcionais.DataContext = dtProduto;

                    this.GrdOpcionais.Visibility = Visibility.Visible;
                    this.BrdGridOpcionais.Visibility = Visibility.Collapsed;
                }
                else
                {
                    GrdOpcionais.Visibility = Visibility.Collapsed;
                    BrdGridOpcionais.Visibility = Visibility.Visible;
                }

            }
            catch (Exception ex)
            {

                Configuracoes.MostrarMensagem("Pesquisar Subitens", "Houve um erro ao pesquisar os Subitens do Produto Erro: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Opens the shared sub-item panel in Opcional mode for a new entry.
        /// </summary>
        private void BtnAdicionarOpcional_Click(object sender, RoutedEventArgs e)
        {
            ProdutoSubItens.Show(null, Converte.ToInt(txtIdProduto.Text), TpSubItem.Opcional);

            Tag = ProdutoSubItens;
            ProdutoSubItens.Visibility = Visibility.Visible;
        }
        #endregion
        /// <summary>
        /// Edits the optional whose id is in column 2 of the clicked row, in Opcional mode.
        /// </summary>
        private void BtnEditarOpcional_Click(object sender, RoutedEventArgs e)
        {
            int? xIdSubItem = Converte.ToIntNullable(Configuracoes.RetornaTextoCelula(2, e));
            if (xIdSubItem != null)
            {
                ProdutoSubItens.Show(xIdSubItem, Converte.ToInt(txtIdProduto.Text), TpSubItem.Opcional);
                ProdutoSubItens.Visibility = Visibility.Visible;
                Tag = ProdutoSubItens;
            }
        }

        /// <summary>
        /// Deletes an optional through the same panel method used for sub-items, keyed by the row's
        /// id.
        /// </summary>
        private void BtnExcluirOpcional_Click(object sender, RoutedEventArgs e)
        {
            int? xIdSubItem = Converte.ToIntNullable(Configuracoes.RetornaTextoCelula(2, e));
            if (xIdSubItem != null)
            {
                ProdutoSubItens.Registro_Deletar((int)xIdSubItem);
            }
        }
    }

}
