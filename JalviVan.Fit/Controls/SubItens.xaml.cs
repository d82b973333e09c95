using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Models;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Chooses the sub-items of a product. The XML is the reply for a product with sub-items:
    /// idMov on its root, the product as a "produto" element (idProduto, qtdSelecao, vProd) and
    /// its sub-items and modifiers as fn_retProdutoSubItensXml gives them (tbProdutoSubItens,
    /// tbModificadores). Revisar checks the required choices and hands the movement XML, with
    /// the choices and the parent product, on to RevisarSubItens.
    /// </summary>
    public partial class SubItens : UserControl
    {
        #region Eventos
        public delegate void Fechar();
        public event Fechar OnFechar;

        public delegate void EnviarRevisao(XElement xProdSubItens, clOperacao.Produto_Subitem xOperacao, clOperacao.ProdutoPaiDados xProdutoPai);
        public event EnviarRevisao OnEnviarRevisao;
        #endregion Eventos

        private clOperacao.Produto_Subitem.TpAplicaValores TpAplicaValor { get; set; }
        private clOperacao.Produto_Subitem Operacao { get; set; }
        private clOperacao.ProdutoPaiDados ProdutoPai { get; set; }

        public SubItens()
        {
            InitializeComponent();
            ImgVoltar.Loaded += Configuracoes.Cor_PDV.ImageTerciaria_Loaded;
            Configuracoes.Cor_PDV.InicializarCores(this);
        }

        #region Setar Propriedades
        public bool Registro_SetPropriedades(XElement xProdSubItens, int xIdVendedor, int idTabelaPreco, clOperacao.Produto_Subitem xOperacao, clOperacao.ProdutoPaiDados xProdutoPai, clOperacao.Produto_Subitem.TpAplicaValores xTpValores = clOperacao.Produto_Subitem.TpAplicaValores.NaoAplicarDiferenca)
        {
            try
            {
                TxtFiltro.Text = string.Empty;
                TpAplicaValor = xTpValores;
                ScrollSubItens.ScrollToTop();

                // Back from the review, the choices made so far come with it and are kept.
                if (xOperacao != null && xProdutoPai != null)
                {
                    Operacao = xOperacao;
                    ProdutoPai = xProdutoPai;
                    return true;
                }

                Operacao = new clOperacao.Produto_Subitem();
                ProdutoPai = new clOperacao.ProdutoPaiDados() { IdVendedor = xIdVendedor, IdTabelaPreco = idTabelaPreco };
                SetPropriedadesDados(xProdSubItens);

                // The modifiers go in first: SetProdutoSubItem fills each sub-item's modifier
                // from that list. The first level starts with only the default products chosen.
                Operacao.SetModificadores(xProdSubItens, true);
                Operacao.SetProdutoSubItem(xProdSubItens, false, ProdutoPai.IdProduto, Operacao.GetNivel(ProdutoPai.IdProduto, null));

                if (!Operacao.GetProdutoSubItem().Any())
                    throw new Exception("O produto não possui subitens.");

                return true;
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Subitens", "Setar propriedades tela: " + ex.Message);
                PnlSubItens.Children.Clear();
                Configuracoes.MostrarMensagem("Produto Subitens", "Houve um erro ao exibir os subitens. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
            return false;
        }

        /// <summary>
        /// The parent's discount and surcharge are copied only once: back from the review the
        /// values already held stand.
        /// </summary>
        public void Registro_SetDescAcresc(decimal xPDesc, decimal xVDesc, decimal xPOutro, decimal xVOutro)
        {
            if (ProdutoPai == null)
                return;

            if (ProdutoPai.PDesc != 0 || ProdutoPai.VDesc != 0 || ProdutoPai.POutro != 0 || ProdutoPai.VOutro != 0)
                return;

            ProdutoPai.PDesc = xPDesc;
            ProdutoPai.VDesc = xVDesc;
            ProdutoPai.POutro = xPOutro;
            ProdutoPai.VOutro = xVOutro;
        }

        private void SetPropriedadesDados(XElement xProdSubItens)
        {
            // The parent product is the "produto" element without idProdPai.
            XElement Prod = xProdSubItens.Descendants("produto").FirstOrDefault(x => x.Attribute("idProdPai") == null);

            ProdutoPai.IdMov = Converte.ToGuid(xProdSubItens.Attribute("idMov")?.Value);
            if (!ProdutoPai.IdMov.HasValue || Prod == null)
                throw new Exception("Movimentação não inserida.");

            ProdutoPai.IdProduto = Converte.ToInt(Prod.Attribute("idProduto").Value);
            ProdutoPai.QCom = Converte.ToDecimal(Prod.Attribute("qtdSelecao").Value.Replace(".", ","), Configuracoes.Casas_Qtde);
            ProdutoPai.VProd = Converte.ToDecimal(Prod.Attribute("vProd").Value.Replace(".", ","), Configuracoes.Casas_Valor);
        }

        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Escape)
            {
                OnFechar?.Invoke();
            }
            else if (xEvTecla.Key == Key.Enter)
            {
                Registro_EnviarRevisao();
            }
            else
            {
                // Every other key goes into the filter and the list is drawn again.
                TxtFiltro.Text = Configuracoes.RetornaStringControle(TxtFiltro.Text, xEvTecla, false, false);
                Registro_Preencher();
            }
        }

        /// <summary>
        /// Draws the whole list again from the product's own sub-items down.
        /// </summary>
        public void Registro_Preencher()
        {
            try
            {
                PnlSubItens.Children.Clear();
                Operacao.Registro_RedefinirCarregar();
                Registro_CarregarTela(Operacao.GetProdutoSubItem_IdProduto(ProdutoPai.IdProduto, null));
                TxtValorTotal.Text = "Valor total: " + Configuracoes.RetornaValor(RetornaValorTotal(ProdutoPai.QCom));
            }
            catch (Exception ex)
            {
                Log.SalvarLogDia("Subitens", "Preencher Propriedades Tela: " + ex.Message);
                PnlSubItens.Children.Clear();
                Configuracoes.MostrarMensagem("Produto Subitens", "Encontramos problemas ao carregar as informações. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// A modifier is drawn as its name and its products; a plain sub-item as one line. Under
        /// a chosen product come its own sub-items, fetched the first time it is drawn chosen.
        /// Carregar is cleared before going down, so a product listed under itself is drawn once.
        /// </summary>
        private void Registro_CarregarTela(List<ProdutoSubItem> xProdutos)
        {
            foreach (ProdutoSubItem xProd in xProdutos.Where(x => x.Carregar).OrderBy(o => o.Ordem))
            {
                xProd.Carregar = false;

                if (xProd.Modificador.Produtos != null)
                {
                    RetornaGrdReg_Linha(xProd.Nivel, xProd.Modificador.DescModificador,
                        string.Format("{0} de {1}", xProd.Modificador.Produtos.Sum(s => s.QCom), xProd.QtdMax),
                        xProd.QtdMin > Operacao.GetSomaSelecionados(xProd), "Terciaria_Background");

                    foreach (ModificadorProduto modProd in xProd.Modificador.Produtos.Where(x => Registro_Filtrar(x.CProd, x.DescProduto)).OrderBy(o => o.Ordem))
                    {
                        RetornaGrdReg_Linha(xProd.Nivel, string.Format("{0} - {1} - {2}", modProd.CProd, modProd.DescProduto, modProd.DescMedida),
                            "Qtd: " + modProd.QCom + (modProd.VUnCom == 0 ? string.Empty : " | Un " + Configuracoes.RetornaValor(modProd.VUnCom)),
                            false, "Secundaria_Background", Tuple.Create(xProd, modProd), BtnSubtrairModificador_Click, BtnAdicionarModificador_Click);

                        if (modProd.QCom > 0 && modProd.SubItens > 0)
                        {
                            Operacao.Registro_ConsultarProdutoModificadores(modProd.IdProduto, ProdutoPai.IdCadastro, xProd.IdSubItem);
                            Registro_CarregarTela(Operacao.GetProdutoSubItem_IdProduto(modProd.IdProduto, xProd.IdSubItem));
                        }
                    }
                }
                else if (xProd.Item.IdItem != null && Registro_Filtrar(xProd.Item.CProd, xProd.Item.DescProduto))
                {
                    RetornaGrdReg_Linha(xProd.Nivel, string.Format("{0} - {1}", xProd.Item.DescProduto, xProd.Item.DescMedida),
                        string.Format("{0} de {1}", Converte.ToInt(xProd.Item.QCom), xProd.QtdMax),
                        xProd.QtdMin > Operacao.GetSomaSelecionados(xProd), "Terciaria_Background", xProd, BtnSubtrairItem_Click, BtnAdicionarItem_Click);

                    if (xProd.Item.QCom > 0)
                    {
                        Operacao.Registro_ConsultarProdutoModificadores(xProd.Item.IdItem.Value, ProdutoPai.IdCadastro);
                        Registro_CarregarTela(Operacao.GetProdutoSubItem_IdProduto(xProd.Item.IdItem.Value, null));
                    }
                }
            }
        }

        /// <summary>
        /// The filter matches a description that contains it or a code equal to it, in any case.
        /// </summary>
        private bool Registro_Filtrar(string xCProd, string xDescProduto)
        {
            string xFiltro = TxtFiltro.Text.ToUpper();
            return xFiltro.Length == 0 || (xDescProduto ?? string.Empty).ToUpper().Contains(xFiltro) || (xCProd ?? string.Empty).ToUpper() == xFiltro;
        }

        /// <summary>
        /// One line of the list, indented 15 per level: the text, the "Obrigatório" mark while
        /// fewer than the minimum are chosen, the detail and, when given, minus and plus buttons
        /// that carry xTag.
        /// </summary>
        private void RetornaGrdReg_Linha(int xNivel, string xTexto, string xDetalhe, bool xObrigatorio, string xFundo,
            object xTag = null, RoutedEventHandler xSubtrair = null, RoutedEventHandler xAdicionar = null)
        {
            Brush xCor = (Brush)this.FindResource("Terciaria_ForeColor");
            Grid grd_GrdRegContent = new Grid()
            {
                Margin = new Thickness(15 * xNivel, 5, 0, 0),
                Background = (Brush)this.FindResource(xFundo),
            };
            grd_GrdRegContent.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) });
            for (int i = 0; i < 4; i++)
                grd_GrdRegContent.ColumnDefinitions.Add(new ColumnDefinition() { Width = GridLength.Auto });

            grd_GrdRegContent.Children.Add(new TextBlock()
            {
                Text = xTexto,
                FontSize = 23,
                Foreground = xCor,
                Margin = new Thickness(16, 10, 10, 10),
                TextTrimming = TextTrimming.CharacterEllipsis,
                VerticalAlignment = VerticalAlignment.Center,
            });

            if (xObrigatorio)
            {
                TextBlock Obrigatorio = new TextBlock()
                {
                    Text = "Obrigatório",
                    FontSize = 15,
                    FontWeight = FontWeights.Bold,
                    Foreground = xCor,
                    Margin = new Thickness(0, 0, 10, 0),
                    ToolTip = "Selecione pelo menos um produto da lista abaixo.",
                    VerticalAlignment = VerticalAlignment.Center,
                };
                Grid.SetColumn(Obrigatorio, 1);
                grd_GrdRegContent.Children.Add(Obrigatorio);
            }

            TextBlock Detalhe = new TextBlock()
            {
                Text = xDetalhe,
                FontSize = 23,
                FontWeight = FontWeights.Bold,
                Foreground = xCor,
                Margin = new Thickness(0, 0, 10, 0),
                VerticalAlignment = VerticalAlignment.Center,
            };
            Grid.SetColumn(Detalhe, 2);
            grd_GrdRegContent.Children.Add(Detalhe);

            if (xAdicionar != null)
            {
                grd_GrdRegContent.Children.Add(RetornaBotao("-", xTag, xSubtrair, 3));
                grd_GrdRegContent.Children.Add(RetornaBotao("+", xTag, xAdicionar, 4));
            }

            PnlSubItens.Children.Add(grd_GrdRegContent);
        }

        private Button RetornaBotao(string xTexto, object xTag, RoutedEventHandler xClick, int xColuna)
        {
            Button Btn = new Button()
            {
                Content = xTexto,
                Tag = xTag,
                Width = 55,
                FontSize = 23,
                FontWeight = FontWeights.Bold,
                Margin = new Thickness(1),
                Focusable = false,
                Cursor = Cursors.Hand,
            };
            Btn.Click += xClick;
            Grid.SetColumn(Btn, xColuna);
            return Btn;
        }
        #endregion Setar Propriedades

        #region Registro
        /// <summary>
        /// Changes a modifier product's quantity and prices it by the modifier's rule. A product
        /// left at zero takes its own sub-items out with it.
        /// </summary>
        private void Registro_AlterarQCom(ProdutoSubItem xProd, ModificadorProduto xModProd, int xQtd)
        {
            xModProd.QCom += xQtd;
            xModProd.VProd = 0;

            switch (xProd.Modificador.TpValor)
            {
                case TpValor.Maior:
                    Operacao.TratarVProdMaiorValor(xProd.Modificador, xModProd);
                    break;
                case TpValor.Rateia:
                    Operacao.TratarVProdMediaProdutos(xProd.Modificador, TpAplicaValor);
                    break;
                default:
                    xModProd.VProd = Operacao.TratarVProdSomaProduto(xModProd.QCom, xModProd.VUnCom);
                    break;
            }

            if (xModProd.QCom == 0)
                Registro_RemoverSubItem(xModProd.IdProduto, xProd.IdSubItem);
        }

        /// <summary>
        /// Takes out the sub-items of a product that is no longer chosen, and theirs below them,
        /// so a required choice under it no longer holds up the sale.
        /// </summary>
        private void Registro_RemoverSubItem(int xIdProduto, int? xIdSubItemPai)
        {
            foreach (ProdutoSubItem row in Operacao.GetProdutoSubItem_IdProduto(xIdProduto, xIdSubItemPai))
            {
                Operacao.RemoveProdutoSubItem(row);

                if (row.Modificador.Produtos != null)
                {
                    foreach (ModificadorProduto modProd in row.Modificador.Produtos.Where(x => x.SubItens > 0))
                        Registro_RemoverSubItem(modProd.IdProduto, row.IdSubItem);
                }
                else if (row.Item.IdItem != null)
                {
                    Registro_RemoverSubItem(row.Item.IdItem.Value, null);
                }
            }
        }

        /// <summary>
        /// The line total for the parent quantity: the parent's price plus the chosen modifier
        /// products, each less its difference. VOrig counts only the modifiers of the parent's own
        /// sub-items. Both go into ProdutoPai for Registro_Finalizar.
        /// </summary>
        private decimal RetornaValorTotal(decimal xQCom)
        {
            decimal retornoVProdTotal = xQCom * ProdutoPai.VProd;
            decimal retornoVOrig = xQCom * ProdutoPai.VProd;

            foreach (ProdutoSubItem row in Operacao.GetProdutoSubItem_Selecionados(clOperacao.Produto_Subitem.TpConsulta.Modificadores))
            {
                foreach (ModificadorProduto modProd in row.Modificador.Produtos)
                {
                    retornoVProdTotal += (xQCom * modProd.VProd) - modProd.VDiferenca;
                    if (row.IdProdutoPai == ProdutoPai.IdProduto)
                        retornoVOrig += (xQCom * modProd.VProd) - modProd.VDiferenca;
                }
            }

            ProdutoPai.VOrig = Converte.ToDecimal(retornoVOrig, Configuracoes.Casas_Valor);
            ProdutoPai.VProdTotal = Converte.ToDecimal(retornoVProdTotal, Configuracoes.Casas_Valor);
            return retornoVProdTotal;
        }

        /// <summary>
        /// Registro_Finalizar checks the required choices and the values and builds the movement
        /// XML that goes to the review; a failure is shown and the screen stays.
        /// </summary>
        private void Registro_EnviarRevisao()
        {
            try
            {
                RetornaValorTotal(ProdutoPai.QCom);
                Operacao.Registro_Finalizar(ProdutoPai.IdMov, ProdutoPai.IdVendedor,
                    ProdutoPai.IdProduto, ProdutoPai.QCom, ProdutoPai.VOrig, ProdutoPai.VProd, ProdutoPai.VProdTotal, ProdutoPai.IdTabelaPreco,
                    ProdutoPai.PDesc, ProdutoPai.VDesc, ProdutoPai.POutro, ProdutoPai.VOutro);

                OnEnviarRevisao?.Invoke(Operacao.GetXMLMovProd(), Operacao, ProdutoPai);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Produto Subitens", ex.Message, Mensagem.TpMensagem.Erro);
            }
        }
        #endregion Registro

        #region Eventos
        private void BtnCancelarTela_Click(object sender, RoutedEventArgs e)
        {
            OnFechar?.Invoke();
        }

        private void BtnRevisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_EnviarRevisao();
        }

        private void BtnSubtrairItem_Click(object sender, RoutedEventArgs e)
        {
            ProdutoSubItem xProd = (ProdutoSubItem)((Button)sender).Tag;
            if (xProd.Item.QCom > 0)
            {
                xProd.Item.QCom--;
                if (xProd.Item.QCom == 0)
                    Registro_RemoverSubItem(xProd.Item.IdItem.Value, null);
            }
            Registro_Preencher();
        }

        /// <summary>
        /// With QtdMax 1 the item works as a check and a second click takes it out; otherwise one
        /// more is added while under QtdMax (a QtdMax of zero sets no limit).
        /// </summary>
        private void BtnAdicionarItem_Click(object sender, RoutedEventArgs e)
        {
            ProdutoSubItem xProd = (ProdutoSubItem)((Button)sender).Tag;
            if (xProd.QtdMax == 1 && xProd.Item.QCom > 0)
            {
                BtnSubtrairItem_Click(sender, e);
                return;
            }
            if (xProd.QtdMax <= 0 || Converte.ToInt(xProd.Item.QCom) < xProd.QtdMax)
                xProd.Item.QCom = Converte.ToInt(xProd.Item.QCom) + 1;
            Registro_Preencher();
        }

        private void BtnSubtrairModificador_Click(object sender, RoutedEventArgs e)
        {
            var xTag = (Tuple<ProdutoSubItem, ModificadorProduto>)((Button)sender).Tag;
            if (xTag.Item2.QCom > 0)
                Registro_AlterarQCom(xTag.Item1, xTag.Item2, -1);
            Registro_Preencher();
        }

        /// <summary>
        /// With QtdMax 1 the modifier is a single choice: the product clicked takes the place of
        /// the one chosen before, and clicking the chosen one takes it out. Otherwise one more is
        /// added while the modifier is under QtdMax (a QtdMax of zero sets no limit).
        /// </summary>
        private void BtnAdicionarModificador_Click(object sender, RoutedEventArgs e)
        {
            var xTag = (Tuple<ProdutoSubItem, ModificadorProduto>)((Button)sender).Tag;
            ProdutoSubItem xProd = xTag.Item1;
            ModificadorProduto xModProd = xTag.Item2;

            if (xProd.QtdMax == 1)
            {
                bool xEscolhido = xModProd.QCom > 0;
                foreach (ModificadorProduto row in xProd.Modificador.Produtos.Where(x => x.QCom > 0).ToList())
                    Registro_AlterarQCom(xProd, row, -row.QCom);
                if (!xEscolhido)
                    Registro_AlterarQCom(xProd, xModProd, 1);
            }
            else if (xProd.QtdMax <= 0 || xProd.Modificador.Produtos.Sum(s => s.QCom) < xProd.QtdMax)
            {
                Registro_AlterarQCom(xProd, xModProd, 1);
            }
            Registro_Preencher();
        }
        #endregion Eventos
    }
}
