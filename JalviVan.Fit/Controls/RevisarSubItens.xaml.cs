/*
 * Shows the sub-items and modifier products chosen for one parent product in a sale, lets the
 * operator change their quantities, and saves the result. Registro_SetPropriedades reads the
 * parent from the movement XML into ProdutoPai. Operacao holds the sub-item tree, the selections
 * and the pricing state that every handler reads and changes. Registro_Preencher is public and is
 * not called by Registro_SetPropriedades. It rebuilds the whole list by recursing through
 * Registro_CarregarTela and Registro_PreencherModificadorProdutos, which draw rows with the
 * RetornaGrdReg_ builders. Click handlers change quantities in Operacao and then call
 * Registro_Preencher again. Confirming runs Registro_TratarFinalizacao, which saves through
 * Produto_Subitens and raises OnAdicionou, while Escape or cancel raises OnFechar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using JalviVan.Ecommerce.Controls.Extender;

namespace JalviVan.Fit.Controls {
    public partial class RevisarSubItens : UserControl {
        /// <summary>
        /// This is the shared limit for both recursive drawing paths. CountRecursividade is
        /// compared against it with a strict greater-than. In Registro_PreencherModificadorProdutos
        /// the counter is raised before the check, so the 50th nested call still passes and the
        /// 51st throws.
        /// </summary>
        private const int RecursividadeMax = 50;
        /// <summary>
        /// This is the current nesting depth of the drawing recursion. It is raised on entry to a
        /// nested draw and lowered on the way out, and Registro_Iniciar sets it back to zero.
        /// </summary>
        private int CountRecursividade;
        /// <summary>
        /// This starts false in the constructor and is set to true by ManipulaTeclaForm for any key
        /// other than Escape.
        /// </summary>
        private bool Digitou;

        #region Eventos
        /// <summary>
        /// The handler receives the latest XmlRetorno and the live Operacao and ProdutoPai objects,
        /// not copies. A listener therefore sees the choices exactly as they stand when the screen
        /// closes.
        /// </summary>
        public delegate void Fechar(System.Xml.Linq.XElement XmlRetorno, JalviVan.Fit.Code.clOperacao.Produto_Subitem xOperacao, JalviVan.Fit.Code.clOperacao.ProdutoPaiDados xProdutoPai);
        /// <summary>
        /// This is raised by BtnCancelarTela_Click and by the Escape key in ManipulaTeclaForm.
        /// </summary>
        public event Fechar OnFechar;

        public delegate void Adicionou();
        /// <summary>
        /// This is raised from Registro_TratarFinalizacao only after the save. It carries no data,
        /// so a listener reads XmlRetorno to get the XML returned by the save.
        /// </summary>
        public event Adicionou OnAdicionou;

        public delegate void TecladoVirtual(int xTpTeclado);
        /// <summary>
        /// This is raised when the filter box is clicked or touched. Both handlers pass the
        /// keyboard type 2.
        /// </summary>
        public event TecladoVirtual OnTecladoVirtual;
        #endregion Eventos

        #region Componentes
        /// <summary>
        /// This decides whether price differences are tracked when modifier products change.
        /// Registro_AdicionarQCom and Registro_SubtrairQCom read it, and it is passed to
        /// Operacao.TratarVProdMediaProdutos. Registro_SetPropriedades sets it from its last
        /// parameter.
        /// </summary>
        public JalviVan.Fit.Code.clOperacao.Produto_Subitem.TpAplicaValores TpAplicaValor { get; set; }
        #endregion Componentes

        /// <summary>
        /// This holds the movement XML passed in at setup. After each save it is replaced by the
        /// XML that Registro_Salvar returns, and it is handed to OnFechar.
        /// </summary>
        public System.Xml.Linq.XElement XmlRetorno { get; set; }
        /// <summary>
        /// This is the sub-item tree with its selections and prices. Registro_Iniciar creates an
        /// empty one, and Registro_SetPropriedades swaps in the caller's instance when one is
        /// given.
        /// </summary>
        private JalviVan.Fit.Code.clOperacao.Produto_Subitem Operacao { get; set; }
        /// <summary>
        /// This holds the parent line's ids, quantity, price, discounts and computed totals.
        /// Registro_TratarFinalizacao sends these values to Operacao.Registro_Finalizar.
        /// </summary>
        private JalviVan.Fit.Code.clOperacao.ProdutoPaiDados ProdutoPai { get; set; }

        /// <summary>
        /// InitializeComponent has to run before the next two lines, because ImgVoltar and the
        /// elements colored by Cor_PDV.InicializarCores are created by it.
        /// </summary>
        public RevisarSubItens() {
            CountRecursividade = 0;
            Digitou = false;
            InitializeComponent();
            ImgVoltar.Loaded += JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            JalviVan.Fit.Code.Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// The method returns true once the parent data is loaded. Any exception is logged, the
        /// list is replaced by the empty placeholder, an error message is shown, and the method
        /// returns false. The list itself is not drawn here.
        /// </summary>
        public bool Registro_SetPropriedades(System.Xml.Linq.XElement xXmlMovProd, int xIdVendedor, int idTabelaPreco, JalviVan.Fit.Code.clOperacao.Produto_Subitem xOperacao, JalviVan.Fit.Code.clOperacao.ProdutoPaiDados xProdutoPai, JalviVan.Fit.Code.clOperacao.Produto_Subitem.TpAplicaValores xTpValores = JalviVan.Fit.Code.clOperacao.Produto_Subitem.TpAplicaValores.NaoAplicarDiferenca) {
            try {
                XmlRetorno = xXmlMovProd;
                TxtFiltro.Text = string.Empty;

                // Registro_Iniciar replaces Operacao and ProdutoPai with fresh instances and
                // zeroes the recursion counter, so it must run before any ProdutoPai field is set.
                Registro_Iniciar();
                // When the caller passes null, the empty instance just created by Registro_Iniciar
                // is kept, so the screen starts from an empty tree.
                Operacao = xOperacao ?? Operacao;
                ProdutoPai = xProdutoPai ?? ProdutoPai;
                // The price table and seller are stored on ProdutoPai only after the swap above,
                // so they land on the instance that is actually used. Both are later passed to
                // Operacao.Registro_Finalizar.
                ProdutoPai.IdTabelaPreco = idTabelaPreco;
                ProdutoPai.IdVendedor = xIdVendedor;
                TpAplicaValor = xTpValores;

                // SetPropriedadesDados throws when the XML lacks the movement id. The exception is
                // handled by the catch below.
                SetPropriedadesDados(xXmlMovProd);


                try {
                    // The scroll reset is best effort; an empty GridScrollSubItens has no visual
                    // child, so errors here are swallowed and setup still returns true.
                    var decorator = VisualTreeHelper.GetChild(GridScrollSubItens, 0) as Decorator;
                    if (decorator != null) {
                        var scrollViewer = decorator.Child as ScrollViewer;
                        scrollViewer.ScrollToTop();
                    }
                } catch { }

                return true;
            } catch (Exception ex) {
                TorleRix.Util.Log.SalvarLogDia("Subitens", "Setar propriedades tela: " + ex.Message);
                // Passing true draws the single "Nenhum subitem encontrado" row, so rows from an
                // earlier product do not stay on screen after a failed setup.
                Registro_LimparGrid_Subitens(true);
                JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Produto Subitens", "Houve um erro ao exibir os subitens. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            return false;
        }

        /// <summary>
        /// Copies the parent's discount and surcharge only once: if any of the four values is
        /// already non-zero, the call is ignored and the existing values stand.
        /// </summary>
        public void Registro_SetDescAcresc(decimal xPDesc, decimal xVDesc, decimal xPOutro, decimal xVOutro) {
            // Discount values set before Registro_SetPropriedades are lost unless that same
            // ProdutoPai object is passed back in, because Registro_Iniciar otherwise replaces
            // ProdutoPai with a new instance.
            if (ProdutoPai == null) {
                return;
            }

            if (ProdutoPai.PDesc != 0 || ProdutoPai.VDesc != 0 || ProdutoPai.POutro != 0 || ProdutoPai.VOutro != 0) {
                return;
            }

            ProdutoPai.PDesc = xPDesc;
            ProdutoPai.VDesc = xVDesc;
            ProdutoPai.POutro = xPOutro;
            ProdutoPai.VOutro = xVOutro;
        }

        private void SetPropriedadesDados(System.Xml.Linq.XElement xXmlMovProd) {
            // The parent product is the first "produto" element that has no idProdPai attribute;
            // sub-item elements carry that attribute and are skipped.
            var Prod = xXmlMovProd.Descendants("produto").FirstOrDefault(x => x.Attribute("idProdPai") == null);

            // A missing idMov attribute, or no parent "produto" element at all, makes the .Value
            // reads here and below throw. Those exceptions reach the same catch in
            // Registro_SetPropriedades as the explicit throw.
            ProdutoPai.IdMov = TorleRix.Util.Converte.ToGuid(xXmlMovProd.Attribute("idMov").Value);
            // Throwing here lands in the catch of Registro_SetPropriedades, which logs the error,
            // draws the empty placeholder and returns false.
            if (!ProdutoPai.IdMov.HasValue) {
                throw new Exception("Movimentação não inserida.");
            }

            // The parent id, quantity and unit price all come from attributes of the parent
            // element found above, not from the root element.
            ProdutoPai.IdProduto = TorleRix.Util.Converte.ToInt(Prod.Attribute("idProduto").Value);
            // Dots become commas before conversion so that a value such as "1.5" is read as one
            // and a half under a comma-decimal culture, rounded to Casas_Qtde places (the price
            // to Casas_Valor).
            ProdutoPai.QCom = TorleRix.Util.Converte.ToDecimal(Prod.Attribute("qtdSelecao").Value.ToString().Replace(".", ","), JalviVan.Fit.Code.Configuracoes.Casas_Qtde);
            ProdutoPai.VProd = TorleRix.Util.Converte.ToDecimal(Prod.Attribute("vProd").Value.ToString().Replace(".", ","), JalviVan.Fit.Code.Configuracoes.Casas_Valor);
        }

        /// <summary>
        /// This runs at setup and again after a load failure. It does not remove the drawn rows, so
        /// callers clear GridScrollSubItens themselves.
        /// </summary>
        private void Registro_Iniciar() {
            ScrollSubItens.ScrollToTop();
            Operacao = new Fit.Code.clOperacao.Produto_Subitem();
            ProdutoPai = new Fit.Code.clOperacao.ProdutoPaiDados();
            CountRecursividade = 0;
        }

        /// <summary>
        /// The header row is drawn first and the product rows after it.
        /// Registro_PreencherModificadorProdutos can recurse back here for nested modifier blocks.
        /// </summary>
        private void RetornaGrdReg_ModificadorCompleto(JalviVan.Fit.Code.Models.ProdutoSubItem xProd) {
            // A modifier block is shown only when at least one of its products has a quantity;
            // unselected modifiers leave no header.
            if (xProd.Modificador.Produtos != null && xProd.Modificador.Produtos.Any(x => x.QCom > 0)) {

                RetornaGrdReg_Modificador(xProd);
                Registro_PreencherModificadorProdutos(xProd);
            }
        }

        /// <summary>
        /// Draws one row for a plain sub-item, meaning one without a modifier list. The row shows
        /// the product name, a "x de y" counter, an optional "Obrigatório" badge and a select or
        /// plus button. It is indented by Nivel and appended as a new row of GridScrollSubItens.
        /// </summary>
        private void RetornaGrdReg_SubItem(JalviVan.Fit.Code.Models.ProdutoSubItem xProd) {

            #region Inserir Grid Principal
            RowDefinition rowDef_GrdRegContent = new RowDefinition();
            GridScrollSubItens.RowDefinitions.Add(rowDef_GrdRegContent);

            // The outer Button is only a styled container. Its content grid holds the hidden ids,
            // and the inner BtnAddQCom is what reacts to clicks.
            Button GrdRegistroContent = new Button() {
                Name = "Brd" + xProd.IdSubItem,
                Background = (SolidColorBrush)this.FindResource("Terciaria_Background"),
                Focusable = false,
                Margin = new Thickness(RetornaMarginNivel(xProd.Nivel), 5, 0, 0),
                Padding = new Thickness(16),
                Tag = GridScrollSubItens,
                Template = (ControlTemplate)this.FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Cursor = System.Windows.Input.Cursors.Hand,
            };

            #region Conteúdo do Grid Principal
            Grid grd_GrdRegContent = new Grid() {
                Margin = new Thickness(0),
                ShowGridLines = false,
            };

            #region Código do SubItem
            // These hidden text blocks must stay the first two children, in this order: the click
            // handlers read the sub-item id from Children[0] and the item id from Children[1].
            TextBlock CodSubItem = new TextBlock();
            {
                CodSubItem.Text = xProd.IdSubItem.ToString();
                CodSubItem.Visibility = Visibility.Hidden;
                grd_GrdRegContent.Children.Add(CodSubItem);
            }
            #endregion

            #region Código do Item
            TextBlock CodIdItem = new TextBlock();
            {
                CodIdItem.Text = xProd.Item.IdItem.ToString();
                CodIdItem.Visibility = Visibility.Hidden;
                grd_GrdRegContent.Children.Add(CodIdItem);
            }
            #endregion

            #region Nome

            // The name shows the description and the measure joined by a dash, for example "Suco -
            // 300ml".
            TextBlock Nome = new TextBlock();
            {
                Nome.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Nome.FontSize = 23;
                Nome.FontWeight = FontWeights.Bold;
                Nome.Text = string.Format("{0} - {1}", xProd.Item.DescProduto, xProd.Item.DescMedida);
                Nome.TextAlignment = TextAlignment.Center;
                Nome.HorizontalAlignment = HorizontalAlignment.Left;
                Nome.VerticalAlignment = VerticalAlignment.Center;
                grd_GrdRegContent.Children.Add(Nome);
            }

            #endregion Nome

            #region Medida
            TextBlock Medida = new TextBlock();
            {
                Medida.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Medida.FontSize = 24;
                Medida.Text = xProd.Item.DescMedida;
                Medida.TextAlignment = TextAlignment.Center;
                Medida.HorizontalAlignment = HorizontalAlignment.Center;
                Medida.VerticalAlignment = VerticalAlignment.Center;

                TextBlock Quantidade = new TextBlock();
                {
                    Quantidade.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                    Quantidade.FontSize = 13;
                    // The counter shows the chosen quantity against the maximum. For example, QCom
                    // 2 and QtdMax 3 give "2 de 3".
                    Quantidade.Text = string.Format("{0} de {1}", xProd.Item.QCom.ToString(), xProd.QtdMax.ToString());
                    Quantidade.TextAlignment = TextAlignment.Center;
                    Quantidade.HorizontalAlignment = HorizontalAlignment.Left;
                    Quantidade.VerticalAlignment = VerticalAlignment.Center;
                    // The "x de y" counter is shown only for sub-items that are not modifiers.
                    if (xProd.Modificador.IdModificador == null) {
                        grd_GrdRegContent.Children.Add(Quantidade);
                    }
                }

                TextBlock qtdMinima = new TextBlock();
                {
                    qtdMinima.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                    qtdMinima.FontSize = 15;
                    qtdMinima.FontWeight = FontWeights.Bold;
                    qtdMinima.Padding = new Thickness(2);
                    qtdMinima.Inlines.Add("Obrigatório");
                    qtdMinima.TextAlignment = TextAlignment.Center;
                    qtdMinima.HorizontalAlignment = HorizontalAlignment.Stretch;
                    qtdMinima.VerticalAlignment = VerticalAlignment.Center;
                    qtdMinima.Opacity = 1;
                    qtdMinima.ToolTip = "Selecione pelo menos um produto da lista abaixo.";
                    qtdMinima.Focusable = false;
                    qtdMinima.Width = 120;
                    qtdMinima.Height = 25;
                    qtdMinima.Margin = new Thickness(0);
                    SolidColorBrush TerciariaBackGrond = (SolidColorBrush)this.FindResource("Terciaria_Background");
                    // The badge color is derived from the current tertiary background through
                    // Cor_PDV.AdicionarSaturation with -10 and AdicionarBrightness with -0.3m, so
                    // it follows whatever theme color is loaded.
                    TerciariaBackGrond = new SolidColorBrush(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AdicionarBrightness(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AdicionarSaturation(TerciariaBackGrond.Color, -10), -0.3m));
                    qtdMinima.Background = TerciariaBackGrond;
                    qtdMinima.Visibility = Visibility.Visible;
                    // Example: with QtdMin 1, nothing selected and QtdMax 1, the badge shows.
                    // After one selection, QCom 1 equals QtdMax and the badge is hidden.
                    bool Maxserealcancado = xProd.Item.QCom == xProd.QtdMax;
                    // The "Obrigatório" badge appears while the chosen amount is under QtdMin,
                    // unless the item's quantity already equals QtdMax.
                    if (xProd.QtdMin > Operacao.GetSomaSelecionados(xProd) && !Maxserealcancado) {
                        grd_GrdRegContent.Children.Add(qtdMinima);
                    }
                }

                // BtnAddQComItem_Click finds the ids through the button's Parent, so this button
                // must stay a direct child of grd_GrdRegContent.
                Button BtnAddQCom = new Button();
                {
                    Image ImgType1 = new Image();
                    {
                        ImgType1.Margin = new Thickness(0, 0, 0, 0);
                        ImgType1.VerticalAlignment = VerticalAlignment.Center;
                        ImgType1.Loaded += JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
                        ImgType1.Width = 32;
                        ImgType1.Height = 32;
                        ImgType1.HorizontalAlignment = HorizontalAlignment.Center;

                        // With QtdMax 1 the button works as a checkbox, empty or checked; any
                        // higher maximum shows a plus sign.
                        if (xProd.QtdMax == 1 && xProd.Item.QCom == 0) {
                            ImgType1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/CheckVazio.png"));
                            BtnAddQCom.ToolTip = "Selecione este produto.";
                        }
                        else if (xProd.QtdMax == 1 && xProd.Item.QCom > 0) {
                            ImgType1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/CheckCheio.png"));
                            BtnAddQCom.ToolTip = "Retirar seleção deste produto.";
                        }
                        else {
                            ImgType1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Plus.png"));
                            BtnAddQCom.ToolTip = "Adicionar quantidade deste produto.";
                        }
                        BtnAddQCom.Content = ImgType1;
                    }
                    BtnAddQCom.Padding = new Thickness(0);
                    BtnAddQCom.FontSize = 15;
                    BtnAddQCom.Focusable = false;
                    BtnAddQCom.Width = 55;
                    BtnAddQCom.Margin = new Thickness(1);
                    // The template is borrowed from BtnRefEstoque, an element declared in the
                    // XAML, so that element must exist for these buttons to render.
                    BtnAddQCom.Template = BtnRefEstoque.Template;
                    BtnAddQCom.Background = (SolidColorBrush)this.FindResource("Terciaria_Background");
                    BtnAddQCom.BorderThickness = new Thickness(0);
                    BtnAddQCom.VerticalContentAlignment = VerticalAlignment.Center;
                    BtnAddQCom.HorizontalContentAlignment = HorizontalAlignment.Center;
                    BtnAddQCom.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ImageColor");
                    BtnAddQCom.Visibility = Visibility.Visible;
                    BtnAddQCom.Click += new RoutedEventHandler(BtnAddQComItem_Click);
                }

                // The layout uses two rows: a star row holds the name and the badge, and an auto
                // row below holds the counter. The button sits in column 6 and spans both rows.
                RowDefinition rowDef_col1 = new RowDefinition();
                rowDef_col1.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDef_col2 = new RowDefinition();
                rowDef_col2.Height = new GridLength(1, GridUnitType.Auto);

                ColumnDefinition colDev_Col1 = new ColumnDefinition();
                colDev_Col1.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition colDev_Col2 = new ColumnDefinition();
                colDev_Col2.Width = GridLength.Auto;
                ColumnDefinition colDev_Col3 = new ColumnDefinition();
                colDev_Col3.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition colDev_Col4 = new ColumnDefinition();
                colDev_Col4.Width = GridLength.Auto;
                ColumnDefinition colDev_Col5 = new ColumnDefinition();
                colDev_Col5.Width = GridLength.Auto;
                ColumnDefinition colDev_Col6 = new ColumnDefinition();
                colDev_Col6.Width = GridLength.Auto;
                ColumnDefinition colDev_Col7 = new ColumnDefinition();
                colDev_Col7.Width = GridLength.Auto;
                ColumnDefinition colDev_Col8 = new ColumnDefinition();
                colDev_Col8.Width = GridLength.Auto;


                grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col1);
                grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col2);
                grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col3);
                grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col4);
                grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col5);
                grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col6);
                grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col7);
                grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col8);
                grd_GrdRegContent.RowDefinitions.Add(rowDef_col1);
                grd_GrdRegContent.RowDefinitions.Add(rowDef_col2);

                Grid.SetColumn(Nome, 0);
                Grid.SetColumn(Quantidade, 0);
                Grid.SetColumn(Medida, 1);
                Grid.SetColumn(qtdMinima, 3);
                Grid.SetColumn(BtnAddQCom, 6);

                Grid.SetRow(Nome, 0);
                Grid.SetRow(Quantidade, 1);
                Grid.SetRow(Medida, 0);
                Grid.SetRow(qtdMinima, 0);
                Grid.SetRow(BtnAddQCom, 0);
                Grid.SetRowSpan(BtnAddQCom, 2);
            }
            #endregion
            #endregion
            #region BotãoReg

            GrdRegistroContent.Content = grd_GrdRegContent;
            #endregion

            #region Finalizações

            // Each builder adds a RowDefinition first and then places its element at index Count -
            // 1, so rows stack in the order the builders are called.
            GridScrollSubItens.Children.Add(GrdRegistroContent);
            Grid.SetRow(GrdRegistroContent, GridScrollSubItens.RowDefinitions.Count - 1);
            Grid.SetColumn(GrdRegistroContent, 0);

            #endregion
            #endregion
        }

        /// <summary>
        /// Draws the header row of a modifier block. It holds only the modifier description and no
        /// hidden ids. Its indentation comes from the sub-item's Nivel, like the product rows drawn
        /// under it.
        /// </summary>
        private void RetornaGrdReg_Modificador(JalviVan.Fit.Code.Models.ProdutoSubItem xProd) {

            #region Inserir Grid Principal
            RowDefinition rowDef_GrdRegContent = new RowDefinition();
            GridScrollSubItens.RowDefinitions.Add(rowDef_GrdRegContent);

            Button GrdRegistroContent = new Button() {
                Name = "Brd" + xProd.IdSubItem,
                Background = (SolidColorBrush)this.FindResource("Terciaria_Background"),
                Focusable = false,
                Margin = new Thickness(RetornaMarginNivel(xProd.Nivel), 5, 0, 0),
                Padding = new Thickness(16),
                Tag = GridScrollSubItens,
                Template = (ControlTemplate)this.FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Cursor = System.Windows.Input.Cursors.Hand,
            };

            #region Conteúdo do Grid Principal
            Grid grd_GrdRegContent = new Grid() {
                Margin = new Thickness(0),
                ShowGridLines = false,
            };

            #region Nome
            TextBlock Nome = new TextBlock();
            {
                Nome.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Nome.FontSize = 23;
                Nome.FontWeight = FontWeights.Bold;
                // The null-conditional makes a missing Modificador show an empty header rather
                // than throw at this line.
                Nome.Text = xProd.Modificador?.DescModificador;
                Nome.TextAlignment = TextAlignment.Center;
                Nome.HorizontalAlignment = HorizontalAlignment.Left;
                Nome.VerticalAlignment = VerticalAlignment.Center;
                grd_GrdRegContent.Children.Add(Nome);
            }
            #endregion Nome

            #region Colunas
            ColumnDefinition colDev_Col1 = new ColumnDefinition();
            colDev_Col1.Width = new GridLength(1, GridUnitType.Star);


            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col1);
            RowDefinition rowDef_1 = new RowDefinition();
            rowDef_1.Height = new GridLength(1, GridUnitType.Star);

            grd_GrdRegContent.RowDefinitions.Add(rowDef_1);
            Grid.SetColumn(Nome, 0);
            Grid.SetRow(Nome, 0);

            #endregion

            #endregion Conteúdo do Grid Principal
            #region BotãoReg

            GrdRegistroContent.Content = grd_GrdRegContent;
            #endregion

            #region Finalizações

            GridScrollSubItens.Children.Add(GrdRegistroContent);
            Grid.SetRow(GrdRegistroContent, GridScrollSubItens.RowDefinitions.Count - 1);
            Grid.SetColumn(GrdRegistroContent, 0);
            #endregion Finalizações
            #endregion Inserir Grid Principal
        }

        /// <summary>
        /// Draws one row for a selected modifier product: an optional photo, the code, the name,
        /// the quantity, the unit price and the total. It uses the secondary background and a zero
        /// top margin, so it sits directly under its header, which has a top margin of 5.
        /// </summary>
        private void RetornaGrdReg_ModificadorProdutos(JalviVan.Fit.Code.Models.ModificadorProduto xModProd, JalviVan.Fit.Code.Models.ProdutoSubItem xProd) {

            #region Inserir Grid Principal
            RowDefinition rowDef_GrdRegContent = new RowDefinition();
            GridScrollSubItens.RowDefinitions.Add(rowDef_GrdRegContent);

            Button GrdRegistroContent = new Button() {
                Name = "BrdProdMod" + xModProd.IdModProd,
                Background = (SolidColorBrush)this.FindResource("Secundaria_Background"),
                Focusable = false,
                Margin = new Thickness(RetornaMarginNivel(xProd.Nivel), 0, 0, 0),
                Padding = new Thickness(16),
                Tag = GridScrollSubItens,
                Template = (ControlTemplate)this.FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                BorderBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#00FFFFFF"),
                BorderThickness = new Thickness(0),
                VerticalContentAlignment = VerticalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Cursor = System.Windows.Input.Cursors.Hand,
            };

            #region Conteúdo do Grid Principal
            Grid grd_GrdRegContent = new Grid() {
                Margin = new Thickness(0),
                ShowGridLines = false,
            };

            #region Código do modificadorProduto
            // The hidden ids are added in this order: IdModProd, IdModificador, IdSubItem,
            // IdProduto and IdSubItemPai. Children[0] through Children[4] hold them for any
            // handler that reads them by position.
            TextBlock CodModProd = new TextBlock();
            {
                CodModProd.Text = xModProd.IdModProd.ToString();
                CodModProd.Visibility = Visibility.Hidden;
                grd_GrdRegContent.Children.Add(CodModProd);
            }
            #endregion
            #region Código do Modificador
            TextBlock CodModificador = new TextBlock();
            {
                CodModificador.Text = xProd.Modificador.IdModificador.ToString();
                CodModificador.Visibility = Visibility.Hidden;
                grd_GrdRegContent.Children.Add(CodModificador);
            }
            #endregion

            #region Código do SubItem
            TextBlock CodSubItem = new TextBlock();
            {
                CodSubItem.Text = xProd.IdSubItem.ToString();
                CodSubItem.Visibility = Visibility.Hidden;
                grd_GrdRegContent.Children.Add(CodSubItem);
            }
            #endregion
            #region Código do IdProduto
            TextBlock CodIdProduto = new TextBlock();
            {
                CodIdProduto.Text = xModProd.IdProduto.ToString();
                CodIdProduto.Visibility = Visibility.Hidden;
                grd_GrdRegContent.Children.Add(CodIdProduto);
            }
            #endregion
            #region Código do IdProduto Modificador
            TextBlock CodIdModificador = new TextBlock();
            {
                CodIdModificador.Text = xProd.Modificador.IdSubItemPai.ToString();
                CodIdModificador.Visibility = Visibility.Hidden;
                grd_GrdRegContent.Children.Add(CodIdModificador);
            }
            #endregion
            #region Foto do Produto
            Image fotoProduto = new Image();
            {
                fotoProduto.Visibility = Visibility.Hidden;
                // When RetornaFotoProduto returns null, the image is never added to the grid.
                // Column 0 is Auto-sized, so it then collapses to zero width and the code moves to
                // the left edge.
                BitmapImage imgFoto = JalviVan.Fit.Code.Configuracoes.RetornaFotoProduto(xModProd.CProd);
                if (imgFoto != null) {
                    fotoProduto.Visibility = Visibility.Visible;
                    fotoProduto.Margin = new Thickness(0, 0, 10, 0);
                    fotoProduto.VerticalAlignment = VerticalAlignment.Center;
                    fotoProduto.Width = 60;
                    fotoProduto.Height = 60;
                    fotoProduto.HorizontalAlignment = HorizontalAlignment.Center;
                    fotoProduto.Source = imgFoto;

                    grd_GrdRegContent.Children.Add(fotoProduto);
                }
            }
            #endregion

            #region Código CProd
            TextBlock CodProduto = new TextBlock();
            {
                CodProduto.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                CodProduto.FontSize = 23;
                CodProduto.Text = xModProd.CProd;
                CodProduto.FontWeight = FontWeights.Bold;
                CodProduto.TextAlignment = TextAlignment.Center;
                CodProduto.HorizontalAlignment = HorizontalAlignment.Left;
                CodProduto.VerticalAlignment = VerticalAlignment.Center;
                grd_GrdRegContent.Children.Add(CodProduto);
            }

            #endregion Código CProd

            #region Nome
            TextBlock Nome = new TextBlock();
            {
                Nome.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Nome.FontSize = 23;
                Nome.Margin = new Thickness(10, 0, 0, 0);
                Nome.Text = string.Format("{0} - {1}", xModProd.DescProduto, xModProd.DescMedida);
                Nome.TextAlignment = TextAlignment.Center;
                Nome.HorizontalAlignment = HorizontalAlignment.Left;
                Nome.VerticalAlignment = VerticalAlignment.Center;
                grd_GrdRegContent.Children.Add(Nome);
            }

            #endregion Nome

            #region Medida
            TextBlock Medida = new TextBlock();
            {
                Medida.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Medida.FontSize = 23;
                Medida.Text = xModProd.DescMedida;
                Medida.TextAlignment = TextAlignment.Center;
                Medida.HorizontalAlignment = HorizontalAlignment.Center;
                Medida.VerticalAlignment = VerticalAlignment.Center;
            }

            #endregion Medida

            #region Quantidade
            TextBlock Quantidade = new TextBlock();
            {
                // The quantity goes through Configuracoes.RetornaQuantidade for display, with a
                // trailing space as a separator before the unit price.
                Quantidade.Text = "Qtd: "+JalviVan.Fit.Code.Configuracoes.RetornaQuantidade(xModProd.QCom) + " ";
                Quantidade.TextWrapping = TextWrapping.NoWrap;
                Quantidade.FontSize = 27;
                Quantidade.FontWeight = FontWeights.Bold;
                Quantidade.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Quantidade.Margin = new Thickness(0, 0, 10, 0);
                Quantidade.TextWrapping = TextWrapping.NoWrap;
                Quantidade.TextTrimming = TextTrimming.CharacterEllipsis;
                Quantidade.TextAlignment = TextAlignment.Right;
                Quantidade.VerticalAlignment = VerticalAlignment.Center;

                grd_GrdRegContent.Children.Add(Quantidade);
            }

            #endregion

            #region ValorUnitario
            TextBlock ValorUnit = new TextBlock();
            {
                // The unit price is framed by bars, as in "| Un 5,00 |", so that it reads apart
                // from the quantity and the total beside it.
                ValorUnit.Text = "| Un "+JalviVan.Fit.Code.Configuracoes.RetornaValor(xModProd.VUnCom) + " |";
                // Products without a unit price show neither the unit price nor the total.
                if (xModProd.VUnCom == 0) {
                    ValorUnit.Text = string.Empty;
                }
                ValorUnit.TextWrapping = TextWrapping.NoWrap;
                ValorUnit.FontSize = 27;
                ValorUnit.FontWeight = FontWeights.Bold;
                ValorUnit.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                ValorUnit.Margin = new Thickness(0, 0, 10, 0);
                ValorUnit.TextWrapping = TextWrapping.NoWrap;
                ValorUnit.TextTrimming = TextTrimming.CharacterEllipsis;
                ValorUnit.TextAlignment = TextAlignment.Right;
                ValorUnit.VerticalAlignment = VerticalAlignment.Center;

                grd_GrdRegContent.Children.Add(ValorUnit);
            }

            #endregion ValorUnitario

            #region ValorTotal
            TextBlock ValorTotal = new TextBlock();
            {
                // The total shows VProd as the pricing rules left it. Under TpValor.Soma that is
                // QCom times VUnCom, while Maior and Rateia set it through Operacao.
                ValorTotal.Text = "Total: "+JalviVan.Fit.Code.Configuracoes.RetornaValor(xModProd.VProd);
                if (xModProd.VUnCom == 0) {
                    ValorTotal.Text = string.Empty;
                }
                ValorTotal.TextWrapping = TextWrapping.NoWrap;
                ValorTotal.FontSize = 27;
                ValorTotal.FontWeight = FontWeights.Bold;
                ValorTotal.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                ValorTotal.Margin = new Thickness(0, 0, 10, 0);
                ValorTotal.TextWrapping = TextWrapping.NoWrap;
                ValorTotal.TextTrimming = TextTrimming.CharacterEllipsis;
                ValorTotal.TextAlignment = TextAlignment.Right;
                ValorTotal.VerticalAlignment = VerticalAlignment.Center;

                grd_GrdRegContent.Children.Add(ValorTotal);
            }

            #endregion ValorTotal

            #region Colunas
            // The row has a single row and ten columns. The name and quantity columns (2 and 4)
            // are star-sized and share the free width, and column 9 is a fixed 50-unit gutter on
            // the right.
            RowDefinition rowDef_1 = new RowDefinition();
            grd_GrdRegContent.RowDefinitions.Add(rowDef_1);

            ColumnDefinition colDev_Col1 = new ColumnDefinition();
            colDev_Col1.Width = GridLength.Auto;
            ColumnDefinition colDev_Col2 = new ColumnDefinition();
            colDev_Col2.Width = GridLength.Auto;
            ColumnDefinition colDev_Col3 = new ColumnDefinition();
            colDev_Col3.Width = new GridLength(1, GridUnitType.Star);
            ColumnDefinition colDev_Col4 = new ColumnDefinition();
            colDev_Col4.Width = GridLength.Auto;
            ColumnDefinition colDev_Col5 = new ColumnDefinition();
            colDev_Col5.Width = new GridLength(1, GridUnitType.Star);
            ColumnDefinition colDev_Col6 = new ColumnDefinition();
            colDev_Col6.Width = GridLength.Auto;
            ColumnDefinition colDev_Col7 = new ColumnDefinition();
            colDev_Col7.Width = GridLength.Auto;
            ColumnDefinition colDev_Col8 = new ColumnDefinition();
            colDev_Col8.Width = GridLength.Auto;
            ColumnDefinition colDev_Col9 = new ColumnDefinition();
            colDev_Col9.Width = GridLength.Auto;
            ColumnDefinition colDev_Col10 = new ColumnDefinition();
            colDev_Col10.Width = new GridLength(50);

            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col1);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col2);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col3);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col4);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col5);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col6);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col7);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col8);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col9);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col10);

            Grid.SetColumn(fotoProduto, 0);
            Grid.SetColumn(CodProduto, 1);
            Grid.SetColumn(Nome, 2);
            Grid.SetColumn(Medida, 3);
            Grid.SetColumn(Quantidade, 4);
            Grid.SetColumn(ValorUnit, 5);
            Grid.SetColumn(ValorTotal, 6);

            #endregion

            #endregion Conteúdo do Grid Principal
            #region BotãoReg

            GrdRegistroContent.Content = grd_GrdRegContent;
            #endregion

            #region Finalizações

            GridScrollSubItens.Children.Add(GrdRegistroContent);
            Grid.SetRow(GrdRegistroContent, GridScrollSubItens.RowDefinitions.Count - 1);
            Grid.SetColumn(GrdRegistroContent, 0);
            #endregion Finalizações
            #endregion Inserir Grid Principal
        }

        /// <summary>
        /// Draws the parent-quantity stepper in column 0 of GrdBotaoConfirmar. A label sits on top,
        /// with minus, count and plus below. The count is shown through Converte.ToInt, and the
        /// plus and minus clicks change ProdutoPai.QCom directly.
        /// </summary>
        private void RetornaGrdReg_BotaoAdicionar(decimal xQCom) {
            #region Inserir Grid Principal
            RowDefinition rowDef_GrdRegContent = new RowDefinition();
            GridScrollSubItens.RowDefinitions.Add(rowDef_GrdRegContent);

            Button GrdRegistroContent = new Button() {
                Name = "BrdAdicionar",
                Template = (ControlTemplate)this.FindResource("BotaoPadrao"),
                Focusable = false,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Cursor = System.Windows.Input.Cursors.Hand,
                Background = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground"),
                Margin = new Thickness(0),
                Tag = GridScrollSubItens
            };
            // Only the top-left corner is rounded. The confirm button beside it rounds the
            // bottom-right, so the pair reads as one rounded bar.
            ZenlenexControlExtender.SetBorderRadius(GrdRegistroContent, new CornerRadius(20, 0, 0, 0));

            #region Conteúdo do Grid Principal
            Grid grd_GrdRegContent = new Grid() {
                Margin = new Thickness(5),
                ShowGridLines = false,
            };


            #region BotaoQuantidadeTotal
            TextBlock Medida = new TextBlock();
            {
                Medida.Text = "Quantidade total:";
                Medida.TextWrapping = TextWrapping.NoWrap;
                Medida.FontSize = 15;
                Medida.FontWeight = FontWeights.Normal;
                Medida.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Medida.Margin = new Thickness(5, 0, 0, 0);
                Medida.TextWrapping = TextWrapping.NoWrap;
                Medida.TextTrimming = TextTrimming.CharacterEllipsis;
                Medida.TextAlignment = TextAlignment.Left;
                Medida.VerticalAlignment = VerticalAlignment.Top;
                Medida.HorizontalAlignment = HorizontalAlignment.Center;
                grd_GrdRegContent.Children.Add(Medida);
            }
            // BtnSubQuant carries the plus image and is wired to
            // BtnAdicionarQuantidadeProduto_Click, while BtnSubQuant1 below carries the minus
            // image.
            Button BtnSubQuant = new Button();
            {
                Image ImgType1 = new Image();
                {
                    ImgType1.Margin = new Thickness(0, 0, 0, 0);
                    ImgType1.VerticalAlignment = VerticalAlignment.Center;
                    ImgType1.Loaded += JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
                    ImgType1.Width = 32;
                    ImgType1.Height = 32;
                    ImgType1.HorizontalAlignment = HorizontalAlignment.Center;

                    ImgType1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Plus.png"));

                    BtnSubQuant.Content = ImgType1;
                    BtnSubQuant.Padding = new Thickness(0);
                    BtnSubQuant.FontSize = 15;
                    BtnSubQuant.ToolTip = "Adicionar quantidade deste produto.";
                    BtnSubQuant.Focusable = false;
                    BtnSubQuant.Width = 55;
                    BtnSubQuant.Margin = new Thickness(1);
                    BtnSubQuant.Template = BtnRefEstoque.Template;

                    BtnSubQuant.Background = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
                    BtnSubQuant.BorderThickness = new Thickness(0);

                    BtnSubQuant.VerticalContentAlignment = VerticalAlignment.Center;
                    BtnSubQuant.HorizontalContentAlignment = HorizontalAlignment.Center;

                    BtnSubQuant.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ImageColor");
                    BtnSubQuant.Visibility = Visibility.Visible;

                    BtnSubQuant.Click += new RoutedEventHandler(BtnAdicionarQuantidadeProduto_Click);
                }
            }

            Button BtnSubQuant1 = new Button();
            {
                Image ImgType1 = new Image();
                {
                    ImgType1.Margin = new Thickness(0, 0, 0, 0);
                    ImgType1.VerticalAlignment = VerticalAlignment.Center;
                    ImgType1.Loaded += JalviVan.Fit.Code.Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
                    ImgType1.Width = 32;
                    ImgType1.Height = 32;
                    ImgType1.HorizontalAlignment = HorizontalAlignment.Center;

                    ImgType1.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Subtracao.png"));

                    BtnSubQuant1.Content = ImgType1;
                    BtnSubQuant1.Padding = new Thickness(0);
                    BtnSubQuant1.FontSize = 15;
                    BtnSubQuant1.Opacity = 0.9;
                    BtnSubQuant1.ToolTip = "Subtrair quantidade deste produto.";
                    BtnSubQuant1.Focusable = false;
                    BtnSubQuant1.Width = 55;
                    BtnSubQuant1.Margin = new Thickness(1);
                    BtnSubQuant1.Template = BtnRefEstoque.Template;

                    BtnSubQuant1.Background = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
                    BtnSubQuant1.BorderThickness = new Thickness(0);

                    BtnSubQuant1.VerticalContentAlignment = VerticalAlignment.Center;
                    BtnSubQuant1.HorizontalContentAlignment = HorizontalAlignment.Center;

                    BtnSubQuant1.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ImageColor");
                    BtnSubQuant1.Visibility = Visibility.Visible;

                    BtnSubQuant1.Click += new RoutedEventHandler(BtnSubtrairQuantidadeProduto_Click);
                }
            }


            TextBlock Quantidade1 = new TextBlock();
            {
                Quantidade1.Text = TorleRix.Util.Converte.ToInt(xQCom).ToString();
                Quantidade1.TextWrapping = TextWrapping.NoWrap;
                Quantidade1.FontSize = 35;
                Quantidade1.FontWeight = FontWeights.Bold;
                Quantidade1.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Quantidade1.Margin = new Thickness(0, 0, 10, 0);
                Quantidade1.TextWrapping = TextWrapping.NoWrap;
                Quantidade1.TextTrimming = TextTrimming.CharacterEllipsis;
                Quantidade1.TextAlignment = TextAlignment.Center;
                Quantidade1.VerticalAlignment = VerticalAlignment.Center;


                grd_GrdRegContent.Children.Add(Quantidade1);
            }

            // At a quantity of 1 the minus button is disabled, so the parent quantity cannot go
            // below 1 from this screen.
            if (xQCom == 1) {
                BtnSubQuant1.IsEnabled = false;

                grd_GrdRegContent.Children.Add(BtnSubQuant);
                grd_GrdRegContent.Children.Add(BtnSubQuant1);
            }
            else {
                grd_GrdRegContent.Children.Add(BtnSubQuant);
                grd_GrdRegContent.Children.Add(BtnSubQuant1);
            }

            #endregion

            #region Colunas
            // There are three equal columns. The label spans all three in the auto row 0, and row
            // 1 holds minus in column 0, the count in column 1 and plus in column 2.
            ColumnDefinition colDev_Col1 = new ColumnDefinition();
            colDev_Col1.Width = new GridLength(1, GridUnitType.Star);
            ColumnDefinition colDev_Col2 = new ColumnDefinition();
            colDev_Col2.Width = new GridLength(1, GridUnitType.Star);
            ColumnDefinition colDev_Col3 = new ColumnDefinition();
            colDev_Col3.Width = new GridLength(1, GridUnitType.Star);

            RowDefinition rowDef_1 = new RowDefinition();
            rowDef_1.Height = new GridLength(1, GridUnitType.Auto);
            RowDefinition rowDef_2 = new RowDefinition();
            rowDef_2.Height = new GridLength(1, GridUnitType.Star);

            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col1);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col2);
            grd_GrdRegContent.ColumnDefinitions.Add(colDev_Col3);

            grd_GrdRegContent.RowDefinitions.Add(rowDef_1);
            grd_GrdRegContent.RowDefinitions.Add(rowDef_2);

            Grid.SetColumn(Medida, 0);
            Grid.SetColumn(BtnSubQuant1, 0);
            Grid.SetColumn(Quantidade1, 1);
            Grid.SetColumn(BtnSubQuant, 2);

            Grid.SetColumnSpan(Medida, 3);
            Grid.SetRow(Medida, 0);
            Grid.SetRow(BtnSubQuant, 1);
            Grid.SetRow(Quantidade1, 1);
            Grid.SetRow(BtnSubQuant1, 1);

            #endregion Colunas

            #endregion

            #region BotãoReg

            GrdRegistroContent.Content = grd_GrdRegContent;
            #endregion

            #region Finalizações

            // The stepper is placed in the last row of GrdBotaoConfirmar, in column 0, next to the
            // confirm button in column 1.
            GrdBotaoConfirmar.Children.Add(GrdRegistroContent);
            Grid.SetRow(GrdRegistroContent, GrdBotaoConfirmar.RowDefinitions.Count - 1);
            Grid.SetColumn(GrdRegistroContent, 0);

            #endregion
            #endregion
        }

        /// <summary>
        /// Draws the confirm button with the parent total. Building it calls RetornaValorTotal,
        /// which writes VOrig and VProdTotal into ProdutoPai, and a click runs BtnFinalizar_Click.
        /// </summary>
        private void RetornaGrdReg_BotaoConfirmar(decimal xQcom) {
            #region Inserir Grid Principal
            RowDefinition rowDef_GrdRegContent = new RowDefinition();
            GridScrollSubItens.RowDefinitions.Add(rowDef_GrdRegContent);

            SolidColorBrush DefaultBrush = (SolidColorBrush)this.FindResource("Terciaria_DestaqueBackground");
            // The confirm button uses the highlight color with its hue shifted by 120, so it
            // stands apart from the quantity button beside it.
            SolidColorBrush ConfirmBackGround = new SolidColorBrush(JalviVan.Fit.Code.Configuracoes.Cor_PDV.AplicarHue(DefaultBrush.Color, 120));
            Button GrdRegistroContent = new Button() {
                Name = "BrdConfirmar",
                Template = (ControlTemplate)this.FindResource("BotaoPadrao"),
                Focusable = false,
                VerticalContentAlignment = VerticalAlignment.Stretch,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                Cursor = System.Windows.Input.Cursors.Hand,
                Background = ConfirmBackGround,
                Margin = new Thickness(5, 0, 0, 0),
                Tag = GridScrollSubItens,
                ToolTip = "Clique para vender os itens acima"
            };
            ZenlenexControlExtender.SetBorderRadius(GrdRegistroContent, new CornerRadius(0, 0, 20, 0));
            GrdRegistroContent.Click += new RoutedEventHandler(BtnFinalizar_Click);

            #region Conteúdo do Grid Principal
            Grid grd_GrdRegContent = new Grid() {
                Margin = new Thickness(0, 5, 0, 5),
                ShowGridLines = false,
            };


            #region BotaoConfirmarTotal
            TextBlock Medida = new TextBlock();
            {
                Medida.Text = "Valor total:";
                Medida.TextWrapping = TextWrapping.NoWrap;
                Medida.FontSize = 15;
                Medida.FontWeight = FontWeights.Normal;
                Medida.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Medida.Margin = new Thickness(5, 0, 0, 0);
                Medida.TextWrapping = TextWrapping.NoWrap;
                Medida.TextTrimming = TextTrimming.CharacterEllipsis;
                Medida.TextAlignment = TextAlignment.Left;
                Medida.VerticalAlignment = VerticalAlignment.Top;
                Medida.HorizontalAlignment = HorizontalAlignment.Center;
                grd_GrdRegContent.Children.Add(Medida);
            }

            TextBlock Quantidade1 = new TextBlock();
            {
                // The displayed amount is the unrounded total returned by RetornaValorTotal,
                // formatted through Configuracoes.RetornaValor.
                Quantidade1.Text = JalviVan.Fit.Code.Configuracoes.RetornaValor(RetornaValorTotal(xQcom));
                Quantidade1.TextWrapping = TextWrapping.NoWrap;
                Quantidade1.FontSize = 37;
                Quantidade1.FontWeight = FontWeights.Bold;
                Quantidade1.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Quantidade1.Margin = new Thickness(0, 0, 0, 0);
                Quantidade1.TextWrapping = TextWrapping.NoWrap;
                Quantidade1.TextTrimming = TextTrimming.CharacterEllipsis;
                Quantidade1.TextAlignment = TextAlignment.Center;
                Quantidade1.VerticalAlignment = VerticalAlignment.Center;


                grd_GrdRegContent.Children.Add(Quantidade1);
            }



            #region Botao Confirmar
            // This inner grid groups the check image with the "Confirmar" caption and its hint
            // line. It sits in column 1 of the outer grid.
            Grid grd_GrdRegContent1 = new Grid() {
                Margin = new Thickness(0, 0, 0, 5),
                ShowGridLines = false,
            };

            #region Texto Confirmar
            TextBlock Medida1 = new TextBlock();
            {
                Medida1.Text = "Confirmar";
                Medida1.TextWrapping = TextWrapping.NoWrap;
                Medida1.FontSize = 33;
                Medida1.FontWeight = FontWeights.Bold;
                Medida1.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Medida1.Margin = new Thickness(0, 0, 0, 0);
                Medida1.TextWrapping = TextWrapping.NoWrap;
                Medida1.TextTrimming = TextTrimming.CharacterEllipsis;
                Medida1.TextAlignment = TextAlignment.Left;
                Medida1.VerticalAlignment = VerticalAlignment.Center;
                Medida1.HorizontalAlignment = HorizontalAlignment.Center;
                grd_GrdRegContent1.Children.Add(Medida1);
            }
            TextBlock Medida2 = new TextBlock();
            {
                Medida2.Text = "Clique para confirmar o Item";
                Medida2.TextWrapping = TextWrapping.NoWrap;
                Medida2.FontSize = 13;
                Medida2.FontWeight = FontWeights.Normal;
                Medida2.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                Medida2.Margin = new Thickness(0, 10, 0, 0);
                Medida2.TextWrapping = TextWrapping.NoWrap;
                Medida2.TextTrimming = TextTrimming.CharacterEllipsis;
                Medida2.TextAlignment = TextAlignment.Center;
                Medida2.VerticalAlignment = VerticalAlignment.Center;
                Medida2.HorizontalAlignment = HorizontalAlignment.Center;
                grd_GrdRegContent1.Children.Add(Medida2);
            }
            #endregion
            Image imgConfirmar = new Image();
            {
                imgConfirmar.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Certo.png"));
                imgConfirmar.Stretch = Stretch.Uniform;
                imgConfirmar.Margin = new Thickness(3);
                grd_GrdRegContent1.Children.Add(imgConfirmar);

            #region COlunas
            ColumnDefinition colDef_1_Col1 = new ColumnDefinition();
                colDef_1_Col1.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition colDef_1_Col2 = new ColumnDefinition();
                colDef_1_Col2.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition colDef_1_Col3 = new ColumnDefinition();
                colDef_1_Col3.Width = new GridLength(1, GridUnitType.Star);
                ColumnDefinition colDef_1_Col4 = new ColumnDefinition();
                colDef_1_Col4.Width = new GridLength(1, GridUnitType.Auto);
                ColumnDefinition colDef_1_Col5 = new ColumnDefinition();
                colDef_1_Col5.Width = new GridLength(1, GridUnitType.Auto);
                ColumnDefinition colDef_1_Col6 = new ColumnDefinition();
                colDef_1_Col6.Width = new GridLength(1, GridUnitType.Star);

                RowDefinition rowDef_1_Row1 = new RowDefinition();
                rowDef_1_Row1.Height = new GridLength(1, GridUnitType.Auto);
                RowDefinition rowDef_1_Row2 = new RowDefinition();
                rowDef_1_Row2.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDef_1_Row3 = new RowDefinition();
                rowDef_1_Row3.Height = new GridLength(1, GridUnitType.Auto);
                RowDefinition rowDef_1_Row4 = new RowDefinition();
                rowDef_1_Row4.Height = new GridLength(1, GridUnitType.Star);
                RowDefinition rowDef_1_Row5 = new RowDefinition();
                rowDef_1_Row5.Height = new GridLength(1, GridUnitType.Star);


                // The outer grid has two star columns, the total on the left and the inner grid on
                // the right. The inner grid has Auto columns for the image and the text between
                // two star columns, which centers them.
                grd_GrdRegContent.ColumnDefinitions.Add(colDef_1_Col1);
                grd_GrdRegContent.ColumnDefinitions.Add(colDef_1_Col2);


                grd_GrdRegContent1.ColumnDefinitions.Add(colDef_1_Col3);
                grd_GrdRegContent1.ColumnDefinitions.Add(colDef_1_Col4);
                grd_GrdRegContent1.ColumnDefinitions.Add(colDef_1_Col5);
                grd_GrdRegContent1.ColumnDefinitions.Add(colDef_1_Col6);

                grd_GrdRegContent.RowDefinitions.Add(rowDef_1_Row1);
                grd_GrdRegContent.RowDefinitions.Add(rowDef_1_Row2);
                grd_GrdRegContent.RowDefinitions.Add(rowDef_1_Row3);

                grd_GrdRegContent1.RowDefinitions.Add(rowDef_1_Row4);
                grd_GrdRegContent1.RowDefinitions.Add(rowDef_1_Row5);

                grd_GrdRegContent.Children.Add(grd_GrdRegContent1);

                Grid.SetColumn(Quantidade1, 0);
                Grid.SetColumn(grd_GrdRegContent1, 1);
                Grid.SetColumn(imgConfirmar, 1);
                Grid.SetColumn(Medida1, 2);
                Grid.SetColumn(Medida2, 2);

                Grid.SetRow(Medida, 0);
                Grid.SetRow(Medida1, 0);
                Grid.SetRow(Medida2, 1);
                // The total starts in row 1 and spans three rows, below the "Valor total:" label
                // in row 0.
                Grid.SetRow(Quantidade1, 1);
                Grid.SetRow(imgConfirmar, 0);
                Grid.SetRow(grd_GrdRegContent1, 0);

                Grid.SetRowSpan(Quantidade1, 3);
                Grid.SetRowSpan(imgConfirmar, 3);
                Grid.SetRowSpan(Medida1, 3);
                Grid.SetRowSpan(grd_GrdRegContent1, 3);
                #endregion COlunas
            }
            #endregion
            #endregion


            #endregion

            #region BotãoReg

            GrdRegistroContent.Content = grd_GrdRegContent;
            #endregion

            #region Finalizações

            GrdBotaoConfirmar.Children.Add(GrdRegistroContent);
            // The confirm button takes the last row of GrdBotaoConfirmar, the same row as the
            // stepper.
            Grid.SetRow(GrdRegistroContent, GrdBotaoConfirmar.RowDefinitions.Count - 1);
            // Confirm goes in column 1 of GrdBotaoConfirmar, and the quantity button in column 0.
            Grid.SetColumn(GrdRegistroContent, 1);

            #endregion
            #endregion
        }

        #region Funções Copiadas de Revisar.cs (Tela anterior)
        /// <summary>
        /// Indents each row by 15 units per nesting level; for example, level 2 gives a left margin
        /// of 30.
        /// </summary>
        private int RetornaMarginNivel(int xNivel) {
            return 15 * xNivel;
        }

        /// <summary>
        /// Toggle rule for plain sub-items: true means the caller should go on and add; false means
        /// a single-choice item that was selected has just been cleared.
        /// </summary>
        private bool Registro_ModificarSelecaoUnica(int xIdSubItem) {
            // This looks up the sub-item by id alone, so it handles top-level plain sub-items, as
            // called from BtnAddQComItem_Click.
            JalviVan.Fit.Code.Models.ProdutoSubItem prodSub = Operacao.GetProdutoSubItem(xIdSubItem);

            // Only sub-items with QtdMax 1 behave as a toggle; anything larger always adds.
            if (prodSub.QtdMax > 1) {
                return true;
            }
            else if (prodSub.Item.QCom == 0) {
                return true;
            }
            else {
                // Example: with QtdMax 1 and QCom 1, QCom becomes 0 and false is returned. The
                // caller then removes the children and restores the default product.
                prodSub.Item.QCom = 0;
                return false;
            }
        }

        /// <summary>
        /// Single-choice rule for modifiers: it clears the currently selected product first, and
        /// returns false only when that product is the one clicked, so a second click on the same
        /// product deselects it instead of selecting it again.
        /// </summary>
        private bool Registro_ModificarSelecaoUnica(int xIdSubItem, int xIdModProd, int? xIdSubItemPai) {
            JalviVan.Fit.Code.Models.ProdutoSubItem prodSub = Operacao.GetProdutoSubItem(xIdSubItem, xIdSubItemPai);

            #region Regras para alterar as quantidades dos produtos
            // When no sub-item matches the id and parent, there is nothing to clear, so the caller
            // may add.
            if (prodSub == null) {
                return true;
            }
            else if (prodSub.QtdMax > 1) {
                return true;
            }
            else {
                // These are the currently selected products of the single-choice modifier. Only
                // the first one found is cleared below.
                List<JalviVan.Fit.Code.Models.ModificadorProduto> ModProduto = prodSub.Modificador.Produtos.Where(x => x.QCom > 0).ToList();
                if (ModProduto == null || ModProduto?.Count == 0) {
                    return true;
                }
                else {
                    JalviVan.Fit.Code.Models.ModificadorProduto ModProdutoPesq = ModProduto.Where(x => x.QCom > 0).FirstOrDefault();
                    // Subtracting the quantity from itself leaves it at zero, so the VProd set on
                    // the next line is zero as well.
                    ModProdutoPesq.QCom -= ModProdutoPesq.QCom;
                    ModProdutoPesq.VProd = (decimal)ModProdutoPesq.QCom * ModProdutoPesq.VUnCom;

                    if (ModProdutoPesq.QCom < 0) {
                        ModProdutoPesq.QCom = 0;
                    }

                    // This finds the rows where the cleared product is itself a parent under this
                    // sub-item, so its expanded branch can be reset.
                    JalviVan.Fit.Code.Models.ProdutoSubItem ModProduzto = Operacao.GetProdutoSubItem_IdProduto(ModProdutoPesq.IdProduto, xIdSubItem).FirstOrDefault();
                    // When a cleared product had its own expanded sub-items, their choices are
                    // zeroed and the branch is collapsed.
                    if (ModProdutoPesq.QCom == 0 && ModProduzto != null && ModProduzto.TpEstado == JalviVan.Fit.Code.Models.TpEstado.Maximizado) {
                        List<JalviVan.Fit.Code.Models.ModificadorProduto> Mprodutos = ModProduzto.Modificador.Produtos.Where(x => x.QCom > 0).ToList();
                        if (Mprodutos.Count > 0) {
                            foreach (var item in Mprodutos) {
                                item.QCom = 0;
                                item.VProd = 0;
                            }
                        }
                        Registro_MinimizarSubItem(ModProdutoPesq.IdProduto, xIdSubItem);
                    }
                    // The removal goes through Registro_SubtrairQCom so that prices, differences
                    // and child reloads follow the same path as a minus click.
                    Registro_SubtrairQCom(prodSub.IdSubItem, TorleRix.Util.Converte.ToInt(prodSub.Modificador.IdModificador), ModProdutoPesq.IdModProd, xIdSubItemPai);
                    // Comparing with the clicked IdModProd tells a click on the same product,
                    // which only deselects, from a click on a different one, which the caller goes
                    // on to add.
                    if (ModProdutoPesq.IdModProd == xIdModProd) {
                        return false;
                    }
                    else {
                        return true;
                    }
                }
            }
            #endregion Regras para alterar as quantidades dos produtos
        }

        /// <summary>
        /// Restores the default choice: only when nothing in the modifier is selected, the product
        /// matching the sub-item's own item gets the sub-item's Qtd.
        /// </summary>
        private void Registro_RedefinirProdutoModificadorPadrao(int xIdSubItem, int? xIdSubItemPai) {
            JalviVan.Fit.Code.Models.ProdutoSubItem subItem = Operacao.GetProdutoSubItem(xIdSubItem, xIdSubItemPai);
            if (subItem == null) {
                return;
            }

            if (subItem.Modificador.Produtos != null) {
                if (subItem.Modificador.Produtos.Sum(s => s.QCom) == 0) {
                    // Example: a sub-item whose Item.IdItem is 7 and Qtd is 1 gives the product
                    // with IdProduto 7 a QCom of 1. VProd is not recomputed here.
                    foreach (var row in subItem.Modificador.Produtos.Where(x => x.IdProduto == subItem.Item.IdItem)) {
                        row.QCom = subItem.Qtd;
                    }
                }
            }
        }

        /// <summary>
        /// Raises a plain sub-item's chosen quantity by one. The row's counter and badge are drawn
        /// from this value on the next Registro_Preencher.
        /// </summary>
        private void Registro_AdicionarQCom(int xIdSubItem) {
            var Prod = Operacao.GetProdutoSubItem(xIdSubItem);

            Prod.Item.QCom = Prod.Item.QCom + 1;
        }

        /// <summary>
        /// Adds to one modifier product, reprices it under the modifier's TpValor rule, applies or
        /// clears price differences, and then selects its parent chain. With the default xQtd of 0,
        /// the quantity check below is skipped and the product is raised by one.
        /// </summary>
        private void Registro_AdicionarQCom(int xIdSubItem, int xIdModificador, int xIdModProd, int? xIdSubItemPai, int xIdProduto = 0, int? xQtd = 0) {
            var modif = Operacao.GetModificadorDados(xIdSubItem, xIdModificador, xIdSubItemPai);
            // The product is found by IdModProd among the products of the modifier that matches
            // this sub-item, modifier and parent.
            var modProd = modif.Produtos.Where(p => p.IdModProd == xIdModProd).FirstOrDefault();

            // A requested quantity is refused outright when the modifier's total plus that
            // quantity would go over the sub-item's QtdMax. Example: 2 already chosen, xQtd 2,
            // QtdMax 3 means nothing changes.
            if (xQtd > 0) {
                var prod = Operacao.GetProdutoSubItem(xIdSubItem, xIdModProd, xIdProduto);
                var sumModProd = modif.Produtos.Sum(x => x.QCom);
                var somaModProd = sumModProd + xQtd;

                if (somaModProd > prod.QtdMax) {
                    return;
                }
            }

            int RetnumProduto = Registro_RetornaQComProdutoPai(xIdSubItem, xIdModProd, modProd);

            // Registro_RetornaQComProdutoPai already adds one and returns the new count on its
            // fallback paths, so a non-zero result is assigned rather than added again; only a
            // zero result leads to a plain increment here.
            if (RetnumProduto == 0) {
                modProd.QCom += 1;
            }
            else {
                // Example: when the owning parent product has QCom 2, this product is set to 2
                // rather than raised to 1.
                modProd.QCom = RetnumProduto;
            }
            // An explicit xQtd overrides whatever count was just worked out.
            if (xQtd > 0) {
                modProd.QCom = xQtd.GetValueOrDefault();
            }

            // VProd is cleared before the value rule recomputes it: Maior and Rateia work through
            // Operacao over the whole modifier, while Soma is quantity times unit price.
            modProd.VProd = 0;

            switch (modif.TpValor) {
                case Fit.Code.Models.TpValor.Maior: {
                    Operacao.TratarVProdMaiorValor(modif, modProd);
                    break;
                }
                case Fit.Code.Models.TpValor.Soma: {
                    modProd.VProd = Operacao.TratarVProdSomaProduto(modProd.QCom, modProd.VUnCom);
                    break;
                }
                case Fit.Code.Models.TpValor.Rateia: {
                    Operacao.TratarVProdMediaProdutos(modif, TpAplicaValor);
                    break;
                }
                // Any other TpValor leaves VProd at the zero set above.
                default:
                break;
            }

            // Choosing the default product clears every difference in the modifier; choosing
            // another product picks up a difference only if one was stored for this modifier.
            if (TpAplicaValor == Fit.Code.clOperacao.Produto_Subitem.TpAplicaValores.AplicarDiferenca) {
                if (modif.IdProdutoPadrao == modProd.IdProduto && modProd.QCom > 0) {
                    Registro_RetirarDiferenca(modif);
                }
                if (Operacao.GetProdutoDiferenca() != null && Operacao.GetProdutoDiferenca().Where(x => x.IdModificador == modif.IdModificador).Any()) {
                    Registro_AplicarDiferenca(modif, modProd);
                }
            }

            // Selecting a product also selects its chain of parent modifier products, so a nested
            // choice never sits under an unselected parent.
            Registro_AdicionarQComEncadeada(xIdSubItem, xIdModProd, xIdSubItemPai, modProd);
        }

        /// <summary>
        /// Walks up through IdSubItemPai; recursion stops at the first level where the row, the
        /// parent sub-item or the matching modifier product is not found.
        /// </summary>
        private void Registro_AdicionarQComEncadeada(int xIdSubItem, int xIdModProd, int? xIdSubItemPai, JalviVan.Fit.Code.Models.ModificadorProduto xModProd) {
            // The chain works only where this product is itself a parent row under the given
            // sub-item and parent. Otherwise it stops at once.
            JalviVan.Fit.Code.Models.ProdutoSubItem row = Operacao.GetProdutoSubItem(xIdSubItem, xIdModProd, xIdSubItemPai, xModProd.IdProduto);
            if (row == null) {
                return;
            }

            JalviVan.Fit.Code.Models.ProdutoSubItem subItem = Operacao.GetProdutoSubItem(TorleRix.Util.Converte.ToInt(xIdSubItemPai));
            if (subItem == null)
                return;

            JalviVan.Fit.Code.Models.ModificadorProduto modProd = Operacao.GetModificadorProduto(subItem, row.IdProduto);
            if (modProd == null) {
                return;
            }

            // On a single-choice parent, every other selected product is cleared before this one
            // is set.
            if (subItem.QtdMax == 1 && subItem.Modificador.Produtos.Any(x => x.QCom > 0)) {
                foreach (var modP in subItem.Modificador.Produtos.Where(x => x.QCom > 0)) {
                    modP.VProd = 0;
                    modP.QCom = 0;
                }
            }
            // A parent product that is already selected keeps its quantity; only an unselected one
            // is raised to 1 and priced.
            if (modProd.QCom == 0) {
                modProd.QCom += 1;
                // The parent is priced as quantity times unit price directly, whatever the parent
                // modifier's TpValor is.
                modProd.VProd = (decimal)modProd.QCom * modProd.VUnCom;
            }

            // The recursion moves one level up, using the parent sub-item's own IdSubItemPai.
            // Example: a choice three levels deep selects one product at each of the two levels
            // above it.
            Registro_AdicionarQComEncadeada(subItem.IdSubItem, modProd.IdModProd, subItem.Modificador.IdSubItemPai, modProd);
        }

        /// <summary>
        /// Returns the quantity of the modifier product that owns this product one level up, so a
        /// nested choice follows its parent's count.
        /// </summary>
        private int Registro_RetornaQComProdutoPai(int xIdSubItem, int xIdModProd, JalviVan.Fit.Code.Models.ModificadorProduto xModProd) {
            // This searches without a parent sub-item, so it matches the row by sub-item, modifier
            // product and product id only.
            JalviVan.Fit.Code.Models.ProdutoSubItem row = Operacao.GetProdutoSubItem(xIdSubItem, xIdModProd, null, xModProd.IdProduto);
            if (row == null) {
                // On each fallback path the passed product's QCom is raised here, so this method
                // already changes the product before it returns.
                return xModProd.QCom += 1;
            }

            JalviVan.Fit.Code.Models.ProdutoSubItem subItem = Operacao.GetProdutoSubItem_IdProdutoModificador(row.IdProduto);
            if (subItem == null) {
                return xModProd.QCom += 1;
            }

            JalviVan.Fit.Code.Models.ModificadorProduto modProd = Operacao.GetModificadorProduto(subItem, row.IdProduto);
            if (modProd == null) {
                return xModProd.QCom += 1;
            }

            // When the parent is found, its QCom is returned as it is. A zero makes the caller add
            // one instead.
            return modProd.QCom;
        }

        /// <summary>
        /// Lowers a plain sub-item's chosen quantity by one, looking it up by id alone.
        /// </summary>
        private void Registro_SubtrairQCom(int xIdSubItem) {
            var Prod = Operacao.GetProdutoSubItem(xIdSubItem);

            Prod.Item.QCom = Prod.Item.QCom - 1;
        }

        /// <summary>
        /// Decrements a modifier product and reprices it; nothing changes in price when the
        /// modifier has no selection at all.
        /// </summary>
        private void Registro_SubtrairQCom(int xIdSubItem, int xIdModificador, int xIdModProd, int? xIdSubItemPai) {
            // The product is located the same way as in the add overload, through the modifier
            // that matches this sub-item, modifier and parent.
            Fit.Code.Models.ModificadorDados modif = Operacao.GetModificadorDados(xIdSubItem, xIdModificador, xIdSubItemPai);
            JalviVan.Fit.Code.Models.ModificadorProduto modProd = modif.Produtos.Where(p => p.IdModProd == xIdModProd).FirstOrDefault();

            // The sum is taken before the decrement, so a modifier with nothing selected skips all
            // repricing and difference handling.
            int soma = modif.Produtos.Select(s => s.QCom).Sum();
            if (soma > 0) {
                // The quantity never goes below zero here.
                if (modProd.QCom > 0) {
                    modProd.QCom -= 1;
                }

                modProd.VProd = 0;

                switch (modif.TpValor) {
                    case Fit.Code.Models.TpValor.Maior: {
                        Operacao.TratarVProdMaiorValor(modif, modProd);
                        break;
                    }
                    case Fit.Code.Models.TpValor.Soma: {
                        modProd.VProd = Operacao.TratarVProdSomaProduto(modProd.QCom, modProd.VUnCom);
                        break;
                    }
                    case Fit.Code.Models.TpValor.Rateia: {
                        Operacao.TratarVProdMediaProdutos(modif, TpAplicaValor);
                        break;
                    }
                    default:
                    break;
                }
                // A product that drops to zero quantity keeps no price difference.
                if (modProd.QCom == 0) {
                    modProd.VDiferenca = 0;
                }

                // Collapses and resets any expanded sub-items under this product once it reaches
                // zero.
                Registro_RedefinirPadraoEncadeada(xIdSubItem, modProd);

                if (TpAplicaValor == Fit.Code.clOperacao.Produto_Subitem.TpAplicaValores.AplicarDiferenca && modif.IdProdutoPadrao == modProd.IdProduto) {
                    // The default product's unit price is stored as the difference to carry onto
                    // the next choice; when its unit price is zero, the table price is used
                    // instead.
                    decimal VUnitarioTabPreco = modProd.VUnCom == 0 ? modProd.VProdTabPreco : modProd.VUnCom;
                    // The stored entry is keyed by the modifier id. Registro_AplicarDiferenca
                    // later reads it by that id and removes it.
                    var newProdutoDif = new Fit.Code.Models.ModificadorProdutoVDiferenca {
                        IdModificador = TorleRix.Util.Converte.ToInt(modif.IdModificador),
                        VDiferenca = VUnitarioTabPreco
                    };
                    Operacao.AddProdutoDiferenca(newProdutoDif);


                    // If another product in the same modifier is still selected, it takes on the
                    // stored difference right away.
                    if (modif.Produtos.Where(x => x.QCom > 0).Any()) {
                        var modProdX = modif.Produtos.Where(x => x.QCom > 0).FirstOrDefault();
                        Registro_AplicarDiferenca(modif, modProdX);
                    }
                }

            }
            // When the whole modifier is empty and its child is on screen, the child's modifiers
            // are queried again for this sub-item.
            if (modProd.QCom == 0 && Operacao.GetModificadorFilhoEmTela(modif) && modif.Produtos.Select(s => s.QCom).Sum() == 0) {
                // Registro_ModificadoresSubItens asks Operacao for the product's modifiers only
                // when that modifier product has SubItens above zero.
                Registro_ModificadoresSubItens(xIdModificador, xIdModProd, modProd.IdProduto, xIdSubItem);
            }
        }

        /// <summary>
        /// Recursive reset: each selected product under an expanded row is zeroed, its modifier
        /// gets its default back, and products with their own sub-items are reset one level deeper
        /// before the branch is collapsed.
        /// </summary>
        private void Registro_RedefinirPadraoEncadeada(int xIdSubItem, JalviVan.Fit.Code.Models.ModificadorProduto modProd) {
            // Only the first row where this product is a parent under the sub-item is considered.
            JalviVan.Fit.Code.Models.ProdutoSubItem row = Operacao.GetProdutoSubItem_IdProduto(modProd.IdProduto, xIdSubItem).FirstOrDefault();
            if (row == null) {
                return;
            }

            if (modProd.QCom == 0 && row != null && row.TpEstado == Fit.Code.Models.TpEstado.Maximizado) {
                List<JalviVan.Fit.Code.Models.ModificadorProduto> Mprodutos = row.Modificador.Produtos.Where(x => x.QCom > 0).ToList();
                if (Mprodutos.Count > 0) {
                    foreach (var item in Mprodutos) {
                        item.QCom = 0;
                        item.VProd = 0;
                        // The default product of the row's modifier is restored after each
                        // selected product is cleared. The restore sets only QCom, so the default
                        // comes back with the quantity from the sub-item's Qtd.
                        Registro_RedefinirProdutoModificadorPadrao(row.IdSubItem, row.Modificador.IdSubItemPai);
                        if (item.SubItens > 0) {
                            Registro_RedefinirPadraoEncadeada(row.IdSubItem, item);
                        }
                    }
                }
                Registro_MinimizarSubItem(modProd.IdProduto, xIdSubItem);
            }
        }

        /// <summary>
        /// Walks upward and lowers each parent modifier product by one while the child's count is
        /// under the parent's QtdMin.
        /// </summary>
        private void Registro_SubtrairQComEncadeada(int xIdSubItem, int xIdModProd, JalviVan.Fit.Code.Models.ModificadorProduto xModProd) {
            // Walks upward from a modifier product, through the sub-item whose modifier owns it,
            // to the parent modifier product.
            JalviVan.Fit.Code.Models.ProdutoSubItem row = Operacao.GetProdutoSubItem(xIdSubItem, xIdModProd, xModProd.IdProduto);
            if (row == null) {
                return;
            }

            JalviVan.Fit.Code.Models.ProdutoSubItem subItem = Operacao.GetProdutoSubItem_IdProdutoModificador(row.IdProduto);
            if (subItem == null) {
                return;
            }

            JalviVan.Fit.Code.Models.ModificadorProduto modProd = Operacao.GetModificadorProduto(subItem, row.IdProduto);
            if (modProd == null) {
                return;
            }

            // Example: when the parent sub-item has QtdMin 2 and the child now holds 1, the parent
            // product drops by one and is repriced as quantity times unit price.
            if (xModProd.QCom < subItem.QtdMin) {
                modProd.QCom -= 1;
                modProd.VProd = (decimal)modProd.QCom * modProd.VUnCom;
            }
            Registro_SubtrairQComEncadeada(subItem.IdSubItem, modProd.IdModProd, modProd);
        }

        /// <summary>
        /// Removes every sub-item for the product from Operacao, then follows the first product
        /// with sub-items downward; the recursion ends when no sub-items are found.
        /// </summary>
        private void Registro_RemoverSubItem(int xIdProduto) {
            List<JalviVan.Fit.Code.Models.ProdutoSubItem> subItem = Operacao.GetProdutoSubItem_IdProduto(xIdProduto);
            if (subItem.Count == 0) {
                return;
            }

            foreach (var row in subItem) {
                // Each row is removed from Operacao before its first product with sub-items is
                // followed, so the nested rows go the same way one level down.
                Operacao.RemoveProdutoSubItem(row);
                if (row.Modificador.Produtos != null && row.Modificador.Produtos.Where(x => x.SubItens > 0).Any()) {
                    var xIdProdz = row.Modificador.Produtos.Where(x => x.SubItens > 0).First();

                    Registro_RemoverSubItem(xIdProdz.IdProduto);
                }
            }
        }

        /// <summary>
        /// Walks the tree below the product and marks each row Minimizado; rows stay in Operacao.
        /// </summary>
        private void Registro_RemoverSubItem(int xIdProduto, int? xIdSubItemPai) {
            List<JalviVan.Fit.Code.Models.ProdutoSubItem> subItem = Operacao.GetProdutoSubItem_IdProduto(xIdProduto, xIdSubItemPai);
            if (subItem.Count == 0) {
                return;
            }

            foreach (var row in subItem) {
                // Children are handled before the row itself, so the deepest rows are marked
                // first.
                if (row.Modificador.Produtos.Where(a => a.SubItens > 0).Any()) {
                    var itens = row.Modificador.Produtos.Where(x => x.SubItens > 0).ToList();

                    foreach (var item in itens) {
                        Registro_RemoverSubItem(item.IdProduto, row.IdSubItem);
                    }
                }

                row.TpEstado = JalviVan.Fit.Code.Models.TpEstado.Minimizado;
            }
        }

        /// <summary>
        /// Collapses the product's sub-items and all nested ones, depth first.
        /// </summary>
        private void Registro_MinimizarSubItem(int xIdProduto, int? xIdSubItemPai) {
            // This looks rows up by product and parent sub-item, so the same product under a
            // different parent is not touched.
            List<JalviVan.Fit.Code.Models.ProdutoSubItem> subItem = Operacao.GetProdutoSubItem_IdProduto(xIdProduto, xIdSubItemPai);
            if (subItem.Count == 0) {
                return;
            }

            foreach (var row in subItem) {

                if (row.Modificador.Produtos != null && row.Modificador.Produtos.Where(a => a.SubItens > 0).Any()) {
                    var itens = row.Modificador.Produtos.Where(x => x.SubItens > 0).ToList();

                    foreach (var item in itens) {
                        Registro_MinimizarSubItem(item.IdProduto, row.IdSubItem);
                    }
                }

                row.TpEstado = JalviVan.Fit.Code.Models.TpEstado.Minimizado;
            }
        }

        /// <summary>
        /// Mirror of Registro_MinimizarSubItem: expands the product's sub-items and every nested
        /// level.
        /// </summary>
        private void Registro_MaximizarSubItem(int xIdProduto, int? xIdSubItemPai) {
            List<JalviVan.Fit.Code.Models.ProdutoSubItem> subItem = Operacao.GetProdutoSubItem_IdProduto(xIdProduto, xIdSubItemPai);
            if (subItem.Count == 0) {
                return;
            }

            foreach (var row in subItem) {
                if (row.Modificador.Produtos != null && row.Modificador.Produtos.Where(a => a.SubItens > 0).Any()) {
                    var itens = row.Modificador.Produtos.Where(x => x.SubItens > 0).ToList();

                    foreach (var item in itens) {
                        Registro_MaximizarSubItem(item.IdProduto, row.IdSubItem);
                    }
                }

                row.TpEstado = JalviVan.Fit.Code.Models.TpEstado.Maximizado;
            }
        }

        /// <summary>
        /// Both callers make sure an entry exists for the modifier. Registro_AdicionarQCom checks
        /// GetProdutoDiferenca first, and Registro_SubtrairQCom adds an entry just before calling
        /// here.
        /// </summary>
        private void Registro_AplicarDiferenca(JalviVan.Fit.Code.Models.ModificadorDados modificador, JalviVan.Fit.Code.Models.ModificadorProduto modProd) {
            Fit.Code.Models.ModificadorProdutoVDiferenca modProdDiferenca = Operacao.GetProdutoDiferenca(TorleRix.Util.Converte.ToInt(modificador.IdModificador));

            // The difference is the product's own markup over its table price plus the difference
            // stored for the modifier. Example: VUnCom 5, VProdTabPreco 3, stored 2 gives 5 - 3 +
            // 2 = 4.
            modProd.VDiferenca = (modProd.VUnCom - modProd.VProdTabPreco) + modProdDiferenca.VDiferenca;

            // The stored difference is removed once applied, so each stored entry is consumed by
            // exactly one product.
            Operacao.RemoveProdutoDiferenca(modProdDiferenca);
        }

        /// <summary>
        /// Zeroes VDiferenca on every product of the modifier, selected or not. Entries stored in
        /// Operacao are left in place.
        /// </summary>
        private void Registro_RetirarDiferenca(JalviVan.Fit.Code.Models.ModificadorDados modificador) {
            foreach (var row in modificador.Produtos) {
                row.VDiferenca = 0;
            }
        }

        /// <summary>
        /// With xSemRegistro set, the list is replaced by a single "Nenhum subitem encontrado" row;
        /// otherwise it is left empty.
        /// </summary>
        private void Registro_LimparGrid_Subitens(bool xSemRegistro) {
            // Both the children and the row definitions are cleared, so the Count - 1 row indexing
            // used by the builders starts from zero again.
            GridScrollSubItens.Children.Clear();
            GridScrollSubItens.RowDefinitions.Clear();

            if (xSemRegistro) {
                // The Tag is reset only on the placeholder path. Registro_Preencher resets it
                // itself before a redraw.
                GridScrollSubItens.Tag = null;

                RowDefinition rowDef_GrdRegContent = new RowDefinition();
                GridScrollSubItens.RowDefinitions.Add(rowDef_GrdRegContent);

                Button GrdRegistroContent = new Button() {
                    Name = "BrdSemProd",
                    Background = (SolidColorBrush)this.FindResource("Terciaria_Background"),
                    Focusable = false,
                    Margin = new Thickness(0, 0, 2, 0),
                    Padding = new Thickness(20),
                    Tag = GridScrollSubItens,
                    Template = (ControlTemplate)this.FindResource("BotaoPadrao"),
                    OverridesDefaultStyle = true,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                    Cursor = System.Windows.Input.Cursors.Hand,
                };

                TextBlock Nome = new TextBlock();
                {
                    Nome.Foreground = (SolidColorBrush)this.FindResource("Terciaria_ForeColor");
                    Nome.FontSize = 24;
                    Nome.Inlines.Add(new Run("Nenhum subitem encontrado"));
                    Nome.TextAlignment = TextAlignment.Center;
                    Nome.HorizontalAlignment = HorizontalAlignment.Center;
                    Nome.VerticalAlignment = VerticalAlignment.Center;
                    GrdRegistroContent.Content = Nome;
                }

                GridScrollSubItens.Children.Add(GrdRegistroContent);
                Grid.SetRow(GrdRegistroContent, GridScrollSubItens.RowDefinitions.Count - 1);
                Grid.SetColumn(GrdRegistroContent, 0);

            }
        }

        /// <summary>
        /// This looks the modifier up by its id alone, not by sub-item and parent as the add and
        /// subtract paths do.
        /// </summary>
        private void Registro_ModificadoresSubItens(int xIdModificador, int xIdModProd, int xIdProduto, int xIdSubItem) {
            Fit.Code.Models.ModificadorDados modifI = Operacao.GetModificadorDados(xIdModificador);
            if (modifI.Produtos.Where(x => x.IdModProd == xIdModProd && x.SubItens > 0).Any()) {
                // The modifiers fetched here are attached under xIdSubItem, so they show beneath
                // that sub-item on the next redraw.
                Operacao.Registro_ConsultarProdutoModificadores(xIdProduto, ProdutoPai.IdCadastro, xIdSubItem);
            }
        }

        /// <summary>
        /// The steps run in a fixed order: finalize in Operacao, save the XML that Operacao
        /// produces, and then reset Operacao. If the save throws, the reset is skipped and the
        /// choices stay on screen for another try.
        /// </summary>
        private void Registro_TratarFinalizacao() {
            try {
                // The save uses the totals RetornaValorTotal last wrote into ProdutoPai.
                Operacao.Registro_Finalizar(ProdutoPai.IdMov, ProdutoPai.IdVendedor,
                    ProdutoPai.IdProduto, ProdutoPai.QCom, ProdutoPai.VOrig, ProdutoPai.VProd, ProdutoPai.VProdTotal, ProdutoPai.IdTabelaPreco,
                    ProdutoPai.PDesc, ProdutoPai.VDesc, ProdutoPai.POutro, ProdutoPai.VOutro);

                // The XML comes from Operacao after Registro_Finalizar has written the parent line
                // into it.
                Registro_Inserir(Operacao.GetXMLMovProd());

                Operacao.Registro_RedefinirPropriedades();

                // OnAdicionou fires only after the save and the reset of Operacao both succeed;
                // any failure is shown to the operator instead.
                OnAdicionou?.Invoke();
            }
            catch (Exception ex) {
                Registro_MostrarMensagem(ex.Message);
            }
        }

        /// <summary>
        /// This is static because it uses only its argument and Configuracoes, never instance
        /// state.
        /// </summary>
        private static void Registro_MostrarMensagem(string xMensagem) {
            // An empty message is replaced with a generic one, so the operator never sees a blank
            // error.
            if (string.IsNullOrEmpty(xMensagem)) {
                xMensagem = "Não foi possivel concluir sua operação. Verifique o cadastro de produtos e tente novamente.";
            }

            JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Produto Subitens", xMensagem, Mensagem.TpMensagem.Erro);
        }

        private void Registro_Inserir(System.Xml.Linq.XElement xXml) {
            // Connection string, master id and store id come from Configuracoes on every save, so
            // a change there applies to the next save.
            JalviVan.Fit.Classe.code.clProduto.Produto_Subitens Produto_Subitens = new Classe.code.clProduto.Produto_Subitens();
            Produto_Subitens.StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao;
            Produto_Subitens.Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master;
            Produto_Subitens.Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja;

            // XmlRetorno is assigned before the RetNumero check, so even a failed save replaces it
            // with whatever Registro_Salvar returned.
            XmlRetorno = Produto_Subitens.Registro_Salvar(xXml);

            // A RetNumero of 1 marks a failed save; its text is thrown and ends up in the message
            // shown by Registro_TratarFinalizacao.
            if (Produto_Subitens.RetNumero == 1) {
                throw new Exception(Produto_Subitens.RetTexto);
            }
        }

        /// <summary>
        /// Recomputes the line total for the given parent quantity and, as a side effect, writes
        /// VOrig and VProdTotal into ProdutoPai; Registro_TratarFinalizacao sends those fields on,
        /// so the confirm button must be drawn before finalizing.
        /// </summary>
        private decimal RetornaValorTotal(decimal xQCom) {
            // Both totals start from the parent line alone. For example, QCom 2 and VProd 10 start
            // each at 20.
            decimal retornoVProdTotal = xQCom * ProdutoPai.VProd;
            decimal retornoVOrig = xQCom * ProdutoPai.VProd;

            #region Produtos
            // Only the rows that GetProdutoSubItem_Selecionados returns for
            // TpConsulta.Modificadores are summed. Plain sub-items' Item.QCom is not read here.
            var xSubitens = Operacao.GetProdutoSubItem_Selecionados(JalviVan.Fit.Code.clOperacao.Produto_Subitem.TpConsulta.Modificadores);

            foreach (var row in xSubitens) {
                // Every product of the modifier is visited, selected or not. Unselected ones add
                // nothing while their VProd and VDiferenca are zero.
                foreach (var modProd in row.Modificador.Produtos) {
                    // Each modifier product adds its line value times the parent quantity, minus
                    // its price difference, which is taken once and not multiplied. Example: QCom
                    // 2, parent VProd 10, one modifier with VProd 3 and VDiferenca 1 gives 20 +
                    // (2*3 - 1) = 25.
                    retornoVProdTotal += (xQCom * modProd.VProd) - modProd.VDiferenca;
                    // VOrig counts only modifiers whose sub-item hangs directly off the parent
                    // product, while VProdTotal counts every selected modifier at every level.
                    if (row.IdProdutoPai == ProdutoPai.IdProduto) {
                        retornoVOrig += (xQCom * modProd.VProd) - modProd.VDiferenca;
                    }
                }

            }
            #endregion Produtos

            // Both totals are stored rounded to Casas_Valor, but the unrounded VProdTotal is what
            // gets returned for display.
            ProdutoPai.VOrig = TorleRix.Util.Converte.ToDecimal(retornoVOrig, JalviVan.Fit.Code.Configuracoes.Casas_Valor);
            ProdutoPai.VProdTotal = TorleRix.Util.Converte.ToDecimal(retornoVProdTotal, JalviVan.Fit.Code.Configuracoes.Casas_Valor);
            return retornoVProdTotal;
        }
        #endregion Funções Copiadas de Revisar.cs (Tela anterior)
        #region Setar Propriedades
        /// <summary>
        /// Escape closes the screen, and every other key edits the filter text through
        /// Configuracoes.RetornaStringControle.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla) {
            if (xEvTecla.Key == System.Windows.Input.Key.Escape) {
                OnFechar.Invoke(XmlRetorno, Operacao, ProdutoPai);
            }
            else {
                Digitou = true;
                // Each key goes into the filter text and triggers a full redraw of the list.
                TxtFiltro.Text = JalviVan.Fit.Code.Configuracoes.RetornaStringControle(TxtFiltro.Text, xEvTecla,false,false);
                Registro_Preencher();
            }
        }

        /// <summary>
        /// Rebuilds the whole list from scratch on every change: rows are cleared, load flags are
        /// reset and the tree is drawn again from the root.
        /// </summary>
        public void Registro_Preencher() {
            try {
                // The load time is measured around the clear and the redraw, then written to the
                // console and to the daily "Subitens" log.
                DateTime TimeStart = DateTime.Now;
                GridScrollSubItens.Children.Clear();
                GridScrollSubItens.RowDefinitions.Clear();
                GridScrollSubItens.Tag = null;
                Operacao.Registro_RedefinirCarregar();
                // The redraw starts from the full sub-item list. Registro_CarregarTela then keeps
                // only rows still flagged Carregar.
                Registro_CarregarTela(Operacao.GetProdutoSubItem());
                DateTime TimeEnd = DateTime.Now;
                TimeSpan duration = TimeEnd.Subtract(TimeStart);
                Console.WriteLine("Carregar Tela Subitens: " + duration);
                TorleRix.Util.Log.SalvarLogDia("Subitens", "Tempo de carregamento da tela: " + duration);
            }
            catch (Exception ex) {
                TorleRix.Util.Log.SalvarLogDia("Subitens", "Preencher Propriedades Tela: " + ex.Message);
                // On a load failure the screen falls back to the empty placeholder, with a price
                // of zero and a quantity of 1 on the bottom buttons.
                ProdutoPai.VProd = 0;
                Registro_LimparGrid_Subitens(true);
                RetornaGrdReg_BotaoAdicionar(1);
                RetornaGrdReg_BotaoConfirmar(1);
                // Registro_Iniciar runs after the buttons are drawn, so their total uses the old
                // ProdutoPai with VProd zeroed. After that, Operacao and ProdutoPai are new, empty
                // instances.
                Registro_Iniciar();
                JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Produto Subitens", "Encontramos problemas ao carregar as informações. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        private void Registro_PreencherModificadorProdutos(JalviVan.Fit.Code.Models.ProdutoSubItem xProd) {
            // The depth counter guards against modifiers whose products contain each other; past
            // 50 levels loading stops with an error instead of overflowing the stack.
            CountRecursividade++;
            // If this throws, the counter is left raised, but the catch in Registro_Preencher
            // calls Registro_Iniciar, which sets it back to zero.
            if (CountRecursividade > RecursividadeMax) {
                throw new Exception("Os produtos que contem o modificador " + xProd.Modificador.DescModificador + ", apresentam problemas de repetição entre eles. Verifique o cadastro e refaça a operação.");
            }

            
            // Only products with a quantity above zero are drawn. The filter text narrows this set
            // further.
            var ModificadorProdutos = xProd.Modificador.Produtos.Where(x => x.QCom > 0);
            if (TxtFiltro.Text.Length>0) {
                string codprod = TxtFiltro.Text;
                // The filter accepts "quantity*code": with exactly one asterisk, only the part
                // after it is matched, so "3*ABC" searches for "ABC".
                if (codprod.Contains("*") && !string.IsNullOrWhiteSpace(codprod)) {

                    string[] qtdcodprod = codprod.Split('*');
                    if (qtdcodprod.Length == 2) {
                        codprod = qtdcodprod[1].Trim();
                    }
                }
                // Matching is case-insensitive; a product passes when its description contains the
                // text or its code equals it exactly. Null descriptions and codes count as empty.
                ModificadorProdutos = ModificadorProdutos.Where(x => (x?.DescProduto??"").ToUpper().Contains(codprod.ToUpper())|| (x?.CProd ?? "").ToUpper() == codprod.ToUpper()).ToList();
            }
            
            // Rows follow each product's Ordem value, not the order of the list.
            foreach (var row in ModificadorProdutos.OrderBy(x => x.Ordem)) {
                RetornaGrdReg_ModificadorProdutos(row, xProd);
                // Only sub-items whose parent is this very sub-item are drawn beneath the product,
                // so the same product under another parent is not repeated here.
                if (Operacao.GetProdutoSubItem().Where(x => x.IdProduto == row.IdProduto && x.Modificador.IdSubItemPai == xProd.IdSubItem).Any()) {
                    var IdSubItems = Operacao.GetProdutoSubItem().Where(x => x.IdProduto == row.IdProduto && x.Modificador.IdSubItemPai == xProd.IdSubItem).ToList();


                    foreach (var IdSubItem in IdSubItems) {
                        if (IdSubItem.TpEstado == Fit.Code.Models.TpEstado.Maximizado) {

                            // A child with no modifier list is drawn as a plain sub-item;
                            // otherwise it is drawn as a full modifier block.
                            if (IdSubItem.Modificador.Produtos == null) {
                                List<JalviVan.Fit.Code.Models.ProdutoSubItem> subItens = new List<JalviVan.Fit.Code.Models.ProdutoSubItem>();
                                subItens.Add(IdSubItem);

                                Registro_CarregarTela(subItens);
                            }
                            else {
                                RetornaGrdReg_ModificadorCompleto(IdSubItem);
                            }
                            // EmTela is cleared on each child drawn here. Registro_CarregarTela
                            // tests this flag when deciding whether to draw a modifier block.
                            IdSubItem.Modificador.EmTela = false;
                        }
                    }
                }


                // Clearing Carregar stops the same sub-item from being drawn twice in one pass;
                // Registro_RedefinirCarregar in Registro_Preencher sets it again before the next
                // pass.
                xProd.Carregar = false;
            }

            // The counter is lowered only on a normal exit. The throw above leaves it raised until
            // Registro_Iniciar resets it.
            CountRecursividade--;
        }

        private void Registro_CarregarTela(List<JalviVan.Fit.Code.Models.ProdutoSubItem> xProdutos) {
            // The Where is lazy, so a sub-item whose Carregar flag is cleared by a nested draw
            // earlier in this loop is skipped when the loop reaches it.
            var Produtos = xProdutos.Where(x => x.Carregar);
            foreach (var xProd in Produtos) {
                // A plain sub-item is drawn only when it has an item, no modifier list, is
                // expanded and has a quantity above zero.
                if (xProd.Item.IdItem != null && xProd.Modificador.Produtos == null && xProd.Carregar && xProd.TpEstado == Fit.Code.Models.TpEstado.Maximizado && xProd.Item.QCom > 0) {
                    RetornaGrdReg_SubItem(xProd);

                    if (xProd.Item.QCom > 0) {
                        // The chosen item's own modifiers are fetched so its nested sub-items
                        // exist before the recursive load below.
                        Operacao.Registro_ConsultarProdutoModificadores(TorleRix.Util.Converte.ToInt(xProd.Item.IdItem), ProdutoPai.IdCadastro);
                    }
                    // These are sub-items of the chosen item that are still flagged Carregar. They
                    // are drawn one level deeper through the recursive call below.
                    var Produt = Operacao.GetProdutoSubItem().Where(x => x.IdProduto == xProd.Item.IdItem && x.Carregar && xProd.TpEstado == Fit.Code.Models.TpEstado.Maximizado).ToList();
                    if (Produt.Count > 0) {
                        // Same depth guard as in Registro_PreencherModificadorProdutos; here it
                        // catches a product listed as its own sub-item.
                        if (CountRecursividade > RecursividadeMax) {
                            throw new Exception("O produto '" + xProd.Item.DescProduto + "', é um subitem dele mesmo. Verifique o cadastro e refaça a operação.");
                        }
                        CountRecursividade++;
                        Registro_CarregarTela(Produt);
                        CountRecursividade--;
                    }
                }

                // Modifier blocks are drawn when they are marked on screen or when the sub-item
                // has an item, and only while expanded and not yet loaded.
                if (xProd.Modificador.Produtos != null && (xProd.Modificador.EmTela || xProd.Item != null) && xProd.Carregar && xProd.TpEstado == Fit.Code.Models.TpEstado.Maximizado) {
                    RetornaGrdReg_ModificadorCompleto(xProd);
                }

                // The flag is cleared for every sub-item reached here, drawn or not, so a later
                // pass in the same redraw skips it.
                xProd.Carregar = false;
            }

            // The quantity and confirm buttons are drawn after each load, so the total reflects
            // the choices just drawn.
            RetornaGrdReg_BotaoAdicionar(ProdutoPai.QCom);
            RetornaGrdReg_BotaoConfirmar(ProdutoPai.QCom);
        }
        #endregion Setar Propriedades

        #region Eventos Redecionar
        #region Btn Cancelar
        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e) {
            // The null-conditional lets the screen be cancelled even when no one has subscribed.
            OnFechar?.Invoke(XmlRetorno, Operacao, ProdutoPai);
        }

        #endregion Btn Cancelar
        #region Eventos Grid
        private void BtnSubtrairQuantSubItem_Click(object sender, RoutedEventArgs e) {
            try {
                // The sender's Parent must be the row's content grid. A different parent makes the
                // cast throw, and the catch below only logs it.
                Grid selectedRow = (Grid)((Button)sender).Parent;

                // Reads the ids back through the hidden text blocks by position, relying on the
                // order in which RetornaGrdReg_SubItem adds them.
                int xCodReg = TorleRix.Util.Converte.ToInt(((TextBlock)selectedRow.Children[0]).Text.ToString());
                int xCodRegChild = TorleRix.Util.Converte.ToInt(((TextBlock)selectedRow.Children[1]).Text.ToString());

                // The handler subtracts from the sub-item read from Children[0] and then redraws
                // the whole list.
                Registro_SubtrairQCom(xCodReg);

                Registro_Preencher();
                e.Handled = true;
            }
            catch (Exception ex) {
                TorleRix.Util.Log.SalvarLogDia("Subitens", "Subtrair quantidade subitem: " + ex.Message);
            }
        }

        private void BtnAddQComItem_Click(object sender, RoutedEventArgs e) {
            try {
                Grid selectedRow = (Grid)((Button)sender).Parent;

                // This reads the same two hidden ids as the subtract handler, the sub-item id and
                // the item id.
                int xCodReg = TorleRix.Util.Converte.ToInt(((TextBlock)selectedRow.Children[0]).Text.ToString());
                int xCodRegChild = TorleRix.Util.Converte.ToInt(((TextBlock)selectedRow.Children[1]).Text.ToString());
                // A true result adds one after resetting the item's children and fetching its
                // modifiers again; a false result means it was deselected, so children are removed
                // and the default is restored.
                if (Registro_ModificarSelecaoUnica(xCodReg)) {
                    Registro_RemoverSubItem(xCodRegChild);
                    Operacao.Registro_ConsultarProdutoModificadores(xCodRegChild, ProdutoPai.IdCadastro);
                    Registro_AdicionarQCom(xCodReg);
                }
                else {
                    Registro_RemoverSubItem(xCodRegChild);
                    Registro_RedefinirProdutoModificadorPadrao(xCodReg, null);
                }
                Registro_Preencher();
                e.Handled = true;
            }
            catch (Exception ex) {
                // A failure is written only to the daily log, and the operator sees no message.
                TorleRix.Util.Log.SalvarLogDia("Subitens", "Adicionar quantidade item: " + ex.Message);
            }
        }

        private void BtnSubtrairQuantidadeProduto_Click(object sender, RoutedEventArgs e) {
            try {
                // Only the two bottom buttons are redrawn, not the list. For example, QCom 3
                // becomes 2, and RetornaValorTotal recomputes VOrig and VProdTotal for 2.
                ProdutoPai.QCom--;

                RetornaGrdReg_BotaoAdicionar(ProdutoPai.QCom);
                RetornaGrdReg_BotaoConfirmar(ProdutoPai.QCom);

            }
            catch (Exception) {

            }
        }

        private void BtnAdicionarQuantidadeProduto_Click(object sender, RoutedEventArgs e) {
            try {
                // As with subtraction, only the quantity and confirm buttons are rebuilt, and any
                // exception is ignored.
                ProdutoPai.QCom++;
                RetornaGrdReg_BotaoAdicionar(ProdutoPai.QCom);
                RetornaGrdReg_BotaoConfirmar(ProdutoPai.QCom);
            }
            catch (Exception) {

            }
        }

        private void BtnFinalizar_Click(object sender, RoutedEventArgs e) {
            try {
                // Registro_TratarFinalizacao already catches and shows its own errors, so this
                // outer catch only covers anything thrown outside it.
                Registro_TratarFinalizacao();
            }
            catch (Exception) {

            }
        }

        private void TxtFiltro_MouseDown(object sender, EventArgs e) {
            // The value 2 is passed as is to whoever opens the virtual keyboard.
            OnTecladoVirtual?.Invoke(2);
        }

        private void TxtFiltro_TouchDown(object sender, TouchEventArgs e) {
            OnTecladoVirtual?.Invoke(2);
        }
        #endregion Eventos Grid
        #endregion Eventos Redecionar
    }
}
