/*
 * A WPF user control that lists container products fetched from a remote service and lets the user
 * filter, add, edit and deactivate them. Show clears the screen and calls RecarregarTela, which
 * fetches into the shared list Configuracoes.ProdutosVasilhame and then renders that list into
 * grdProdutoVasilhame as a DataTable. The filter handlers read only that cached list and never
 * call the service. Adding and editing are handed to the child panel cadVasilhame, whose OnReload
 * runs a full Show again and whose OnFechar hides it; Tag holds the open child panel meanwhile.
 */
using JalviVan.Fit.Classe.code.Integracoes.Vasilhames;
using JalviVan.Fit.Code;
using TorleRix.WPF.Toolkit;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SeltaTix.Shared.Util;
using System.IO;
using TorleRix.Util;
using JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels;

namespace JalviVan.Fit.Cadastros
{
    /// <summary>
    /// Interação lógica para vasilhames.xam
    /// </summary>
    public partial class Vasilhames : UserControl, IKeyDown, IBotaoVoltar
    {
        public delegate void Executar();
        public event Executar OnFechar;
        /// <summary>
        /// Set only in the constructor; if it throws, the catch logs the error and leaves this
        /// unset, and the child's OnFechar and OnReload handlers below are never attached.
        /// </summary>
        private readonly VasilhameService _serviceVasilhame;

        public Vasilhames()
        {
            InitializeComponent();
            try
            {
                // The Uri constructor throws on a null or malformed address, which sends control
                // to the catch block.
                Uri url = new Uri(Configuracoes.UrlAPIVale);
                _serviceVasilhame = new VasilhameService(url, Configuracoes.ChavePublica);
                cadVasilhame.OnFechar += CadVasilhame_OnFechar;
                cadVasilhame.OnReload += CadVasilhame_OnReload;
            }
            catch (Exception ex)
            {
                SeltaTix.Shared.Util.Log.SalvarLogDia("Ocorreu um problema ao iniciar a aplicação de Vasilhame. \n\r Detalhes:" + ex.Message);
            }
        }

        /// <summary>
        /// Raised by the child panel, presumably after a save; it clears the filter and fetches
        /// fresh data from the service.
        /// </summary>
        private void CadVasilhame_OnReload()
        {
            Show();
        }

        private void CadVasilhame_OnFechar()
        {
            // Clearing Tag marks that no child panel is open any more.
            Tag = null;
            cadVasilhame.Visibility = Visibility.Hidden;
        }

        public void Show()
        {
            LimparTela(true, true);
            RecarregarTela();
        }

        /// <summary>
        /// Order matters: the fetch updates the shared list before rendering. If the fetch fails,
        /// the list keeps its previous contents and those are shown again.
        /// </summary>
        public void RecarregarTela()
        {
            CarregarDados();
            CarregarTela(Configuracoes.ProdutosVasilhame);
        }

        public void Close()
        {
            LimparTela(true, true);
            // OnFechar is raised before this control hides itself.
            OnFechar?.Invoke();
            this.Visibility = Visibility.Hidden;
            Tag = null;
        }

