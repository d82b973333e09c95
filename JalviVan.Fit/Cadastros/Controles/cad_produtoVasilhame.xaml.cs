/*
 * Modal editor for a returnable-container product (vasilhame). It fills text fields and a status
 * combo box from a ProdutoVasilhame, validates what the user types, and sends create, update or
 * delete requests through the VasilhameService passed to Show. Two fields carry the state.
 * _service must be set by Show before any save or delete. _idProdutoVasilhame is null for a record
 * not yet saved, which makes the next save a create, and holds the record's id otherwise, which
 * makes it an update. A successful create or update raises OnReload and keeps the control open
 * with a timed success banner, while a successful delete raises OnReload and then closes it.
 * Service failures and exceptions are written to a daily log file and shown as errors; validation
 * failures are only shown.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe.code.Integracoes.Vasilhames;
using JalviVan.Fit.Classe.code.Integracoes.Vasilhames.VasilhameModels;
using JalviVan.Fit.Code;
using SeltaTix.Shared.Util;
using Funcoes = TorleRix.Util.Funcoes;
using Log = TorleRix.Util.Log;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Lógica interna para cad_produtoVasilhame.xaml
    ///
    /// </summary>
    public partial class cad_produtoVasilhame : UserControl
    {
        /// <summary>
        /// Criacao do Evento do Fechar Do Modal do Pronto Vasilhame
        /// </summary>
        public event ExecutarChamada OnFechar;

        /// <summary>
        /// Criar o evento do reload tela principal do cadastro do produto vasilhame
        /// </summary>
        public event ExecutarChamada OnReload;

        /// <summary>
        /// Timer para tempo de mensagem.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer _timerMensagem;

        /// <summary>
        /// Objeto service para conexão
        /// </summary>
        private VasilhameService _service;

        /// <summary>
        /// ID do Produto Vasilhame, para alteração de informações do mesmo
        /// </summary>
        private Guid? _idProdutoVasilhame;

        /// <summary>
        /// Construtor do usercontrol
        /// </summary>
        public cad_produtoVasilhame()
        {
            InitializeComponent();
            // A single timer is created here and reused by every EdicaoTela call for the control's
            // lifetime.
            _timerMensagem = new System.Windows.Threading.DispatcherTimer();
        }

        /// <summary>
        /// Método para mostrar a tela.
        /// </summary>
        /// <param name="service"></param>
        public void Show(VasilhameService service)
        {
            // Only this overload resets the banner to the success text and icon; the editing
            // overload leaves the banner as it was.
            LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
            ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));

            // LimparTela nulls _service and the id, so it has to run before they are assigned
            // below; in the other order the control would be left with no service.
            LimparTela();

            _service = service;
            // A null id puts the control in create mode, so the next save goes through
            // Registro_SalvarVasilhame.
            _idProdutoVasilhame = null;
            this.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Método para mostrar a tela para edição com as informações de um Produto.
        /// </summary>
        /// <param name="service"></param>
        /// <param name="produto"></param>
        public void Show(VasilhameService service, ProdutoVasilhame produto)
        {
            // Cleared first for the same reason as in the other overload: LimparTela would
            // otherwise wipe the service and id assigned below.
            LimparTela();

            _service = service;
            // Keeping the product's id makes BtnSalvar_Click pass it to SalvarProduto, which then
            // updates this record instead of creating one.
            _idProdutoVasilhame = produto.Id;
            this.Visibility = Visibility.Visible;

            // Runs after the fields were cleared, so nothing from a previously shown product
            // remains.
            CarregarProduto(produto);
        }

        /// <summary>
        /// Fechar a Tela do Modal.
        /// </summary>
        public void Close()
        {
            // Clears fields, service and id so the next Show starts empty; OnFechar is raised
            // last, when the control is already hidden.
            LimparTela();

            this.Visibility = Visibility.Hidden;
            OnFechar?.Invoke();
        }

        /// <summary>
        /// Limpar Toda a tela.
        /// </summary>
        private void LimparTela()
        {
            // Also drops the service reference; paths that keep the control open (Show,
            // BtnNovo_Click) assign or restore _service after calling this.
            _service = null;
            _idProdutoVasilhame = null;
            txtCodigosAceitos.Text = string.Empty;
            txtCodigoVasilhame.Text = string.Empty;
            txtDescricaoVasilhame.Text = string.Empty;
            txtValorDeVenda.Text = string.Empty;
            // Index 0 is the same position CarregarProduto selects for a status that is neither
            // Ativado nor Desativado.
            cbbStatus.SelectedIndex = 0;
        }

        /// <summary>
        /// Metodo para Carregar o produto vasilhame
        /// </summary>
        /// <param name="produto"></param>
        public void CarregarProduto(ProdutoVasilhame produto)
        {
            try
            {
                // Joins the accepted codes with ';', the separator SalvarProduto splits on, so the
                // text read back on save gives the same list: ["A","B","C"] becomes "A;B;C", and
                // an empty list gives an empty text.
                bool primeiro = true;
                string produtos = string.Empty;
                foreach (string item in produto.ListaProdutos)
                {
                    if (primeiro)
                    {
                        produtos += item;
                        primeiro = false;
                    }
                    else
                    {
                        produtos += $";{item}";
                    }
                }

                txtDescricaoVasilhame.Text = produto.Vasilhame;
                txtCodigosAceitos.Text = produtos;
                // F2 fixes two decimals, e.g. 3.5 is shown as 3.50, with the current culture's
                // separator; BtnSalvar_Click later parses this text back with ToDecimalNullable.
                txtValorDeVenda.Text = produto.Valor.ToString("F2");
                txtCodigoVasilhame.Text = produto.Codigo;

                // Maps the enum to combo positions: Ativado to 1, Desativado to 2, any other value
                // to 0.
                switch (produto.Status)
                {
                    case StatusProdutoVasilhame.Ativado:
                        cbbStatus.SelectedIndex = 1;
                        break;

                    case StatusProdutoVasilhame.Desativado:
                        cbbStatus.SelectedIndex = 2;
                        break;

                    default:
                        cbbStatus.SelectedIndex = 0;
                        break;
                }
            }
            catch (Exception ex)
            {
                // Fields assigned before an exception keep their values; the log entry carries the
                // inner exception's message when there is one.
                string inner = string.Empty;
                if (ex.InnerException != null) inner = ex.InnerException.Message;

                // Entries go to a file named by the pattern yyyyMMdd-Vasilhame in the log folder
                // under Funcoes.CurrentDirectory, one file per day.
                Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), string.Format("{0:yyyyMMdd}-Vasilhame", DateTime.Now), string.Format("{0:HH:mm:ss.fff} - Erro ao Carregar o vasilhame \n Detalhe: {1} \n Inner: {2} ", DateTime.Now, ex.Message, inner), true, true);
                Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar Carregar os dados do Vasilhame.", Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Metodo para deletar o produto vasilhame
        /// </summary>
        /// <param name="idProdutoVasilhame"></param>
        public void DeletarPrdoduto(Guid? idProdutoVasilhame = null)
        {
            try
            {

                // Item2 of the returned tuple is the success flag and Item3 the detail written to
                // the log. BtnDeletar_Click checks the id first; a null here would make .Value
                // throw and end in the catch block.
                var retorno = _service.Vasilhame.Registro_DeleteVasilhame(idProdutoVasilhame.Value);
                if (!retorno.Item2)
                {
                    Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), string.Format("{0:yyyyMMdd}-Vasilhame", DateTime.Now), string.Format("{0:HH:mm:ss.fff} - Erro ao tentar Deletar o Vasilhames \n Detalhe: {1}  ", DateTime.Now, retorno.Item3), true, true);
                    Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar deletar o produto, verifique a conexao de rede e tente novamente mais tarde.", Mensagem.TpMensagem.Erro);
                    // On failure the control stays open with the same id, so the user can try
                    // again.
                    return;
                }

                // OnReload is raised before Close so listeners refresh while the control is still
                // shown; Close then clears the id and raises OnFechar.
                OnReload?.Invoke();
                Close();
            }
            catch (Exception ex)
            {
                // Any exception, including one from a null _service, is logged with the inner
                // message and reported without closing the control.
                string inner = string.Empty;
                if (ex.InnerException != null) inner = ex.InnerException.Message;

                Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), string.Format("{0:yyyyMMdd}-Vasilhame", DateTime.Now), string.Format("{0:HH:mm:ss.fff} - Erro ao tentar Salvar o Vasilhames \n Detalhe: {1} \n Inner: {2} ", DateTime.Now, ex.Message, inner), true, true);
                Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar deletar os produtos, verifique a conexao de rede e tente novamente mais tarde.", Mensagem.TpMensagem.Erro);
            }
        }

        /// <summary>
        /// Metodo para exibir a mensagem de registro atualizado e voltar ao modo de edição
        /// </summary>
        public void EdicaoTela()
        {
            // Shows the success banner now; five seconds later the Tick handler switches it to the
            // editing text and icon.
            LblEdicaoTela.Text = "O Registro foi atualizado com Sucesso";
            ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/sucesso_32.png"));
            _timerMensagem.Interval = new TimeSpan(0, 0, 5);
            // The handler stops the timer on its first tick, so the switch to the editing banner
            // happens once per Start.
            _timerMensagem.Tick += (s, e) =>
            {
                ImgEdicaoTela.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Mini/editar_32.png"));
                LblEdicaoTela.Text = "Você está editando este registro";
                _timerMensagem.Stop();
            };
            _timerMensagem.Start();
        }

        /// <summary>
        /// Metodo para salvar o produto vasilhame
        /// </summary>
        /// <param name="codigoProduto"></param>
        /// <param name="descricacao"></param>
        /// <param name="valor"></param>
        /// <param name="codigosAdicionais"></param>
        /// <param name="status"></param>
        /// <param name="idProdutoVasilhame"></param>
        public void SalvarProduto(string codigoProduto, string descricacao, decimal valor, string codigosAdicionais, StatusProdutoVasilhame status, Guid? idProdutoVasilhame = null)
        {
            try
            {
                // Split does no trimming, so "A; B" yields "A" and " B"; null, empty or whitespace
                // text leaves the list empty.
                List<string> codigosProdutos = new List<string>();
                if (!codigosAdicionais.IsNullOrWhiteSpace()) codigosProdutos = codigosAdicionais.Split(';').ToList();

                // Both dates get the current time on create and update alike; Emitente is the
                // store document passed through ToAlphaNumericString.
                ProdutoVasilhame produto = new ProdutoVasilhame()
                {
                    Codigo = codigoProduto,
                    DtCriacao = DateTime.Now,
                    DtAtualizacao = DateTime.Now,
                    Emitente = Configuracoes.Loja_Doc.ToAlphaNumericString(),
                    ListaProdutos = codigosProdutos,
                    Status = status,
                    Valor = valor,
                    Vasilhame = descricacao
                };

                // The caller passes _idProdutoVasilhame, which is null after Show without a
                // product or after BtnNovo_Click.
                if (idProdutoVasilhame == null)
                {
                    // In the create result, Item1 is the saved product, Item3 the success flag and
                    // Item4 the detail for the log.
                    var retorno = _service.Vasilhame.Registro_SalvarVasilhame(produto);
                    if (!retorno.Item3)
                    {
                        Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), string.Format("{0:yyyyMMdd}-Vasilhame", DateTime.Now), string.Format("{0:HH:mm:ss.fff} - Erro ao tentar Salvar o Vasilhames \n Detalhe: {1}  ", DateTime.Now, retorno.Item4), true, true);
                        Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar Salvar o produto, verifique a conexao de rede e tente novamente mais tarde.", Mensagem.TpMensagem.Erro);
                        return;
                    }

                    // Storing the new id switches the control to update mode, so a second click on
                    // save updates this record instead of creating another one.
                    _idProdutoVasilhame = retorno.Item1.Id;
                    OnReload?.Invoke();
                    EdicaoTela();
                    return;
                }
                else
                {
                    // The body's Id comes from the field and the id argument from the parameter;
                    // BtnSalvar_Click passes the field, so both hold the same value.
                    produto.Id = _idProdutoVasilhame;
                    var retorno = _service.Vasilhame.Registro_AtualizarVasilhame(idProdutoVasilhame.Value, produto);
                    if (!retorno.Item3)
                    {
                        Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), string.Format("{0:yyyyMMdd}-Vasilhame", DateTime.Now), string.Format("{0:HH:mm:ss.fff} - Erro ao tentar Atualizar o Vasilhames \n Detalhe: {1}  ", DateTime.Now, retorno.Item4), true, true);
                        // Unlike the other failure messages, this one shows the service's detail
                        // text to the user.
                        Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar atualizar o Produto,\n Detalhes: {retorno.Item4}.", Mensagem.TpMensagem.Erro);
                        return;
                    }

                    // The field is refreshed from the product the service returned before the
                    // listing reloads.
                    _idProdutoVasilhame = retorno.Item1.Id;
                    OnReload?.Invoke();
                    EdicaoTela();
                }
            }
            catch (Exception ex)
            {
                // Covers exceptions while building the product or calling the service; the control
                // stays open with its current id.
                string inner = string.Empty;
                if (ex.InnerException != null) inner = ex.InnerException.Message;

                Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), string.Format("{0:yyyyMMdd}-Vasilhame", DateTime.Now), string.Format("{0:HH:mm:ss.fff} - Erro ao tentar Salvar o Vasilhames \n Detalhe: {1} \n Inner: {2} ", DateTime.Now, ex.Message, inner), true, true);
                Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar Salvar os produto, verifique a conexao de rede e tente novamente mais tarde.", Mensagem.TpMensagem.Erro);
            }
        }

        #region Eventos

        /// <summary>
        /// Evento ao clicar no botão salvar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSalvar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The loading overlay is updated at each stage and always hidden in the finally
                // block, validation returns included.
                Configuracoes.MostrarCarregando("Salvando Vasilhame", "Iniciando comunicação para inserção do vasilhame");
                string codigosAceitos = txtCodigosAceitos.Text;
                string codigoVasilhame = txtCodigoVasilhame.Text;
                // ToDecimalNullable gives null for text it can't parse, which the first check
                // rejects together with zero and negative values.
                decimal? valor = txtValorDeVenda.Text.ToDecimalNullable();
                string descricao = txtDescricaoVasilhame.Text;

                Configuracoes.MostrarCarregando("Salvando Vasilhame", "Iniciando Validação");
                var statusAuxiliar = (ComboBoxItem)cbbStatus.SelectedItem;

                // Checks stop at the first failure, in this order: value, code, description, then
                // a status whose Tag is not an integer or is 999; only that first problem is
                // reported.
                if (valor == null || valor <= 0)
                {
                    Configuracoes.MostrarMensagem("Cadastro Vasilhame", "É obrigatorio a iserção do valor do Vasilhame", Mensagem.TpMensagem.Erro);
                    return;
                }
                else if (codigoVasilhame.IsNullOrWhiteSpace())
                {
                    Configuracoes.MostrarMensagem("Cadastro Vasilhame", "É obrigatorio a iserção do código do Produto", Mensagem.TpMensagem.Erro);
                    return;
                }
                else if (descricao.IsNullOrWhiteSpace())
                {
                    Configuracoes.MostrarMensagem("Cadastro Vasilhame", "É obrigatorio a iserção da descrição do Produto", Mensagem.TpMensagem.Erro);
                    return;
                }
                else if (statusAuxiliar.Tag.ToIntNullable() == null || statusAuxiliar.Tag.ToIntNullable() == 999)
                {
                    Configuracoes.MostrarMensagem("Cadastro Vasilhame", "O Status do Vasilhame não foi Selecionado", Mensagem.TpMensagem.Erro);
                    return;
                }
                // The Tag's integer is cast straight to StatusProdutoVasilhame, so the combo
                // items' Tags must hold the enum's numeric values.
                StatusProdutoVasilhame status = (StatusProdutoVasilhame)statusAuxiliar.Tag.ToInt();

                Configuracoes.MostrarCarregando("Salvando Vasilhame", "Enviando produto para ser Salvo");

                // _idProdutoVasilhame decides inside SalvarProduto whether this becomes a create
                // or an update.
                SalvarProduto(codigoVasilhame, descricao, valor.Value, codigosAceitos, status, _idProdutoVasilhame);
            }
            catch (Exception ex)
            {
                string inner = string.Empty;
                if (ex.InnerException != null) inner = ex.InnerException.Message;

                Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), string.Format("{0:yyyyMMdd}-Vasilhame", DateTime.Now), string.Format("{0:HH:mm:ss.fff} - Erro ao Validar o vasilhame \n Detalhe: {1} \n Inner: {2} ", DateTime.Now, ex.Message, inner), true, true);
                Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar Salvar o produtos.", Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                // Runs after any return or exception above, so the overlay never stays on screen.
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Evento ao clicar no botão sair
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Evento ao clicar no botão de novo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNovo_Click(object sender, RoutedEventArgs e)
        {
            // LimparTela would null the service, so it is kept and restored; the id stays null, so
            // the next save creates a new record, and the banner is left unchanged.
            VasilhameService service = _service;
            LimparTela();
            _service = service;
        }

        /// <summary>
        /// Evento para deletar o produto ao clicar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnDeletar_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Configuracoes.MostrarCarregando("Deletando Vasilhame", "Aguarde enquando deletamos o Vasilhame");

                // A missing id is rejected here before DeletarPrdoduto reads its Value.
                if (_idProdutoVasilhame.IsNullOrWhiteOrDefault())
                {
                    Configuracoes.MostrarMensagem("Cadastro Vasilhame", "O Produto não foi selecionado, não é possível deletar o mesmo", Mensagem.TpMensagem.Erro);
                    return;
                }
                // On success DeletarPrdoduto closes the control; the finally block then hides the
                // loading overlay.
                DeletarPrdoduto(_idProdutoVasilhame);
            }
            catch (Exception ex)
            {
                string inner = string.Empty;
                if (ex.InnerException != null) inner = ex.InnerException.Message;

                Log.SalvarLog(Path.Combine(Funcoes.CurrentDirectory, "log"), string.Format("{0:yyyyMMdd}-Vasilhame", DateTime.Now), string.Format("{0:HH:mm:ss.fff} - Erro ao Validar o vasilhame \n Detalhe: {1} \n Inner: {2} ", DateTime.Now, ex.Message, inner), true, true);
                Configuracoes.MostrarMensagem("Produto Vasilhame", $"Ocorreu um problema ao tentar Salvar o produtos.", Mensagem.TpMensagem.Erro);
                return;
            }
            finally
            {
                // Hides the overlay on every path, including the early return for a missing id.
                Configuracoes.OcultarCarregando();
            }
        }

        #endregion Eventos

        /// <summary>
        /// Parameterless callback type used by both OnFechar and OnReload.
        /// </summary>
        public delegate void ExecutarChamada();
    }
}
