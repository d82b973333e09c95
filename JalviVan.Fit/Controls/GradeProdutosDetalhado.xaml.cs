using Microsoft.IdentityModel.Tokens;
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interação lógica para GradeProdutosDetalhado.xaml
    /// </summary>
    public partial class GradeProdutosDetalhado : UserControl
    {
        /// <summary>
        /// Variavel responsavel por indicar se o usercontrol ja foi inicializado
        /// </summary>
        public bool Inicializado = false;

        /// <summary>
        /// Construtor sem parametros
        /// </summary>
        public GradeProdutosDetalhado()
        {
            InitializeComponent();

            Configuracoes.Cor_PDV.InicializarCores(this);

            BrdEditaProduto.Visibility = Visibility.Hidden;
            Tag = null;
        }

        /// <summary>
        /// Evento para o teclado virtual
        /// </summary>
        /// <param name="xTpTeclado">tipo do teclado para exibir no painel secundario do pai</param>
        public delegate void TecladoVirtual(int xTpTeclado);

        /// <summary>
        /// Evento que dispara quando selecionar o id do produto e caso a quantidade seja diferente de zero, 
        /// indica que o produto ja estava selecionado e queremos alterar o item, passando o parametro xIdProd
        /// </summary>
        /// <param name="xIdProduto">idproduto</param>
        /// <param name="xCodigo">codigo do produto</param>
        /// <param name="xQuantidade">quantidade que queremos adicionar no produto</param>
        /// <param name="xInfAdProd">informações adicionais do produto</param>
        /// <param name="xIdProd">id de movimentacao da tabela Movimentacao_prod</param>
        public delegate void Selecionou(int xIdProduto, string xCodigo, decimal xQuantidade = 0, string xInfAdProd = "", Guid? xIdProd = null);

        /// <summary>
        /// Evento que indica que este user deve ser fechado
        /// </summary>
        public delegate void Fechar();

        /// <summary>
        /// Evento para o teclado virtual
        /// </summary>
        /// <param name="xTpTeclado">tipo do teclado para exibir no painel secundario do pai</param>
        public event TecladoVirtual OnTecladoVirtual;

        /// <summary>
        /// Evento que dispara quando selecionar o id do produto e caso a quantidade seja diferente de zero, 
        /// indica que o produto ja estava selecionado e queremos alterar o item, passando o parametro xIdProd
        /// </summary>
        public event Selecionou OnSelecionou;

        /// <summary>
        /// Evento que indica que este user deve ser fechado
        /// </summary>
        public event Fechar OnFechar;

        /// <summary>
        /// Id do Produto, somente utilizado caso o produto ja esteje sendo exibido
        /// </summary>
        public Guid? IdProd { get; private set; }

        public void Registro_Localizar()
        {
        }

        /// <summary>
        /// Metodo para exibir o teclado virtual
        /// </summary>
        public void Registro_ExibirTeclado()
        {
            // The highlighted row decides the keyboard: row 2 asks the parent for keyboard type 2,
            // any other row sends -1.
            if (Grid.GetRow(BrdSel) == 2)
            {
                OnTecladoVirtual?.Invoke(2);
            }
            else
            {
                OnTecladoVirtual?.Invoke(-1);
            }
        }

        /// <summary>
        /// Metodo para tratar as teclas
        /// </summary>
        /// <param name="xEvTecla"></param>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            var vRow = Grid.GetRow(BrdSel);
            if (xEvTecla.Key == Key.Escape)
            {
                BrdEditaProduto.Visibility = Visibility.Hidden;
                // Called with null sender and args, so the handler must not use them.
                BtnCancelar_Click(null, null);
            }
            else if (xEvTecla.Handled == false && xEvTecla.Key == Key.Return)
            {
                Registro_SalvarItem();
            }
            else
            {
                if (xEvTecla.Key == Key.Delete)
                {
                    BtnLimpar_Click(null, null);
                }
                else if (xEvTecla.Key == Key.Up)
                {
                    // BrdSel is the highlight and only moves between row 2 (notes) and row 3
                    // (quantity), so Up and Down both just toggle between the two rows.
                    Grid.SetRow(BrdSel, vRow <= 2 ? 3 : 2);
                }
                else if (xEvTecla.Key == Key.Down)
                {
                    Grid.SetRow(BrdSel, vRow >= 3 ? 2 : 3);
                }
                else if (xEvTecla.Key == Key.Subtract && vRow == 3)
                {
                    Registro_CalcularValores(-1);
                    return;
                }
                else if (xEvTecla.Key == Key.Add && vRow == 3)
                {
                    Registro_CalcularValores(1);
                    return;
                }
                else if (vRow == 3)
                {
                    // The Tag keeps the raw keys typed so far and the Text keeps the formatted
                    // quantity; both go through the same helper with Casas_Qtde decimal places,
                    // and each keypress starts from the previous Tag.
                    string vTag = Converte.ParseString(TxtQuantidade.Tag);
                    (string vPesquisa, string vTexto) = Configuracoes.RetornaTagTextoControleDecimal(vTag, xEvTecla, Configuracoes.Casas_Qtde);
                    TxtQuantidade.Text = vTexto;
                    TxtQuantidade.Tag = vPesquisa;
                }
                else if (vRow == 2)
                {
                    TxtAdicional.Text = Configuracoes.RetornaStringControle(TxtAdicional.Text, xEvTecla);
                }
                Registro_ExibirTeclado();
            }
        }

        /// <summary>
        /// Preenche o controle para exibir as informações de uma localização de produto
        /// </summary>
        /// <param name="xIdProduto">id do produto que queremos exibir</param>
        /// <param name="xCodigo">Código do produto</param>
        /// <param name="xFinalizar">Parametro opcional, se true, indica que o user integrado neste devera ser fechado apos confirmação</param>
        /// <param name="xQuantidade">Parametro opcional, quantidade que queremos adicionar no produto</param>
        /// <param name="xInfAdProd">Parametro opcional, informações adicionais do produto</param>
        public void Registro_Preencher(int xIdProduto, string xCodigo, bool xFinalizar = true, decimal xQuantidade = 1, string xInfAdProd = "")
        {
            Tag = BrdEditaProduto;

            LblMsgConfirmar.Text = "Inserir produto";
            // Clearing comes first because it resets IdProd to null; the product overload must
            // leave IdProd null so the save is treated as a new item.
            Registro_LimparDados();
            txtIdProduto.Tag = Converte.ToInt(xIdProduto);
            txtCodProduto.Tag = xCodigo.ToString();
            // Each fill starts with the notes row highlighted, so the first keyboard shown is type
            // 2.
            Grid.SetRow(BrdSel, 2);
            Registro_EditarProduto(xIdProduto);
            BrdEditaProduto.Visibility = Visibility.Visible;

            // Both fill methods set this Tag to false and the Tag of this control to the border,
            // marking the panel as opened with the edit area showing.
            BrdEditaProduto.Tag = false;

            Registro_ExibirTeclado();
        }

        /// <summary>
        /// Preenche para edição caso seja passado o parametro xIdProd
        /// </summary>
        /// <param name="xIdProd"></param>
        public void Registro_Preencher(Guid? xIdProd)
        {
            Tag = BrdEditaProduto;

            LblMsgConfirmar.Text = "Confirmar";
            Registro_LimparDados();
            // Set after Registro_LimparDados, which would otherwise clear it back to null.
            IdProd = xIdProd;
            Grid.SetRow(BrdSel, 2);
            Registro_EditarProduto(xIdProd);
            BrdEditaProduto.Visibility = Visibility.Visible;

            BrdEditaProduto.Tag = false;

            Registro_ExibirTeclado();
        }

        private void Registro_SalvarItem()
        {
            var vIdProduto = Converte.ToInt(txtIdProduto.Tag);
            var vCodigo = txtCodProduto.Tag.ToString();
            var vQuantidade = Converte.ToDecimal(TxtQuantidade.Text, Configuracoes.Casas_Qtde);
            var vInfAdProd = TxtAdicional.Text;

            // Invoked without a null check, so saving by Return or by the confirm button throws if
            // no handler is attached to OnTecladoVirtual; BtnCancelar_Click does the same.
            OnTecladoVirtual.Invoke(-1);
            // The same event serves insert and edit: IdProd stays null after the product-id
            // overload, and holds the movement id after the Guid overload, which lets the handler
            // tell the two apart.
            OnSelecionou?.Invoke(vIdProduto, vCodigo, vQuantidade, vInfAdProd, IdProd);
        }

        private void Registro_LimparDados()
        {
            TxtQuantidade.Text = string.Empty;
            TxtQuantidade.Tag = string.Empty;
            TxtAdicional.Text = string.Empty;
            txtIdProduto.Tag = string.Empty;
            txtCodProduto.Tag = string.Empty;

            IdProd = null;
        }


        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            BrdEditaProduto.Visibility = Visibility.Hidden;
            OnTecladoVirtual.Invoke(-1);
            OnFechar?.Invoke();
        }

        private void BtnLimpar_Click(object sender, RoutedEventArgs e)
        {
            TxtAdicional.Text = string.Empty;
        }

        private void BtnAplicar_Click(object sender, RoutedEventArgs e)
        {
            Registro_SalvarItem();
        }

        /// <summary>
        /// Metodo para preencher informações do controle pelo idproduto
        /// </summary>
        /// <param name="idProduto">id do produto para preencher</param>
        private void Registro_EditarProduto(int idProduto)
        {
            var vProduto = new clProduto.Produto_Dados
            {
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                StringConexao = Configuracoes.StringConexao,
                IdProduto = idProduto
            };
            vProduto.Registro_LocalizarID();
            TxtDescricaoProduto.Text = vProduto.DescProduto;

            txtValorInicial.Text = Configuracoes.RetornaValor(vProduto.VVenda, Configuracoes.Casas_Valor);
            txtValorInicial.Tag = vProduto.VVenda;

            TxtQuantidade.Text = Configuracoes.RetornaQuantidade(1);

            GrdQuantidades.Visibility = Visibility.Visible;
            GrdValores.Visibility = Visibility.Visible;

            Registro_LocalizarImagem(vProduto.CodProduto);
            Registro_CalcularValorTotal();

            Registro_PreencherOpcionais();
        }

        /// <summary>
        /// Metodo para preencher informações do controle pelo id de movimentacao
        /// </summary>
        /// <param name="idProd">id de movimentacao para preencher</param>
        private void Registro_EditarProduto(Guid? idProd)
        {
            var vProd = new clMovimentacao.Movimentacao_Prod
            {
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                StringConexao = Configuracoes.StringConexao,
                IdProd = idProd
            };

            vProd.Registro_LocalizarID();
            txtIdProduto.Text = vProd.IdProduto.ToString();
            txtIdProduto.Tag = vProd.IdProduto;
            TxtDescricaoProduto.Text = vProd.XProd;

            txtValorInicial.Text = Configuracoes.RetornaValor(vProd.VUnCom, Configuracoes.Casas_Valor);
            // Tag gets VProd while the label shows VUnCom. In this mode the quantity and value
            // rows are collapsed and the total is set straight from VProd, so this Tag only feeds
            // a recomputation if the quantity text changes.
            txtValorInicial.Tag = vProd.VProd;

            TxtQuantidade.Text = Configuracoes.RetornaQuantidade(Converte.ToDecimal(vProd.QCom));

            TxtAdicional.Text = vProd.InfAdProd;

            txtValorTotal.Text = Configuracoes.RetornaValor(vProd.VProd);

            // When editing an existing movement the quantity buttons and value rows are hidden,
            // leaving the notes as the only field to change.
            GrdQuantidades.Visibility = Visibility.Collapsed;
            GrdValores.Visibility = Visibility.Collapsed;

            Registro_LocalizarImagem(vProd.CProd);
            Registro_PreencherOpcionais();
        }
        private void Registro_PreencherOpcionais()
        {
            GrdAdicionais.Visibility = Visibility.Collapsed;
            // Old buttons are removed first, so filling again does not add a second copy of the
            // same extras.
            GridScrollOpcionais.Children.Clear();

            var vLista = Configuracoes.OpcionaisGlobais.Split('|');
            // Split never returns an empty array, so the emptiness test on OpcionaisGlobais is
            // what hides the extras for an empty setting. Empty pieces, as from "a||b", still
            // become blank buttons.
            if (!string.IsNullOrEmpty(Configuracoes.OpcionaisGlobais) && vLista.Any())
            {
                GrdAdicionais.Visibility = Visibility.Visible;
                foreach (var vTexto in vLista)
                    Registro_AdicionaOpcionalGrid(vTexto);
            }
        }


        private void Registro_AdicionaOpcionalGrid(string texto)
        {
            var vBtn = new Button
            {
                Focusable = false,
                Margin = new Thickness(0),
                Template = (ControlTemplate)FindResource("BotaoPadrao"),
                Cursor = Cursors.Hand,
                ToolTip = "Clique para inserir essa informação",
                OverridesDefaultStyle = true,
                BorderThickness = new Thickness(0),
                Content = new TextBlock()
                {
                    Text = texto,
                    Foreground = (System.Windows.Media.Brush)FindResource("Terciaria_ForeColor"),
                    TextTrimming = TextTrimming.CharacterEllipsis,
                    MaxWidth = 200,
                    FontSize = 12,
                    FontWeight = FontWeights.Black
                }
            };
            vBtn.Click += (s, e) =>
            {
                if (TxtAdicional.Text.Contains("> " + texto)) 
                    TxtAdicional.Text = Converte.CString(TxtAdicional.Text.Replace("> " + texto, ""));
                else
                    TxtAdicional.Text = Converte.CString(TxtAdicional.Text + Environment.NewLine + "> " + texto);

                // Picking an extra appends a new line with "> " and the text; picking it again
                // removes that text but leaves its line break behind, so doubled breaks are folded
                // into one. Example: "a\n> X\n> Y" minus X gives "a\n\n> Y", which becomes "a\n>
                // Y". Contains is a plain substring test, so an extra whose text ends another
                // one's (say "Sal" inside "> Sal grosso") would match the longer entry.
                TxtAdicional.Text = Converte.CString(TxtAdicional.Text.Replace(Environment.NewLine + Environment.NewLine, Environment.NewLine));
            };
            var vBrd = new Border
            {
                CornerRadius = new CornerRadius(15),
                Padding = new Thickness(10, 5, 10, 5),
                Background = (System.Windows.Media.Brush)FindResource("Terciaria_Background"),
                Margin = new Thickness(5),
                Child = vBtn
            };
            GridScrollOpcionais.Children.Add(vBrd);
        }

        private void Registro_LocalizarImagem(string xCodProduto)
        {
            BitmapImage vPath = Configuracoes.RetornaFotoProduto(xCodProduto.ToString());
            if (vPath != null)
            {
                GrdImage.Visibility = Visibility.Visible;
                imgProduto.Margin = new Thickness(10, 0, 10, 0);
                imgProduto.VerticalAlignment = VerticalAlignment.Center;
                imgProduto.Width = 170;
                imgProduto.Height = 170;
                imgProduto.HorizontalAlignment = HorizontalAlignment.Center;
                imgProduto.Source = vPath;
                // Forces a layout pass now so the image row takes its new size before anything
                // that depends on the layout runs.
                UpdateLayout();
            }
            else
            {
                GrdImage.Visibility = Visibility.Collapsed;
                UpdateLayout();
            }
        }

        private void Registro_CalcularValores(decimal Valor)
        {
            decimal vQuantidade = Converte.ToDecimal(TxtQuantidade.Text);
            vQuantidade += Valor;

            // The quantity never drops below 1: with 3, pressing -5 gives -2, which becomes 1.
            if (vQuantidade <= 0)
                vQuantidade = 1;

            TxtQuantidade.Text = Configuracoes.RetornaQuantidade(vQuantidade);
            Registro_CalcularValorTotal();
        }

        private void Registro_CalcularValorTotal()
        {
            decimal vRetorno = 0;
            var vValorInicial = txtValorInicial.Tag;
            // A null Tag, as before any product is loaded, leaves the unit price at 0, so the
            // total shows zero.
            if (vValorInicial != null)
                vRetorno = Converte.ToDecimal(vValorInicial, Configuracoes.Casas_Valor);
            // The quantity is parsed with Casas_Qtde, as it is entered and as the item is added.
            // Example: price 2.50 times quantity 3 shows 7.50.
            decimal vQuantidade = Converte.ToDecimal(TxtQuantidade.Text, Configuracoes.Casas_Qtde);

            decimal vValorTotal = vRetorno * vQuantidade;

            txtValorTotal.Text = Configuracoes.RetornaValor(vValorTotal);
        }

        private void BtnMenos5_Click(object sender, RoutedEventArgs e)
        {
            Registro_CalcularValores(-5);
        }

        private void BtnMenos1_Click(object sender, RoutedEventArgs e)
        {
            Registro_CalcularValores(-1);
        }

        private void BtnMais1_Click(object sender, RoutedEventArgs e)
        {
            Registro_CalcularValores(1);
        }

        private void BtnMais5_Click(object sender, RoutedEventArgs e)
        {
            Registro_CalcularValores(5);
        }

        private void TxtAdicional_MouseUp(object sender, MouseButtonEventArgs e)
        {
            TxtAdicional_TouchDown(null, null);
        }

        private void TxtQuantidade_TouchDown(object sender, TouchEventArgs e)
        {
            TxtQuantidade_MouseUp(null, null);
        }

        private void TxtAdicional_TouchDown(object sender, TouchEventArgs e)
        {
            Grid.SetRow(BrdSel, 2);
            Registro_ExibirTeclado();
        }

        private void TxtQuantidade_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Grid.SetRow(BrdSel, 3);
            Registro_ExibirTeclado();
        }

        /// <summary>
        /// Every text change, including the ones made by keys and buttons, recomputes the total, so
        /// the total always follows the displayed quantity.
        /// </summary>
        private void TxtQuantidade_TextChanged(object sender, TextChangedEventArgs e)
        {
            Registro_CalcularValorTotal();
        }
    }
}