        /// <summary>
        /// With vazio, the placeholder border is shown and the grid hidden; with limparFiltro, the
        /// filter text is cleared. Any exception is silently swallowed.
        /// </summary>
        private void LimparTela(bool vazio, bool limparFiltro)
        {
            try
            {
                // Changing the text raises txtFiltro_TextChanged, which re-renders through
                // FiltrarTela; the lines after it then reset the grid, so the empty state wins.
                if (limparFiltro) txtFiltro.Text = string.Empty;
                if (vazio)
                {
                    BrdProdutos.Visibility = Visibility.Visible;
                    grdProdutoVasilhame.Visibility = Visibility.Hidden;
                }
                grdProdutoVasilhame.DataContext = null;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// A null or empty list shows the placeholder but keeps the filter text, so a filter that
        /// matches nothing still shows what was typed. Otherwise the list is turned into a
        /// DataTable, bound to the grid, and the placeholder is hidden.
        /// </summary>
        private void CarregarTela(List<ProdutoVasilhame> dados)
        {
            try
            {
                if (dados.IsNullOrEmpty())
                {
                    LimparTela(true, false);
                    return;
                }
                else
                {
                    DataTable data = dados.ToDataTable();
                    grdProdutoVasilhame.DataContext = data;
                    grdProdutoVasilhame.Visibility = Visibility.Visible;
                    BrdProdutos.Visibility = Visibility.Hidden;
                }
            }
            catch (Exception ex)
            {
                // The inner exception's message is logged too. Entries go to a daily file named
                // yyyyMMdd-Vasilhame in the log folder under the current directory.
                var inner = string.Empty;
                if (ex.InnerException != null) inner = ex.InnerException.Message;
                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), $"{DateTime.Now:yyyyMMdd}-Vasilhame", $"{DateTime.Now:HH:mm:ss.fff} - Erro ao tentar Carregar os dados na tela \n Detalhe: {ex.Message} \n Inner: {inner} ", true, true);
            }
        }
        private void CarregarDados()
        {
            try
            {
                // The service returns a tuple; a false sucesso means the API reported an error
                // rather than throwing.
                var (dados, codigo, sucesso, mensagem) = _serviceVasilhame.Vasilhame.Registro_BuscarVasilhames();
                if (!sucesso)
                {
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), $"{DateTime.Now:yyyyMMdd}-Vasilhame", $"{DateTime.Now:HH:mm:ss.fff} - Retorno de erro ao buscar os Vasilhames diretamente na api \n Detalhe: {mensagem}  ", true, true);
                    Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar localizar os produtos, verifique a conexao de rede e tente novamente mais tarde.", Mensagem.TpMensagem.Erro);
                    // On failure the cached list is left untouched, so RecarregarTela renders the
                    // earlier data.
                    return;
                }
                // An empty but non-null result still replaces the cache, so deleting everything
                // empties the screen; a null result keeps the previous list.
                if (dados.IsNullOrEmpty())
                {
                    if (dados != null) Configuracoes.ProdutosVasilhame = dados;
                    return;
                }
                Configuracoes.ProdutosVasilhame = dados;
            }
            catch (Exception ex)
            {
                var inner = string.Empty;
                if (ex.InnerException != null) inner = ex.InnerException.Message;
                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), $"{DateTime.Now:yyyyMMdd}-Vasilhame", $"{DateTime.Now:HH:mm:ss.fff} - Erro ao tentar buscar os Vasilhames \n Detalhe: {ex.Message} \n Inner: {inner} ", true, true);
                Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar localizar os produtos, verifique a conexao de rede e tente novamente mais tarde.", Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Required by IKeyDown; this control handles no keys.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
        }

        /// <summary>
        /// The back button behaves the same as the exit button.
        /// </summary>
        public void Registro_BotaoVoltar()
        {
            Close();
        }

        public void Registro_Display()
        {
        }

        private void BtnAdicionar_Click(object sender, RoutedEventArgs e)
        {
            // No product is passed, so the child panel opens for a new entry.
            Tag = cadVasilhame;
            cadVasilhame.Show(_serviceVasilhame);
        }
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void btnAtualizar_Click(object sender, RoutedEventArgs e)
        {
            Show();
        }

        /// <summary>
        /// Column 2 of the clicked row holds the product code, which is looked up in the cached
        /// list. A confirmation dialog follows, with the second option as its default.
        /// </summary>
        private void BtnExcluirItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var codigo = Configuracoes.RetornaTextoCelula(2, e).ToString();
                var produto = Configuracoes.ProdutosVasilhame.FirstOrDefault(z => z.Codigo == codigo);
                if (produto == null)
                {
                    Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar localizar os dados do Produto vasilhame.", Mensagem.TpMensagem.Erro);
                    return;
                }

                string[] opcoes = new string[] { "Sim Desativar", "Não Desavivar" };
                var resultado = Configuracoes.MostrarMensagem("Produto Vasilhame", $"Você deseja desativar realmente desativar o produto vasilhame? \n Nãos será mais possível emitir mais vales vasilhames com esse produto, mas os vales já emitidos continuaram validos.", Mensagem.TpMensagem.Pergunta, opcoes, opcoes[1]);
                // The deletion is cancelled on an empty answer, on the "no" option, or on
                // COMMAND_EXIT, which the dialog returns when it is closed without a choice.
                if (resultado.IsNullOrWhiteSpace() || resultado.Equals(opcoes[1]) || resultado.ToUpper().Equals("COMMAND_EXIT")) return;

                // Id.Value throws if the product has no Id; the catch below logs this.
                var (_, sucesso, mensagem) = _serviceVasilhame.Vasilhame.Registro_DeleteVasilhame(produto.Id.Value);
                Configuracoes.MostrarMensagem("Produto Vasilhame", sucesso ? "Produto Vasilhame deletado com sucesso." : "Não foi possível deletar o Produto Vasilhame \n Motivo: " + mensagem, sucesso ? Mensagem.TpMensagem.Sucesso : Mensagem.TpMensagem.Erro);
                // The reload renders the full list, then the current filter is applied again; the
                // handler ignores its arguments, so nulls are accepted.
                RecarregarTela();
                txtFiltro_TextChanged(null, null);
            }
            catch (Exception ex)
            {
                var inner = string.Empty;
                if (ex.InnerException != null) inner = ex.InnerException.Message;
                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), $"{DateTime.Now:yyyyMMdd}-Vasilhame", $"{DateTime.Now:HH:mm:ss.fff} - Erro ao tentar Carregar os dados do produto \n Detalhe: {ex.Message} \n Inner: {inner} ", true, true);
            }
        }

        /// <summary>
        /// Uses the same code lookup as deletion, then opens the child panel loaded with the chosen
        /// product.
        /// </summary>
        private void BtnEditarItem_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var codigo = Configuracoes.RetornaTextoCelula(2, e).ToString();
                var selecao = Configuracoes.ProdutosVasilhame.FirstOrDefault(z => z.Codigo == codigo);
                if (selecao == null)
                {
                    Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar localizar os dados do Produto vasilhame.", Mensagem.TpMensagem.Erro);
                    return;
                }
                Tag = cadVasilhame;
                cadVasilhame.Show(_serviceVasilhame, selecao);
            }
            catch (Exception ex)
            {
                var inner = string.Empty;
                if (ex.InnerException != null) inner = ex.InnerException.Message;
                TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), $"{DateTime.Now:yyyyMMdd}-Vasilhame", $"{DateTime.Now:HH:mm:ss.fff} - Erro ao tentar Carregar os dados do produto \n Detalhe: {ex.Message} \n Inner: {inner} ", true, true);
            }
        }
        /// <summary>
        /// The selected dropdown item's Tag, as an integer, picks the filter mode. Example: Tag "1"
        /// with text "ab" keeps codes containing "AB" in any case; Tag "3" keeps only Ativado items
        /// and ignores the text.
        /// </summary>
        private void FiltrarTela(string filtro)
        {
            var itemSelecionado = (ComboBoxItem)ddlFiltro.SelectedItem;
            var filtroSelecionado = (itemSelecionado.Tag.ToString()).ToInt();
            List<ProdutoVasilhame> lstRetorno = new List<ProdutoVasilhame>();
            // Empty text returns the whole list in modes 0 to 2, but modes 3 and 4 filter by
            // status and still run.
            if (filtro.IsNullOrWhiteSpace() && filtroSelecionado != 3 && filtroSelecionado != 4) lstRetorno = Configuracoes.ProdutosVasilhame;
            else
            {
                try
                {
                    Func<ProdutoVasilhame, bool> predicate = null;
                    switch (filtroSelecionado)
                    {
                        case 0:
                        // Unknown tag values fall back to mode 0, a case-insensitive match on the
                        // Vasilhame field.
                        default:
                            predicate = x => x.Vasilhame.ToUpper().Contains(filtro.ToUpper());
                            break;

                        case 1:
                            predicate = x => x.Codigo.ToUpper().Contains(filtro.ToUpper());
                            break;

                        case 2:
                            // This is the only text mode that does not upper-case either side
                            // before calling Contains.
                            predicate = x => x.ListaProdutos.Contains(filtro);
                            break;

                        case 3:
                            predicate = x => x.Status == StatusProdutoVasilhame.Ativado;
                            break;

                        case 4:
                            predicate = x => x.Status == StatusProdutoVasilhame.Desativado;
                            break;
                    }

                    lstRetorno = Configuracoes.ProdutosVasilhame.Where(predicate).ToList();
                }
                catch (Exception ex)
                {
                    var inner = string.Empty;
                    if (ex.InnerException != null) inner = ex.InnerException.Message;
                    TorleRix.Util.Log.SalvarLog(Path.Combine(TorleRix.Util.Funcoes.CurrentDirectory, "log"), $"{DateTime.Now:yyyyMMdd}-Vasilhame", $"{DateTime.Now:HH:mm:ss.fff} - Erro ao tentar Carregar os dados problema ao filtrar \n Detalhe: {ex.Message} \n Inner: {inner} ", true, true);
                    // On error the grid is left as it was rather than re-rendered.
                    return;
                }
            }
            CarregarTela(lstRetorno);
        }

        private void ddlFiltro_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection and text events can fire while the XAML is still loading, before txtFiltro
            // is assigned.
            if (txtFiltro == null) return;
            var filtro = txtFiltro.Text;
            FiltrarTela(filtro);
        }

        private void txtFiltro_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Also called directly after a deletion, with null arguments.
            if (txtFiltro == null) return;
            var filtro = txtFiltro.Text;
            FiltrarTela(filtro);
        }
    }
}
