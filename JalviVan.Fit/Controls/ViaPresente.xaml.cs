/*
 * Shows the products of one sale as selectable rows and prints a gift-exchange slip for the chosen
 * quantities. Show loads the sale's header, customer and non-cancelled products, builds one button
 * row per product and highlights the first. Clicks, arrow keys and typed digits then change each
 * item's QuantidadeSelecionada, and the checkbox, quantity label and summary are redrawn from that
 * value. Confirming either prints at once from a template got from the license service, or stores
 * the selection and closes so that Registro_ImprimirPendentes can print it later for the same
 * sale. GridScrollItens.Tag holds the highlighted row button throughout, and FecharTela resets the
 * screen and raises OnFechar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using TorleRix.Util;
using JalviVan.Dispositivos;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.linq;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.Configuracoes;
using Touchone.Shared.ImpressaoSetor;

namespace JalviVan.Fit.Controls
{
    public partial class ViaPresente : UserControl, IKeyDown
    {
        /// <summary>
        /// Raised at the end of FecharTela, after the control has been collapsed and its state
        /// cleared, so the host can take focus back.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechar;

        /// <summary>
        /// Products of the sale now on screen. Show and FecharTela clear it, and each row's
        /// checkbox Tag points at one of these same objects, so changing the row changes the list.
        /// </summary>
        private readonly List<ViaPresenteItem> itens;
        /// <summary>
        /// Sale identifier passed to Show. Every database lookup here filters by it, and
        /// Registro_ImprimirPendentes compares it with the stored pending sale.
        /// </summary>
        private Guid? idMov;
        /// <summary>
        /// Receipt number. It is kept when the caller passes a positive value and is otherwise
        /// filled from the sale record in CarregarDadosVenda.
        /// </summary>
        private int nNf;
        private int serie;
        /// <summary>
        /// Sale key read from the record. RetornaModeloPreparado puts it in place of the
        /// [pedido.chave] placeholder.
        /// </summary>
        private string chaveVenda;
        private DateTime dataVenda;
        /// <summary>
        /// Customer block for the slip. It is reset to empty strings instead of null so that the
        /// printed Pedido always has a Cliente with text in every field.
        /// </summary>
        private Cliente clienteImpressao;
        private string senhaCupom;

        /// <summary>
        /// Digits typed so far for the highlighted row. DigitarQuantidade turns the buffer into
        /// that row's quantity.
        /// </summary>
        private string quantidadeDigitada;
        /// <summary>
        /// Row the typing buffer belongs to. Typing on a different row starts a new buffer.
        /// </summary>
        private Button itemEmDigitacao;
        /// <summary>
        /// Time of the last key typed into the buffer. A gap over 1.5 seconds starts a new number.
        /// </summary>
        private DateTime ultimaDigitacaoQuantidade;

        public ViaPresente()
        {
            itens = new List<ViaPresenteItem>();
            // Starts with an empty customer so that printing never finds a null Cliente, even
            // before Show has run.
            clienteImpressao = ClienteImpressaoVazio();
            senhaCupom = string.Empty;
            quantidadeDigitada = string.Empty;
            ultimaDigitacaoQuantidade = DateTime.MinValue;
            // Direct printing is the default until Show says otherwise.
            imprimirDireto = true;

            InitializeComponent();

            // Theme color handling for the back image is wired before the first load. Both calls
            // need InitializeComponent to have created the named elements.
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;

            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        /// <summary>
        /// True prints as soon as the user confirms. False only saves the selection in the two
        /// pending fields below.
        /// </summary>
        private bool imprimirDireto;
        /// <summary>
        /// Selection saved by Registro_ConfirmarSelecao when printing is deferred. FecharTela
        /// leaves it alone, so it survives the close until Registro_ImprimirPendentes reads it and
        /// clears it.
        /// </summary>
        private List<ViaPresenteItem> pendentesImpressao;
        /// <summary>
        /// Sale the pending selection belongs to. Registro_ImprimirPendentes prints only when the
        /// caller passes this same identifier.
        /// </summary>
        private Guid? idMovPendente;

        /// <summary>
        /// Returns true only when the screen was filled and made visible. A missing sale, a sale
        /// with no products, no printable product or an exception shows a message and returns false
        /// while the control stays as it was.
        /// </summary>
        public bool Show(Guid? xIdMov, int xNNf = 0, bool xImprimirDireto = true)
        {
            idMov = xIdMov;
            nNf = xNNf;
            imprimirDireto = xImprimirDireto;
            // Placeholder date for the items. CarregarDadosVenda replaces it with the emission
            // date when the record has one.
            dataVenda = DateTime.Now;
            itens.Clear();

            if (idMov == null)
            {
                Configuracoes.MostrarMensagem("Via de Presente", "A venda não foi informada.", Mensagem.TpMensagem.Alerta);
                return false;
            }

            try
            {
                // Runs before the products are loaded so that nNf and dataVenda are final when
                // CriarItem copies them into each item.
                CarregarDadosVenda();

                var movProd = new clMovimentacao.Movimentacao_Prod
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdMov = idMov
                };

                List<vwMovProd> registros = movProd.Registro_Consulta_Completo()?.ToList();
                // A RetNumero of 1 means the query reported an error. It is rethrown so the catch
                // below shows RetTexto to the user.
                if (movProd.RetNumero == 1) throw new Exception(movProd.RetTexto);

                if (registros == null || registros.Count == 0)
                {
                    Configuracoes.MostrarMensagem("Via de Presente", "Nenhum produto foi localizado nessa venda.", Mensagem.TpMensagem.Alerta);
                    return false;
                }

                // Cancelled lines are left out, and so are lines whose quantity times factor is
                // zero or less. For example, qCom 2 with fator 6 gives 12 units, while a returned
                // line with a negative quantity is skipped.
                foreach (vwMovProd produto in registros.Where(x => x.prod_idCancelamento == null))
                {
                    if (produto.prod_qCom * produto.prod_fator <= 0m) continue;

                    itens.Add(CriarItem(produto));
                }

                if (itens.Count == 0)
                {
                    Configuracoes.MostrarMensagem("Via de Presente", "Nenhum produto disponível para impressão foi localizado.", Mensagem.TpMensagem.Alerta);
                    return false;
                }

                // The sale number appears in the title only when one is known. Otherwise a generic
                // label is shown.
                TxtVenda.Text = (nNf > 0 ? "Venda Nº " + nNf : "Venda selecionada");
                // The button caption and the instruction text depend on whether confirming prints
                // now or defers printing to the sale's coupon.
                TxtAcaoConfirmar.Text = imprimirDireto ? "Imprimir" : "Confirmar";
                TxtInstrucao.Text = imprimirDireto
                    ? "Selecione uma via para cada produto que poderá ser trocado."
                    : "Selecione os produtos. As vias serão impressas junto com o cupom.";
                // The rows must exist before AtualizarResumo counts selections and before the
                // control becomes visible. UpdateLayout forces measurement so the deferred focus
                // timer finds laid-out rows.
                Registro_MontarGrid_Itens();
                AtualizarResumo();
                Visibility = Visibility.Visible;
                UpdateLayout();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Via de Presente", "Não foi possível carregar os produtos da venda. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each item starts with QuantidadeSelecionada at its default, so every row opens
        /// unchecked. Quantidade is the sold amount in base units, using the same qCom times fator
        /// product as the filter in Show.
        /// </summary>
        private ViaPresenteItem CriarItem(vwMovProd produto)
        {
            return new ViaPresenteItem
            {
                IdMov = idMov,
                IdProdutoMovimento = produto.prod_idProd,
                NNf = nNf,
                Codigo = produto.prod_cProd,
                Descricao = produto.prod_xProd,
                Unidade = produto.prod_uCom,
                Quantidade = produto.prod_qCom * produto.prod_fator,
                Valor = produto.prod_vProd,
                Vendedor = produto.prod_vendedor,
                Observacao = produto.prod_infAdProd,
                DataVenda = dataVenda
            };
        }

        /// <summary>
        /// Fills the sale header fields and the customer. Both are reset first so nothing from an
        /// earlier sale is left over. Any exception ends the lookup quietly and keeps whatever was
        /// already assigned, and Show goes on to load the products anyway.
        /// </summary>
        private void CarregarDadosVenda()
        {
            clienteImpressao = ClienteImpressaoVazio();
            senhaCupom = string.Empty;

            try
            {
                var movimentacao = new clMovimentacao.Movimentacao_Dados
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdMov = idMov
                };

                movimentacao.Registro_LocalizarID();
                if (movimentacao.RetNumero == 0)
                {
                    // A caller-supplied positive number wins. Otherwise the stored number is used.
                    if (nNf <= 0) nNf = movimentacao.NNf;
                    serie = movimentacao.Serie;
                    chaveVenda = movimentacao.Id;
                    // An unset emission date keeps the current time set by the caller.
                    if (movimentacao.DhEmi != DateTime.MinValue) dataVenda = movimentacao.DhEmi;
                    senhaCupom = movimentacao.NroIdentificacao ?? string.Empty;
                }

                CarregarClienteVenda();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the empty customer only when a destination record is found (RetNumero 0). Every
        /// field is accent-stripped with null turned into an empty string, as the other printed
        /// text in this class is.
        /// </summary>
        private void CarregarClienteVenda()
        {
            if (idMov == null) return;

            var mDest = new clMovimentacao.Movimentacao_Dest
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master,
                IdMov = idMov
            };

            mDest.Registro_LocalizarMov();
            if (mDest.RetNumero != 0) return;

            clienteImpressao = new Cliente
            {
                Nome = ZenlenexXml.RetiraAcentos(mDest.XNome ?? string.Empty),
                Documento = ZenlenexXml.RetiraAcentos(mDest.Doc ?? string.Empty),
                Logradouro = ZenlenexXml.RetiraAcentos(mDest.XLgr ?? string.Empty),
                Numero = ZenlenexXml.RetiraAcentos(mDest.Nro ?? string.Empty),
                Complemento = ZenlenexXml.RetiraAcentos(mDest.XCpl ?? string.Empty),
                Referencia = ZenlenexXml.RetiraAcentos(mDest.Referencia ?? string.Empty),
                CEP = ZenlenexXml.RetiraAcentos(mDest.Cep ?? string.Empty)
            };
        }

        /// <summary>
        /// Gives a Cliente with every field set to an empty string. It is used as the starting
        /// value and after each reset.
        /// </summary>
        private static Cliente ClienteImpressaoVazio()
        {
            return new Cliente
            {
                Nome = string.Empty,
                Documento = string.Empty,
                Logradouro = string.Empty,
                Numero = string.Empty,
                Complemento = string.Empty,
                Referencia = string.Empty,
                CEP = string.Empty
            };
        }

        /// <summary>
        /// Shared column layout for the header and for every row, so their columns line up: 80 for
        /// the checkbox, 160 for the code, the rest for the description, 210 for the quantity and
        /// 180 for the value. The margin of -1 pulls the grid over the border's edge.
        /// </summary>
        private Grid RetornaGridBase()
        {
            var gridItem = new Grid { Margin = new Thickness(-1) };

            gridItem.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
            gridItem.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160) });
            gridItem.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridItem.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(210) });
            gridItem.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(180) });

            return gridItem;
        }

        private TextBlock RetornaTextoHeader(string xTexto, TextAlignment xAlinhamento)
        {
            return new TextBlock
            {
                Text = xTexto,
                FontSize = 20,
                FontWeight = FontWeights.Bold,
                Foreground = (Brush) FindResource("Terciaria_DestaqueForeColor"),
                Margin = new Thickness(15, 0, 15, 0),
                TextAlignment = xAlinhamento,
                VerticalAlignment = VerticalAlignment.Center
            };
        }

        /// <summary>
        /// Header strip placed alone in row 0 of GridHeaderItens. Its five captions sit in the same
        /// columns the item rows use.
        /// </summary>
        private Border RetornaGridReg_Header()
        {
            var borda = new Border
            {
                Background = (Brush) FindResource("Terciaria_DestaqueBackground"),
                Margin = new Thickness(0, 0, 4, 4),
                MinHeight = 55
            };

            var gridItem = RetornaGridBase();

            TextBlock txtSel = RetornaTextoHeader("Sel.", TextAlignment.Center);
            TextBlock txtCodigo = RetornaTextoHeader("Código", TextAlignment.Left);
            TextBlock txtDescricao = RetornaTextoHeader("Produto", TextAlignment.Left);
            TextBlock txtQtd = RetornaTextoHeader("Qtd.", TextAlignment.Right);
            TextBlock txtValor = RetornaTextoHeader("Valor", TextAlignment.Right);

            gridItem.Children.Add(txtSel);
            gridItem.Children.Add(txtCodigo);
            gridItem.Children.Add(txtDescricao);
            gridItem.Children.Add(txtQtd);
            gridItem.Children.Add(txtValor);

            Grid.SetColumn(txtSel, 0);
            Grid.SetColumn(txtCodigo, 1);
            Grid.SetColumn(txtDescricao, 2);
            Grid.SetColumn(txtQtd, 3);
            Grid.SetColumn(txtValor, 4);

            borda.Child = gridItem;
            return borda;
        }

        /// <summary>
        /// Builds one clickable row. The checkbox Tag holds the item, and every later lookup starts
        /// from this, finding the row's data through RetornaCheckItem and the quantity label
        /// through its "QuantidadeSelecionada" Tag. Changing this layout means changing those
        /// lookups too.
        /// </summary>
        private Button RetornaGridReg_Item(ViaPresenteItem xItem)
        {
            var btn = new Button
            {
                Focusable = false,
                Background = (Brush) FindResource("Terciaria_Background"),
                Margin = new Thickness(0, 0, 4, 4),
                Padding = new Thickness(0),
                MinHeight = 60,
                Tag = GridScrollItens,
                Template = (ControlTemplate) FindResource("BotaoPadrao"),
                OverridesDefaultStyle = true,
                BorderBrush = (Brush) new BrushConverter().ConvertFrom("#00FFFFFF"),
                BorderThickness = new Thickness(0),
                ToolTip = "Clique para Selecionar ou Retirar a Via deste Produto",
                Cursor = Cursors.Hand,
                HorizontalContentAlignment = HorizontalAlignment.Stretch,
                VerticalContentAlignment = VerticalAlignment.Stretch
            };

            // A click anywhere on the row highlights it and toggles between nothing selected and
            // the full quantity.
            btn.Click += btnItem_Click;

            Grid gridItem = RetornaGridBase();

            var chkVia = new CheckBox
            {
                Tag = xItem,
                Focusable = false,
                IsChecked = xItem.QuantidadeSelecionada > 0m,
                Style = (System.Windows.Style) FindResource("CheckBoxZenlenex"),
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center
            };
            // Flips the checkbox back after its own toggle, so clicking the box itself does not
            // change its state. The check mark is only set by AtualizarLinhaItem from the item's
            // quantity.
            chkVia.Click += (s, e) => { CheckBox c = chkVia; c.IsChecked = !c.IsChecked; };
            // The checkbox passes its keys to the screen's key handling, so keyboard control works
            // even if the checkbox gets the key event.
            chkVia.PreviewKeyDown += (s, e) => ManipulaTeclaForm(e);

            TextBlock txtCodigo = new TextBlock();
            txtCodigo.Inlines.Add(new Bold(new Run(xItem.Codigo)));
            txtCodigo.FontSize = 21;
            txtCodigo.Foreground = (Brush) FindResource("Terciaria_DestaqueForeColor");
            txtCodigo.Margin = new Thickness(15, 0, 15, 0);
            txtCodigo.TextAlignment = TextAlignment.Left;
            txtCodigo.TextWrapping = TextWrapping.NoWrap;
            txtCodigo.TextTrimming = TextTrimming.CharacterEllipsis;
            txtCodigo.VerticalAlignment = VerticalAlignment.Center;

            TextBlock txtDescricao = new TextBlock();
            txtDescricao.Text = xItem.Descricao;
            txtDescricao.FontSize = 21;
            txtDescricao.Foreground = (Brush) FindResource("Terciaria_ForeColor");
            txtDescricao.Margin = new Thickness(15, 0, 15, 0);
            txtDescricao.TextAlignment = TextAlignment.Left;
            txtDescricao.TextWrapping = TextWrapping.NoWrap;
            txtDescricao.TextTrimming = TextTrimming.CharacterEllipsis;
            txtDescricao.VerticalAlignment = VerticalAlignment.Center;

            var gridQuantidade = new Grid();
            gridQuantidade.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            gridQuantidade.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            // The Tag string is the marker RetornaTextoQuantidadeItem searches for when it updates
            // this text.
            var txtQuantidadeSelecionada = new TextBlock
            {
                Tag = "QuantidadeSelecionada",
                Text = RetornaTextoQuantidade(xItem),
                FontSize = 20,
                Foreground = (Brush) FindResource("Primaria_Control_ForeColor"),
                TextAlignment = TextAlignment.Right,
                VerticalAlignment = VerticalAlignment.Center
            };
            var quantidadeSelecionada = new Border
            {
                Background = (Brush) FindResource("Primaria_Control_Focus"),
                BorderBrush = (Brush) FindResource("Primaria_BorderColor"),
                BorderThickness = new Thickness(1),
                Margin = new Thickness(10, 7, 0, 7),
                Padding = new Thickness(8, 0, 8, 0),
                MinHeight = 42,
                Child = txtQuantidadeSelecionada
            };
            // Shows the sold total next to the editable amount, for example "/ 3 UN", so the user
            // can see the upper limit.
            var txtQuantidadeTotal = new TextBlock
            {
                Text = RetornaTextoQuantidadeTotal(xItem),
                FontSize = 18,
                Foreground = (Brush) FindResource("Terciaria_ForeColor"),
                Margin = new Thickness(6, 0, 10, 0),
                TextWrapping = TextWrapping.NoWrap,
                VerticalAlignment = VerticalAlignment.Center
            };

            gridQuantidade.Children.Add(quantidadeSelecionada);
            gridQuantidade.Children.Add(txtQuantidadeTotal);
            Grid.SetColumn(quantidadeSelecionada, 0);
            Grid.SetColumn(txtQuantidadeTotal, 1);

            var txtValor = new TextBlock();
            txtValor.Text = xItem.ValorTexto;
            txtValor.FontSize = 26;
            txtValor.FontWeight = FontWeights.Bold;
            txtValor.Foreground = (Brush) FindResource("Terciaria_ForeColor");
            txtValor.Margin = new Thickness(15, 0, 15, 0);
            txtValor.TextAlignment = TextAlignment.Right;
            txtValor.TextWrapping = TextWrapping.NoWrap;
            txtValor.TextTrimming = TextTrimming.CharacterEllipsis;
            txtValor.VerticalAlignment = VerticalAlignment.Center;

            gridItem.Children.Add(chkVia);
            gridItem.Children.Add(txtCodigo);
            gridItem.Children.Add(txtDescricao);
            gridItem.Children.Add(gridQuantidade);
            gridItem.Children.Add(txtValor);

            Grid.SetColumn(chkVia, 0);
            Grid.SetColumn(txtCodigo, 1);
            Grid.SetColumn(txtDescricao, 2);
            Grid.SetColumn(gridQuantidade, 3);
            Grid.SetColumn(txtValor, 4);

            btn.Content = gridItem;
            return btn;
        }

        /// <summary>
        /// Rebuilds the header and empties the item area. When xSemRegistro is true it also clears
        /// the highlighted row and shows a single placeholder button saying no products were found.
        /// </summary>
        private void Registro_LimparGrid_Itens(bool xSemRegistro)
        {
            GridHeaderItens.Children.Clear();
            GridHeaderItens.RowDefinitions.Clear();
            GridScrollItens.Children.Clear();
            GridScrollItens.RowDefinitions.Clear();

            GridHeaderItens.RowDefinitions.Add(new RowDefinition());

            Border headerRow = RetornaGridReg_Header();
            GridHeaderItens.Children.Add(headerRow);
            Grid.SetRow(headerRow, 0);
            Grid.SetColumn(headerRow, 0);

            if (xSemRegistro)
            {
                GridScrollItens.Tag = null;
                GridScrollItens.RowDefinitions.Add(new RowDefinition());

                Button btnSemRegistro = new Button
                {
                    Name = "BrdSemItem",
                    Background = (Brush) FindResource("Terciaria_Background"),
                    Focusable = false,
                    Margin = new Thickness(0, 0, 4, 4),
                    Padding = new Thickness(20),
                    Tag = GridScrollItens,
                    Template = (ControlTemplate) FindResource("BotaoPadrao"),
                    OverridesDefaultStyle = true,
                    VerticalContentAlignment = VerticalAlignment.Center,
                    HorizontalContentAlignment = HorizontalAlignment.Center,
                };

                TextBlock text = new TextBlock();
                text.Foreground = (Brush) FindResource("Terciaria_ForeColor");
                text.FontSize = 24;
                text.Inlines.Add(new Run("Nenhum Produto Encontrado"));
                text.TextAlignment = TextAlignment.Center;
                text.HorizontalAlignment = HorizontalAlignment.Center;

                btnSemRegistro.Content = text;
                GridScrollItens.Children.Add(btnSemRegistro);

                Grid.SetRow(btnSemRegistro, GridScrollItens.RowDefinitions.Count - 1);
                Grid.SetColumn(btnSemRegistro, 0);
            }
        }

        /// <summary>
        /// The previous highlight is removed before the rows are rebuilt, because the old buttons
        /// are discarded by Registro_LimparGrid_Itens.
        /// </summary>
        private void Registro_MontarGrid_Itens()
        {
            if (GridScrollItens.Tag != null)
            {
                Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollItens.Tag);
            }
            GridScrollItens.Tag = null;

            if (itens.Count == 0)
            {
                Registro_LimparGrid_Itens(true);
                return;
            }

            Registro_LimparGrid_Itens(false);
            // One row definition and one button per item, in list order, so the row index matches
            // the item's position in itens.
            foreach (ViaPresenteItem item in itens)
            {
                GridScrollItens.RowDefinitions.Add(new RowDefinition());

                Button btnItem = RetornaGridReg_Item(item);
                GridScrollItens.Children.Add(btnItem);

                Grid.SetRow(btnItem, GridScrollItens.RowDefinitions.Count - 1);
                Grid.SetColumn(btnItem, 0);
            }

            if (GridScrollItens.Children.Count > 0)
            {
                // The first row becomes the selection at once, so keys work straight away. Its
                // focus styling is applied by a one-shot 1 ms DispatcherTimer, which runs after
                // the current layout pass and then stops itself.
                Button probrd = (Button)GridScrollItens.Children[0];
                GridScrollItens.Tag = probrd;
                DispatcherTimer dxTimer = new DispatcherTimer();
                dxTimer.Tick += (s, ev) =>
                {
                    Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollItens, GridScrollItens, probrd, true, this);
                    GridScrollItens.Tag = probrd;
                    ((DispatcherTimer)s).Stop();
                };
                dxTimer.Interval = new TimeSpan(0, 0, 0, 0, 1);
                dxTimer.Start();
            }
        }

        /// <summary>
        /// Returns null when the button has no Grid content, as with the placeholder row. Callers
        /// treat that as "no item" and do nothing.
        /// </summary>
        private CheckBox RetornaCheckItem(Button xSelecionado)
        {
            if (xSelecionado?.Content is not Grid gridItem) return null;
            return gridItem.Children.OfType<CheckBox>().FirstOrDefault();
        }

        private string RetornaTextoQuantidade(ViaPresenteItem xItem)
        {
            return Configuracoes.RetornaQuantidade(xItem.QuantidadeSelecionada);
        }

        private string RetornaTextoQuantidadeTotal(ViaPresenteItem xItem)
        {
            // Leaves out the separating space when the unit is empty. For example, total "2" with
            // unit "KG" gives "/ 2 KG", and with no unit gives "/ 2".
            string unidade = string.IsNullOrWhiteSpace(xItem.Unidade) ? string.Empty : " " + xItem.Unidade;
            return "/ " + xItem.QuantidadeTexto + unidade;
        }

        /// <summary>
        /// Searches the quantity sub-grid's borders for the TextBlock tagged
        /// "QuantidadeSelecionada". It returns null if the row layout has no such label.
        /// </summary>
        private TextBlock RetornaTextoQuantidadeItem(Grid xGridItem)
        {
            return xGridItem.Children
                .OfType<Grid>()
                .SelectMany(x => x.Children.OfType<Border>())
                .Select(x => x.Child as TextBlock)
                .FirstOrDefault(x => Converte.CString(x?.Tag) == "QuantidadeSelecionada");
        }

        /// <summary>
        /// Redraws one row from its item: the box is checked when any quantity is selected, and the
        /// label shows the formatted selected amount.
        /// </summary>
        private void AtualizarLinhaItem(Button xSelecionado)
        {
            CheckBox check = RetornaCheckItem(xSelecionado);
            if (check?.Tag is not ViaPresenteItem item || xSelecionado?.Content is not Grid gridItem) return;

            check.IsChecked = item.QuantidadeSelecionada > 0m;

            TextBlock lblQuantidade = RetornaTextoQuantidadeItem(gridItem);
            if (lblQuantidade != null) lblQuantidade.Text = RetornaTextoQuantidade(item);
        }

        /// <summary>
        /// Single entry point for changing one row's quantity. The value is clamped to the range 0
        /// to the item's total before it is stored, then the row and the summary are redrawn. For
        /// example, 7 on an item of 5 is stored as 5.
        /// </summary>
        private void DefinirQuantidadeItem(Button xSelecionado, decimal xQuantidade)
        {
            CheckBox check = RetornaCheckItem(xSelecionado);
            if (check?.Tag is not ViaPresenteItem item) return;

            if (xQuantidade < 0m) xQuantidade = 0m;
            if (xQuantidade > item.Quantidade) xQuantidade = item.Quantidade;

            item.QuantidadeSelecionada = xQuantidade;
            AtualizarLinhaItem(xSelecionado);
            AtualizarResumo();
        }

        /// <summary>
        /// Records the row as highlighted, then toggles it: a row with any amount selected drops to
        /// 0, and an empty row jumps to its full quantity.
        /// </summary>
        private void Registro_SelecionouItem(Button xSelecionado)
        {
            GridScrollItens.Tag = xSelecionado;
            CheckBox check = RetornaCheckItem(xSelecionado);
            if (check?.Tag is not ViaPresenteItem item) return;

            DefinirQuantidadeItem(xSelecionado, item.QuantidadeSelecionada > 0m ? 0m : item.Quantidade);
        }

        private void btnItem_Click(object sender, RoutedEventArgs e)
        {
            if (GridScrollItens.Tag != null)
            {
                Configuracoes.Grid_PDV.RetiraFocusRegistro((Button)GridScrollItens.Tag);
            }
            // The old highlight is removed before the clicked row gets it, so only one row ever
            // looks focused.
            Configuracoes.Grid_PDV.AdicionaFocusRegistro(ScrollItens, GridScrollItens, (Button)sender, true, this);
            Registro_SelecionouItem((Button)sender);
            // A mouse click ends any digit typing, so the next digit starts a new number.
            LimparDigitacaoQuantidade();
        }

        /// <summary>
        /// Selects the full quantity on every row if at least one row is below its total.
        /// Otherwise, when every row is already full, it clears them all. This matches the caption
        /// AtualizarResumo shows.
        /// </summary>
        private void AlternarTodos()
        {
            if (itens.Count == 0) return;

            bool marcarTodos = itens.Any(x => x.QuantidadeSelecionada < x.Quantidade);

            // Walks the row buttons instead of itens so that each visual row can be redrawn
            // alongside its item.
            foreach (Button item in GridScrollItens.Children.OfType<Button>())
            {
                CheckBox check = RetornaCheckItem(item);
                if (check?.Tag is not ViaPresenteItem vItem) continue;

                vItem.QuantidadeSelecionada = marcarTodos ? vItem.Quantidade : 0m;
                AtualizarLinhaItem(item);
            }

            LimparDigitacaoQuantidade();
            AtualizarResumo();
        }

        private void AtualizarResumo()
        {
            int selecionados = itens.Count(x => x.QuantidadeSelecionada > 0m);
            TxtSelecionados.Text = selecionados + " produto(s) selecionado(s)";
            TxtSelecionarTodos.Text = itens.Count > 0 && itens.All(x => x.QuantidadeSelecionada == x.Quantidade)
                ? "Desmarcar todos"
                : "Selecionar todos";
        }

        private void LimparDigitacaoQuantidade()
        {
            quantidadeDigitada = string.Empty;
            itemEmDigitacao = null;
            ultimaDigitacaoQuantidade = DateTime.MinValue;
        }

        /// <summary>
        /// Maps the top-row digit keys and the numpad digit keys to '0' to '9'. The enum values of
        /// each range are consecutive, so NumPad7 minus NumPad0 is 7, which gives '7'.
        /// </summary>
        private bool TentarRetornarDigito(Key xTecla, out char xDigito)
        {
            if (xTecla >= Key.D0 && xTecla <= Key.D9)
            {
                xDigito = (char)('0' + (xTecla - Key.D0));
                return true;
            }

            if (xTecla >= Key.NumPad0 && xTecla <= Key.NumPad9)
            {
                xDigito = (char)('0' + (xTecla - Key.NumPad0));
                return true;
            }

            xDigito = '\0';
            return false;
        }

        /// <summary>
        /// Builds a number from digit keys pressed on the highlighted row. A new row, or a pause
        /// over 1.5 seconds, starts a new buffer. Backspace removes the last digit, and an empty
        /// buffer means 0.
        /// </summary>
        private void DigitarQuantidade(Key xTecla)
        {
            if (GridScrollItens.Tag is not Button item) return;

            if (!ReferenceEquals(itemEmDigitacao, item) || ultimaDigitacaoQuantidade.AddSeconds(1.5) < DateTime.Now)
            {
                quantidadeDigitada = string.Empty;
                itemEmDigitacao = item;
            }

            if (xTecla == Key.Back)
            {
                // Backspace on an empty buffer leaves it empty, which sets the row to 0.
                if (quantidadeDigitada.Length > 0) quantidadeDigitada = quantidadeDigitada.Substring(0, quantidadeDigitada.Length - 1);
            }
            else if (TentarRetornarDigito(xTecla, out char digito))
            {
                quantidadeDigitada += digito;
            }

            ultimaDigitacaoQuantidade = DateTime.Now;

            decimal quantidade = string.IsNullOrWhiteSpace(quantidadeDigitada)
                ? 0m
                : Converte.CDecimal(quantidadeDigitada, Configuracoes.Casas_Qtde);

            CheckBox check = RetornaCheckItem(item);
            // A typed value above the sold total is capped, and the buffer is rewritten to the
            // capped whole part. For example, typing 1 then 2 on an item of 5 shows 5, and the
            // buffer becomes "5", so the next digit continues from 5.
            if (check?.Tag is ViaPresenteItem vItem && quantidade > vItem.Quantidade)
            {
                quantidade = vItem.Quantidade;
                quantidadeDigitada = decimal.Truncate(quantidade).ToString();
            }

            DefinirQuantidadeItem(item, quantidade);
        }

        /// <summary>
        /// Right adds one unit and Left removes one unit, staying within 0 and the item's total.
        /// For example, Right on an item of 0.5 goes from 0 to 0.5, Right on 2 of 3 goes to 3, and
        /// Left from 0.5 goes to 0.
        /// </summary>
        private void AlterarQuantidadeItem(Key xTecla)
        {
            if (GridScrollItens.Tag is not Button item) return;

            CheckBox check = RetornaCheckItem(item);
            if (check?.Tag is not ViaPresenteItem vItem) return;

            decimal novaQuantidade;
            if (xTecla == Key.Right)
            {
                novaQuantidade = vItem.QuantidadeSelecionada == 0m
                    ? Math.Min(1m, vItem.Quantidade)
                    : Math.Min(vItem.QuantidadeSelecionada + 1m, vItem.Quantidade);
            }
            else
            {
                novaQuantidade = Math.Max(0m, vItem.QuantidadeSelecionada - 1m);
            }

            // Arrow changes end any digit typing, so a later digit starts a new number instead of
            // appending to the old buffer.
            LimparDigitacaoQuantidade();
            DefinirQuantidadeItem(item, novaQuantidade);
        }

        /// <summary>
        /// Keyboard handling for the screen, called by the host and by each row's checkbox. When
        /// Alt is held the key arrives as System with the real key in SystemKey, so that key is
        /// used instead. Keys that match no branch are not marked handled.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            Key tecla = xEvTecla.Key == Key.System ? xEvTecla.SystemKey : xEvTecla.Key;

            if (tecla == Key.Escape)
            {
                FecharTela();
                xEvTecla.Handled = true;
            }
            else if (tecla == Key.Up || tecla == Key.Down)
            {
                // Moving up or down is passed to the shared grid handler, which changes the
                // highlighted row. With no items the key is still consumed.
                if (itens.Count > 0)
                {
                    Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollItens, GridScrollItens, tecla, this, true);
                }
                LimparDigitacaoQuantidade();
                xEvTecla.Handled = true;
            }
            else if (tecla == Key.Space)
            {
                if (GridScrollItens.Tag != null)
                {
                    Registro_SelecionouItem((Button)GridScrollItens.Tag);
                }
                LimparDigitacaoQuantidade();
                xEvTecla.Handled = true;
            }
            else if (tecla == Key.Left || tecla == Key.Right)
            {
                AlterarQuantidadeItem(tecla);
                xEvTecla.Handled = true;
            }
            else if (tecla == Key.F2)
            {
                AlternarTodos();
                xEvTecla.Handled = true;
            }
            else if (tecla == Key.Return)
            {
                Registro_ConfirmarSelecao();
                xEvTecla.Handled = true;
            }
            else if (tecla == Key.Back || TentarRetornarDigito(tecla, out char digito))
            {
              DigitarQuantidade(tecla);
              xEvTecla.Handled = true;
            }
        }

        public void Registro_Display()
        {
        }

        /// <summary>
        /// Refuses to continue when nothing is selected. When printing is deferred, the selection
        /// is stored with the current sale and the screen closes without printing. Otherwise the
        /// selection is printed now.
        /// </summary>
        private void Registro_ConfirmarSelecao()
        {
            List<ViaPresenteItem> selecionados = itens.Where(x => x.QuantidadeSelecionada > 0m).ToList();
            if (selecionados.Count == 0)
            {
                Configuracoes.MostrarMensagem("Via de Presente", "Selecione pelo menos um produto para imprimir.", Mensagem.TpMensagem.Alerta);
                return;
            }

            if (!imprimirDireto)
            {
                // Stored before FecharTela, which clears idMov but leaves the pending fields in
                // place.
                idMovPendente = idMov;
                pendentesImpressao = selecionados;
                FecharTela();
                return;
            }

            Registro_Imprimir(selecionados);
        }

        /// <summary>
        /// Prints the selection saved by a deferred confirm, at most once. The pending fields are
        /// cleared before the checks, so a call with a different or null sale throws the saved
        /// selection away. The sale header is reloaded with nNf at 0, so the stored receipt number
        /// is used.
        /// </summary>
        public void Registro_ImprimirPendentes(Guid? xIdMov)
        {
            List<ViaPresenteItem> pendentes = pendentesImpressao;
            Guid? pendenteIdMov = idMovPendente;
            pendentesImpressao = null;
            idMovPendente = null;

            if (pendentes == null || pendentes.Count == 0) return;
            if (xIdMov == null || pendenteIdMov != xIdMov) return;

            try
            {
                idMov = pendenteIdMov;
                nNf = 0;
                serie = 0;
                chaveVenda = string.Empty;
                dataVenda = DateTime.Now;
                CarregarDadosVenda();

                // Each item's number is refreshed because the receipt number may only exist after
                // the sale has been completed.
                foreach (ViaPresenteItem item in pendentes) item.NNf = nNf;
                Registro_Imprimir(pendentes);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Via de Presente", "Não foi possível imprimir as vias. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Gets the slip template from the license service and stops with a warning if none comes
        /// back. It prints on the thermal printer when one is set up, or else on the fiscal
        /// printer. The screen is closed only if it is visible, because deferred printing runs
        /// after it has already closed.
        /// </summary>
        private void Registro_Imprimir(List<ViaPresenteItem> selecionados)
        {
            var licenciamento = new clLicenciamento();
            string modelo = licenciamento.Registro_RetornaModeloViaPresente(false);
            if (string.IsNullOrWhiteSpace(modelo))
            {
                Configuracoes.MostrarMensagem("Via de Presente", "Não foi possível obter o modelo de impressão no licenciamento. Detalhe: " + licenciamento.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            clDispositivos.Registro_AlterarTransacaoImpressoras(false);

            try
            {
                clDispositivos.Impressora impressora = clDispositivos.ImpressoraTermica ?? clDispositivos.ImpressoraECF;
                if (impressora == null) throw new Exception("Nenhuma impressora está configurada.");

                string texto = RetornaImpressaoModelo(modelo, selecionados, impressora.ColunasEquipamento);
                if (string.IsNullOrWhiteSpace(texto)) throw new Exception("O modelo não gerou conteúdo para impressão.");

                // On the fiscal printer the text is wrapped by the "GENERICO" formatter and
                // printed as a management report. The thermal printer receives the text directly
                // on its port.
                if (impressora == clDispositivos.ImpressoraECF)
                {
                    texto = Impressao.RetornaImpressao("GENERICO", texto);
                    clDispositivos.ImpressoraECF.Impressor.RelatorioGerencial(texto);
                }
                else
                {
                    Impressao.ImprimirPortaErro(impressora.Impressor.Impressor, texto, impressora.Impressor.Porta, 1);
                }

                if (Visibility == Visibility.Visible) FecharTela();
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Via de Presente", "Não foi possível imprimir as vias. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            finally
            {
                clDispositivos.Registro_AlterarTransacaoImpressoras(false);
            }
        }

        /// <summary>
        /// Builds one Pedido holding the selected items and renders it with the prepared template
        /// at the printer's width. A width of zero or less falls back to 40 columns. Prices are
        /// kept off the slip: each product's Valor is 0, and the value placeholders are removed
        /// from the template.
        /// </summary>
        private string RetornaImpressaoModelo(string xModelo, List<ViaPresenteItem> xItens, int xColunas)
        {
            int colunas = xColunas > 0 ? xColunas : 40;
            string vendedorPedido = RetornaVendedorPedido(xItens);
            var pedido = new Pedido
            {
                Numero = nNf.ToString(),
                Serie = serie.ToString(),
                Loja = ZenlenexXml.RetiraAcentos(Configuracoes.Cabecalho1),
                Documento = ZenlenexXml.RetiraAcentos(Configuracoes.Cabecalho2),
                Identificador = "TROCA",
                Tipo = "VIA DE PRESENTE",
                Observacao = "Apresente esta via junto com o produto para realizar a troca.",
                Data = dataVenda,
                Mesa = string.Empty,
                PosicaoMesa = string.Empty,
                Comanda = string.Empty,
                Vendedor = ZenlenexXml.RetiraAcentos(vendedorPedido ?? string.Empty),
                SenhaCupom = ZenlenexXml.RetiraAcentos(senhaCupom ?? string.Empty),
                Cliente = clienteImpressao,
                Produtos = new List<Produto>()
            };

            int sequencia = 0;
            foreach (ViaPresenteItem item in xItens)
            {
                // Items are numbered from 1 in selection order, whatever their position in the
                // original sale.
                sequencia++;
                pedido.Produtos.Add(new Produto
                {
                    NItem = sequencia.ToString(),
                    Codigo = ZenlenexXml.RetiraAcentos(Converte.CString(item.Codigo)),
                    Descricao = ZenlenexXml.RetiraAcentos(Converte.CString(item.Descricao)),
                    Medida = ZenlenexXml.RetiraAcentos(Converte.CString(item.Unidade)),
                    Quantidade = item.QuantidadeSelecionada,
                    Valor = 0m,
                    Observacao = ZenlenexXml.RetiraAcentos(item.Observacao ?? string.Empty),
                    Vendedor = ZenlenexXml.RetiraAcentos(item.Vendedor ?? string.Empty),
                    Setor = string.Empty,
                    DataLancamento = item.DataVenda,
                    Status = TpStatus.Novo,
                    SubItens = new List<SubItem>()
                });
            }

            return TradutorImpressao.ImpressaoSetor(RetornaModeloPreparado(xModelo), new List<Pedido> { pedido }, colunas);
        }

        /// <summary>
        /// Returns the seller only when the selected items name exactly one, ignoring case and
        /// surrounding spaces. For example, "X", " x " and "" give "X", while "X" and "Y" give an
        /// empty string.
        /// </summary>
        private static string RetornaVendedorPedido(List<ViaPresenteItem> itensSelecionados)
        {
            List<string> vendedores = itensSelecionados
                .Select(x => (x.Vendedor ?? string.Empty).Trim())
                .Where(x => x.Length > 0)
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            return vendedores.Count == 1 ? vendedores[0] : string.Empty;
        }

        /// <summary>
        /// Puts the accent-stripped sale key in place of [pedido.chave] and blanks the product and
        /// sub-item value placeholders before the template goes to the print translator.
        /// </summary>
        private string RetornaModeloPreparado(string xModelo)
        {
            string modelo = xModelo ?? string.Empty;
            modelo = modelo.Replace("[pedido.chave]", ZenlenexXml.RetiraAcentos(Converte.CString(chaveVenda)));

            modelo = modelo.Replace("[produto.valor]", string.Empty);
            modelo = modelo.Replace("[subitem.valor]", string.Empty);

            return modelo;
        }

        /// <summary>
        /// Clears the sale data, the typing buffer and both grids, then collapses the control and
        /// raises OnFechar. The pending-print fields are not cleared here, so a deferred selection
        /// survives the close.
        /// </summary>
        private void FecharTela()
        {
            itens.Clear();
            idMov = null;
            nNf = 0;
            serie = 0;
            chaveVenda = string.Empty;
            dataVenda = DateTime.MinValue;
            clienteImpressao = ClienteImpressaoVazio();
            senhaCupom = string.Empty;
            GridScrollItens.Tag = null;
            LimparDigitacaoQuantidade();
            GridScrollItens.Children.Clear();
            GridScrollItens.RowDefinitions.Clear();
            GridHeaderItens.Children.Clear();
            GridHeaderItens.RowDefinitions.Clear();
            Visibility = Visibility.Collapsed;
            OnFechar?.Invoke();
        }

        private void BtnFechar_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        private void BtnSelecionarTodos_Click(object sender, RoutedEventArgs e)
        {
            AlternarTodos();
        }

        private void BtnImprimir_Click(object sender, RoutedEventArgs e)
        {
            Registro_ConfirmarSelecao();
        }
    }
}
