/*
 * Lists recepções from two kinds of query and lets the user fix a rejected one, edit its XML,
 * re-run its review or delete it. Registro_LocalizarGrid fills one of two grids, and the grid
 * buttons route each row's values into the action methods. Opening a child editor
 * (CadastroRecepcao or CadastroEditarXML) stores it in Tag, so key presses are forwarded to it.
 * Its events come back to Registro_Ret_Valor, Registro_RetXML or Cadastro_OnFechou. The field
 * xIndXML carries a value from Registro_CorrigirRejeicao to Registro_Ret_Valor, and every search
 * clears it.
 */
using TorleRix;
using TorleRix.Util;
using JalviVan.Dispositivos.Display;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Fit.Cadastros
{
    public partial class GerenciarRecepcao : UserControl, IKeyDown, IBotaoVoltar
    {
        #region Eventos
        /// <summary>
        /// Raised by Registro_BotaoVoltar, either through the interface or through the Escape key
        /// when no child editor is open.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechou;

        #endregion

        #region "Metodos para Interface"
        /// <summary>
        /// Focus is requested from a short-lived background thread after a 100 ms pause, so the
        /// caller returns at once and the UI thread is never blocked by the wait.
        /// </summary>
        public void Show()
        {
            // Executa o foco no campo de pesquisa depois de exibir a tela
            new System.Threading.Thread(() =>
            {
                System.Threading.Thread.Sleep(100);
                // txtFiltro belongs to the UI thread, so the focus call is queued on the
                // Dispatcher instead of running on the background thread.
                Dispatcher.BeginInvoke(new Action(() =>
                {
                    txtFiltro.Focus();
                }), null);
            }).Start();
        }
        #endregion
        #region "Variaveis"
        /// <summary>
        /// Set by Registro_CorrigirRejeicao and read by Registro_Ret_Valor when the child editor
        /// returns a value; while it is empty, Registro_Ret_Valor refuses the correction.
        /// </summary>
        private string xIndXML = string.Empty;
        private string TituloTela = "Gerenciar Recepções";
        #endregion
        public GerenciarRecepcao()
        {
            InitializeComponent();
            // Both child editors report closing to the same handler, which hides both of them and
            // optionally reloads the grid.
            CadastroRecepcao.OnFechou += new Cadastros.Controles.cad_Recepcoes.Fechar(Cadastro_OnFechou);
            CadastroRecepcao.OnValorSelecionado += new Cadastros.Controles.cad_Recepcoes.ValorSelecionado(Registro_Ret_Valor);
            CadastroEditarXML.OnFechou += new Cadastros.Controles.cad_EditarXML.Fechar(Cadastro_OnFechou);
            CadastroEditarXML.OnRetXml += new Cadastros.Controles.cad_EditarXML.RetXml(Registro_RetXML);
        }

        #region "Metodos da tela"
        #region "Interface IKeyDown"
        public void Registro_BotaoVoltar()
        {
            // Envia o Evento para o Parente
            OnFechou?.Invoke();
        }
        #endregion
        /// <summary>
        /// Localiza a Consulta no Grid
        /// </summary>
        private void Registro_LocalizarGrid()
        {
            // Runs one query chosen by cmbFiltro: index 0 lists errors in GrdPesquisaSimples, and
            // any other index lists recepções in GrdPesquisaDetalhada. Any exception only hides
            // the loading panel, leaving grids and visibility as they were.
            try
            {
                Configuracoes.MostrarCarregando("Procurando Recepções", "Estamos Procurando as Recepções que Ocorreram Erros no Recebimento");

                // Cleared on every search, so a correction started before a reload cannot reuse a
                // stale value; Registro_Ret_Valor rejects until Registro_CorrigirRejeicao sets it
                // again.
                xIndXML = string.Empty;

                if (cmbFiltro.SelectedIndex == 0)
                {
                    // Filtro Por Erros
                    string xFiltrando = string.Empty;
                    // Typed text is appended inside a LIKE literal with single quotes doubled, so
                    // d'agua becomes d''agua and stays inside the quoted pattern.
                    if (Converte.CString(txtFiltro.Text).Length > 0) { xFiltrando += " AND mov_motRevisao LIKE '%" + Converte.CString(txtFiltro.Text).Replace("'", "''") + "%' "; }

                    // Localiza os Erros
                    var Propriedades = new clRecepcao.Recepcao_Erros
                    {
                        Id_Master = Configuracoes.Id_Master,
                        StringConexao = Configuracoes.StringConexao
                    };

                    DataTable dtbConsulta = Propriedades.Registro_Consulta_Erros(xFiltrando, "", 0);

                    // The loading panel is hidden before either outcome is shown, so it does not
                    // stay up when the result is empty.
                    Configuracoes.OcultarCarregando();
                    // RetNumero 1 marks a failed query; the grid is shown only when the query
                    // succeeded and returned at least one row, otherwise mode 0 shows BrdGrid and
                    // unbinds the grid.
                    if (Propriedades.RetNumero != 1 && dtbConsulta != null && dtbConsulta.Rows.Count > 0)
                    {
                        Registro_VisibilidadeGrid(1);
                        GrdPesquisaSimples.DataContext = dtbConsulta;
                        return;
                    }

                    Registro_VisibilidadeGrid(0);
                    GrdPesquisaSimples.DataContext = null;
                }
                else
                {
                    // Filtro nas Recepções
                    string xFiltrando = string.Empty;
                    // Restricts this listing to rows whose mov_indStatus is 0 or 1.
                    xFiltrando += " AND mov_indStatus in (0, 1) ";
                    if (Converte.CString(txtFiltro.Text).Length > 0) { xFiltrando += " AND mov_motRevisao LIKE '%" + Converte.CString(txtFiltro.Text).Replace("'", "''") + "%' "; }

                    // Localiza as Recepções
                    var Propriedades = new clRecepcao.Recepcao_Erros
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_Master = Configuracoes.Id_Master
                    };
                    
                    // Rows are ordered by mov_tpLanc ascending, then newest mov_data first.
                    DataTable dtbConsulta = Propriedades.Registro_Consulta_Recepcoes(xFiltrando, "mov_tpLanc ASC, mov_data DESC", 0, "");

                    Configuracoes.OcultarCarregando();
                    if (Propriedades.RetNumero != 1 && dtbConsulta != null && dtbConsulta.Rows.Count > 0)
                    {
                        Registro_VisibilidadeGrid(2);
                        GrdPesquisaDetalhada.DataContext = dtbConsulta;
                        return;
                    }

                    Registro_VisibilidadeGrid(0);
                    GrdPesquisaDetalhada.DataContext = null;
                }
                
            }
            catch
            {
                // Errors are swallowed here, with no message shown.
                Configuracoes.OcultarCarregando();
            }
        }
        /// <summary>
        /// Muda a Visibilidade do Grid
        /// </summary>
        /// <param name="xTpVisualizacao"></param>
        private void Registro_VisibilidadeGrid(int xTpVisualizacao)
        {
            // Controles pra mostrar
            switch (xTpVisualizacao)
            {
                // Mode 0 shows only BrdGrid, 1 only the simple grid and 2 only the detailed grid;
                // any other value leaves every visibility unchanged.
                case 0:
                    this.GrdPesquisaSimples.Visibility = Visibility.Collapsed;
                    this.GrdPesquisaDetalhada.Visibility = Visibility.Collapsed;
                    this.BrdGrid.Visibility = Visibility.Visible;
                    break;
                case 1:
                    this.GrdPesquisaSimples.Visibility = Visibility.Visible;
                    this.GrdPesquisaDetalhada.Visibility = Visibility.Collapsed;
                    this.BrdGrid.Visibility = Visibility.Collapsed;
                    break;
                case 2:
                    this.GrdPesquisaSimples.Visibility = Visibility.Collapsed;
                    this.GrdPesquisaDetalhada.Visibility = Visibility.Visible;
                    this.BrdGrid.Visibility = Visibility.Collapsed;
                    break;
            }
        }
        /// <summary>
        /// Atualiza a Revisão da Recepção
        /// </summary>
        /// <param name="xIdRecepcao"></param>
        private void Registro_Revisar_Recepcao(Guid? xIdRecepcao)
        {
            // Loads the recepção by id through StringConexaoRecepcoes, then reuses the same object
            // on StringConexao to revise its pendencies, and reloads the grid on success; each
            // failing step shows RetTexto and stops.
            try
            {
                //Consulta os registro com falha
                var Propriedades = new clRecepcao.Recepcao_Erros
                {
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexaoRecepcoes,
                    IdRecepcao = xIdRecepcao
                };
                Propriedades.Registro_LocalizarID();
                if (Propriedades.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "Houve um erro ao localizar a recepção: " + Propriedades.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                // The connection is switched on the loaded object so the revision runs against the
                // main database while keeping the data Registro_LocalizarID filled in.
                Propriedades.StringConexao = Configuracoes.StringConexao;
                // Passes the IdRecepcao held by the object after the lookup rather than the method
                // parameter.
                Propriedades.Registro_RevisarPendencias(Propriedades.IdRecepcao);
                if (Propriedades.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "Houve um erro ao revisar a recepção: " + Propriedades.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                Configuracoes.MostrarMensagem("Revisar Recepção", Propriedades.RetTexto, Mensagem.TpMensagem.Sucesso);
                Registro_LocalizarGrid();
            }
            catch(Exception Ex)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Houve um erro ao revisar as recepções: " + Ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }
        /// <summary>
        /// Revisa todas as Recepções da Rejeitadas
        /// </summary>
        private void Registro_AtualizarTodaSessoes()
        {
            // Unlike Registro_Revisar_Recepcao, this needs no lookup: it passes null as the id and
            // does not reload the grid afterwards.
            try
            {
                Configuracoes.MostrarCarregando("Procurando Recepções", "Estamos Procurando as Recepções que Ocorreram Erros no Recebimento");

                // Atualiza as revisões
                var Propriedades = new clRecepcao.Recepcao_Erros
                {
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexao
                };
                Propriedades.Registro_RevisarPendencias(null);
                // Hidden before the result check so the panel closes on both the error and success
                // paths; the catch block hides it too.
                Configuracoes.OcultarCarregando();
                if (Propriedades.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Corrigindo Recepções", "Houve um erro para corrigir as recepções: " + Propriedades.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                Configuracoes.MostrarMensagem(TituloTela, Propriedades.RetTexto, Mensagem.TpMensagem.Sucesso);
            }
            catch (Exception Ex)
            {
                Configuracoes.OcultarCarregando();
                Configuracoes.MostrarMensagem(TituloTela, "Houve um erro ao revisar as recepções: " + Ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }
        /// <summary>
        /// Exclui um Registro recebido com Falha
        /// </summary>
        /// <param name="xIdRecepcao"></param>
        private void Registro_Deletar_Recepcao(Guid? xIdRecepcao)
        {
            // Looks up the recepção first, refuses it unless its status allows deletion, then
            // deletes and reloads; every failure shows a message and stops.
            try
            {
                //Consulta os registro com falha
                var Propriedades = new clRecepcao.Recepcao_Erros
                {
                    Id_Master = Configuracoes.Id_Master,
                    StringConexao = Configuracoes.StringConexaoRecepcoes,
                    IdRecepcao = xIdRecepcao
                };
                Propriedades.Registro_LocalizarID();
                if (Propriedades.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem(TituloTela, "Houve um erro ao localizar a recepção: " + Propriedades.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }
                // A status below 1 (for example 0) is refused, so only recepções with IndStatus of
                // 1 or more reach the delete call.
                if (Propriedades.IndStatus < 1)
                {
                    Configuracoes.MostrarMensagem("Deletar Recepção", "Apenas Para Recepções Rejeitada", Mensagem.TpMensagem.Alerta);
                    return;
                }

                Propriedades.Registro_Deletar_Recepcao(xIdRecepcao);
                if (Propriedades.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Deletar Recepção", "Não foi possível deletar a recepção: " + Propriedades.RetTexto, Mensagem.TpMensagem.Alerta);
                    return;
                }

                Configuracoes.MostrarMensagem("Deletar Recepção", Propriedades.RetTexto, Mensagem.TpMensagem.Sucesso);
                Registro_LocalizarGrid();
            }
            catch (Exception Ex)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Houve um erro ao revisar as recepções: " + Ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }
        /// <summary>
        /// Corrigindo Erro
        /// </summary>
        /// <param name="xIdRecepcao"></param>
        /// <param name="xIndXml"></param>
        /// <param name="xCodErro"></param>
        private void Registro_CorrigirRejeicao(string xIdRecepcao, string xIndXml, int xCodErro, int xTpLancamento)
        {

            // An error code of zero or less means the row had no usable code, so the editor is not
            // opened.
            if (xCodErro <= 0)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Não foi possível localizar o erro", Mensagem.TpMensagem.Alerta);
                return;
            }
            // Kept so Registro_Ret_Valor can pass it to Registro_Corrigir_Recepcoes when the child
            // editor returns its value.
            xIndXML = xIndXml;
            // With Tag set, ManipulaTeclaForm forwards keys to the editor instead of handling
            // Enter and Escape here.
            this.Tag = CadastroRecepcao;
            CadastroRecepcao.Visibility = Visibility.Visible;
            CadastroRecepcao.Show(xIdRecepcao, xCodErro, xTpLancamento);
        }
        /// <summary>
        /// Editar o XML
        /// </summary>
        /// <param name="xIdRecepcao"></param>
        /// <param name="xXML"></param>
            private void Registro_EditarXML(string xIdRecepcao, string xXML)
        {
            // An empty XML stops here with a warning, before Tag is set or the editor is shown.
            if (xXML.Length <= 0)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Não foi possível localizar o XML", Mensagem.TpMensagem.Alerta);
                return;
            }
            // Same Tag routing as for CadastroRecepcao; the id and XML are set before Show so the
            // editor has them when it opens.
            this.Tag = CadastroEditarXML;
            CadastroEditarXML.Visibility = Visibility.Visible;
            CadastroEditarXML.IdRecepcao = xIdRecepcao;
            CadastroEditarXML.XML = xXML;
            CadastroEditarXML.Show();
        }
        /// <summary>
        /// Retorno o Valor para Corrigir o Lançamento
        /// </summary>
        /// <param name="xValor"></param>
        /// <param name="xIndex"></param>
        /// <param name="xCodErro"></param>
        private void Registro_Ret_Valor(string xValor, string xIndex, int xCodErro, int xTpLancamento)
        {
            // An index that converts to Guid.Empty is treated as a missing recepção.
            Guid xlIdRecepcao = Converte.CGuidEmpty(xIndex);
            if (xlIdRecepcao == Guid.Empty)
            {
                Configuracoes.MostrarMensagem("Corrigir Recepção", "Não foi possível localizar a recepção", Mensagem.TpMensagem.Alerta);
                return;
            }

            if (string.IsNullOrEmpty(xIndXML))
            {
                Configuracoes.MostrarMensagem("Corrigir Recepção", "Não foi possível localizar o erro", Mensagem.TpMensagem.Alerta);
                return;
            }

            // Corrigir a Recepção
            var Propriedades = new clRecepcao.Recepcao_Erros
            {
                Id_Master = Configuracoes.Id_Master,
                StringConexao = Configuracoes.StringConexao
            };
            // Combines the value returned by the editor with the xIndXML stored when the editor
            // was opened.
            Propriedades.Registro_Corrigir_Recepcoes(xlIdRecepcao, xIndXML, xValor, xCodErro, xTpLancamento);
            if (Propriedades.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Corrigir Recepção", "Houve um erro ao corrigir a recepção: " + Propriedades.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            //***RETORNAR A TELA PARA PESQUISAR E ATUALIZAR
            Registro_LocalizarGrid();

            // The grid is reloaded before the success message, and that reload also clears
            // xIndXML.
            Configuracoes.MostrarMensagem("Corrigir Recepção", Propriedades.RetTexto, Mensagem.TpMensagem.Sucesso);
        }
        /// <summary>
        /// Retorna a Alteração de Dados
        /// </summary>
        private void Cadastro_OnFechou(bool xLocalizarDados)
        {
            // Both editors are hidden whichever one closed, and Tag is cleared so Enter and Escape
            // act on this screen again.
            txtFiltro.Focus();
            this.Tag = null;
            CadastroRecepcao.Visibility = Visibility.Collapsed;
            CadastroEditarXML.Visibility = Visibility.Collapsed;
            // Reloads only when the child asks for it, for example after it saved data.
            if (xLocalizarDados) Registro_LocalizarGrid();
        }
        /// <summary>
        /// Retona o XML
        /// </summary>
        /// <param name="xXML"></param>
        /// <param name="xIdRecepcao"></param>
        private void Registro_RetXML(string xXML, string xIdRecepcao)
        {
            // An empty id returns silently, while an empty XML shows a warning.
            if (string.IsNullOrEmpty(xIdRecepcao)) return;
            if (string.IsNullOrEmpty(xXML))
            {
                Configuracoes.MostrarMensagem("Salvar XML", "Não foi possível localizar o XML", Mensagem.TpMensagem.Alerta);
                return;
            }

            //Consulta os registro com falha
            var Propriedades = new clRecepcao.Recepcao_Erros
            {
                Id_Master = Configuracoes.Id_Master,
                IdRecepcao = Converte.CGuid(xIdRecepcao),
                StringConexao = Configuracoes.StringConexaoRecepcoes
            };
            // The lookup uses StringConexaoRecepcoes and the update below uses StringConexao, on
            // the same object.
            Propriedades.Registro_LocalizarID();
            if (Propriedades.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar XML", "Houve um erro ao localizar a recepção: " + Propriedades.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            Propriedades.StringConexao = Configuracoes.StringConexao;
            // The id is converted here with CGuidEmpty, while the lookup used CGuid.
            Propriedades.Registro_Atualizar_XML(Converte.CGuidEmpty(xIdRecepcao), xXML);
            if (Propriedades.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Salvar XML", "Houve um erro ao salvar o XML: " + Propriedades.RetTexto, Mensagem.TpMensagem.Alerta);
                return;
            }

            Registro_LocalizarGrid();
            Configuracoes.MostrarMensagem("Salvar XML", "O Registro foi atualizado com Sucesso.", Mensagem.TpMensagem.Sucesso);
        }
        /// <summary>
        /// Executa quando recebe as Teclas
        /// </summary>
        /// <param name="xEvTecla"></param>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            // With no child editor in Tag, Enter runs the search and Escape closes the screen, and
            // both are marked handled. When Tag holds an IKeyDown editor, every key is passed to
            // it unchanged.
            if (this.Tag == null)
            {
                if (xEvTecla.Key == Key.Return)
                {
                    Registro_LocalizarGrid();
                    xEvTecla.Handled = true;
                    return;
                }
                if (xEvTecla.Key == Key.Escape)
                {
                    Registro_BotaoVoltar();
                    xEvTecla.Handled = true;
                }
            }
            else if (this.Tag is IKeyDown)
            {
                ((IKeyDown)this.Tag).ManipulaTeclaForm(xEvTecla);
            }
        }

        public void Registro_Display()
        {
            if (clDispositivos.Display.ModeloDisplay == clDisplay.TpModeloDisplay.P2)
            {
            }
        }
        #endregion
        //<=========================================Eventos================================>
        #region "Botões"
        protected void btnPesquisar_Click(object sender, EventArgs e)
        {
            // Same action as BtnPesquisar_Click; the two handlers differ only in their event
            // argument type.
            Registro_LocalizarGrid();
        }
        protected void BtnCorrigirRejeicoes_Click(object sender, EventArgs e)
        {
            // Revises the pending recepções through Registro_AtualizarTodaSessoes without
            // reloading the grid.
            Registro_AtualizarTodaSessoes();
        }
        #endregion
        #region "Eventos Grid Pesquisas"
        protected void BtnPesquisar_Click(object sender, RoutedEventArgs e)
        {
            Registro_LocalizarGrid();
        }
        protected void btnGridCorrigir_Click(object sender, RoutedEventArgs e)
        {
            #region Varáveis
            // The clicked button's DataContext is the DataRowView of its grid row, so the row's
            // columns are read by position.
            Button btn = (Button)sender;
            DataRow dtbItens = ((DataRowView)btn.DataContext).Row;

            // Only error codes in this list can be corrected here; for any other code the click
            // returns without a message.
            int[] CodsErros = new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120 };
            int xCodErro = Converte.CInt(dtbItens[0]);
            // Procura se o erro esta na relação de possiveis erros a corrigir
            if (Array.FindIndex(CodsErros, x => x == xCodErro) < 0) return;

            // Column 8 is passed as the recepção id, column 7 as the XML index and column 3 as the
            // launch type.
            Registro_CorrigirRejeicao(Converte.CString(dtbItens[8]), Converte.CString(dtbItens[7]), xCodErro, Converte.CInt(dtbItens[3]));
            #endregion
        }
        protected void BtnXml_Click(object sender, RoutedEventArgs e)
        {
            #region Varáveis
            // Column 0 is used as the recepção id and column 7 as the XML.
            Button btn = (Button)sender;
            DataRow dtbItens = ((DataRowView)btn.DataContext).Row;
            #endregion

            Registro_EditarXML(Converte.CString(dtbItens[0]), Converte.CString(dtbItens[7]));
        }
        protected void BtnExcluir_Click(object sender, RoutedEventArgs e)
        {
            // The expected password is built from the current day, year, month, hour and minute,
            // so it changes every minute. The value the user types must match it exactly before
            // the delete runs.
            string xSenhaEmp = "@" + (DateTime.Now.Day + DateTime.Now.Year - DateTime.Now.Month).ToString() + (DateTime.Now.Hour + DateTime.Now.Minute).ToString();
            string xSenha = Configuracoes.MostrarMensagem("Alterar Configurações", "Informe a Senha Sync Dev para alterar as Configurações deste Ponto de Venda", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }, "");
            if (xSenha == xSenhaEmp)
            {
                #region Varáveis
                Button btn = (Button)sender;
                DataRow dtbItens = ((DataRowView)btn.DataContext).Row;
                #endregion

                // On a wrong password nothing happens and no message is shown.
                Registro_Deletar_Recepcao(Converte.CGuid(dtbItens[0]));
            }
        }
        protected void BtnAtualizar_Click(object sender, RoutedEventArgs e)
        {
            #region Varáveis
            Button btn = (Button)sender;
            DataRow dtbItens = ((DataRowView)btn.DataContext).Row;
            #endregion

            // Column 0 of the clicked row is passed as the recepção id to revise.
            Registro_Revisar_Recepcao(Converte.CGuid(dtbItens[0]));
        }
        #endregion

    }
}
