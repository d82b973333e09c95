/*
 * Refreshes every stored NCM record from a fiscal lookup service, optionally replacing its
 * description and its CEST code. The confirm button reads the two checkboxes on the UI thread and
 * starts a separate thread running Registro_ConfirmarAtualizacao. That method loads all local NCM
 * rows, queries the service once per code and saves each matched record. Registro_Carregando is
 * the single path back to the screen: it marshals progress, button and field enabling onto the
 * dispatcher, so the worker can call it. Show resets the options and hides the progress area
 * before each use.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace JalviVan.Fit.Cadastros.Controles
{
    public partial class cad_NcmImportacaoFiscal : UserControl, Code.IKeyDown
    {
        /// <summary>
        /// Raised by the exit button, by Escape and after a run that completes; a run that throws
        /// never raises it, so the control stays open with the error message.
        /// </summary>
        public delegate void Fechar();
        public event Fechar OnFechou;

        public cad_NcmImportacaoFiscal()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Default state before each use: description update off, CEST update on, progress hidden.
        /// </summary>
        public void Show()
        {
            chkAtualizarNomenclatura.IsChecked = false;
            GridProgresso.Visibility = Visibility.Collapsed;
            ProgCarregando.Maximum = 100;
            chkCest.IsChecked = true;
        }

        #region Diversos

        /// <summary>
        /// Dispatcher.Invoke runs synchronously on the UI thread, so a worker call waits until the
        /// screen reflects the state. A value of zero forces the idle state, which is why the
        /// opening calls with 0 keep the fields enabled and only set the maximum. The bar first
        /// appears after the first row: for example (true, 1, 250) shows "Atualizando 1 de 250" and
        /// disables the fields, exit and confirm.
        /// </summary>
        private void Registro_Carregando(bool xCarregando, int xValor, int xMaximo)
        {
            if (xValor == 0) xCarregando = false;
            this.Dispatcher.Invoke(new Action(() =>
            {
                GridProgresso.Visibility = xCarregando ? Visibility.Visible : Visibility.Collapsed;
                ProgCarregando.Value = xValor;
                ProgCarregando.Maximum = xMaximo;
                TxtProgresso.Text = "Atualizando " + xValor.ToString() + " de " + xMaximo.ToString();
                GridCampos.IsEnabled = !xCarregando;
                BtnSair.IsEnabled = !xCarregando;
                BtnConfirmar.IsEnabled = !xCarregando;
            }));
        }

        /// <summary>
        /// Runs on the worker thread. One Produto_NCM instance is reused for every row: connection
        /// and store ids are set once here, and each per-row field is overwritten before each save,
        /// so no value carries over from the previous row.
        /// </summary>
        private void Registro_ConfirmarAtualizacao(bool xAtualizarNomenclatura,
                                                   bool xAtualizarCest)
        {
            Classe.code.clProduto.Produto_NCM eProdutoNCM = new Classe.code.clProduto.Produto_NCM();
            eProdutoNCM.StringConexao = Code.Configuracoes.StringConexao;
            eProdutoNCM.Id_LojaMaster = Code.Configuracoes.Id_Loja;
            eProdutoNCM.Id_Master = Code.Configuracoes.Id_Master;
            try
            {
                Registro_Carregando(true, 0, 0);
                // A null table is taken as a failed query; the finally block still hides the
                // global loading indicator after the early return.
                DataTable xDtConsulta = eProdutoNCM.Registro_Consulta("", "", 0, " * ");

                if (xDtConsulta == null)
                {
                    Registro_Carregando(false, 0, 0);
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        Code.Configuracoes.MostrarMensagem("Integração Fiscal",
                                                           "Houve um erro ao pesquisar os NCMs",
                                                           Mensagem.TpMensagem.Alerta);
                    }));
                    return;
                }
                else
                {
                    Registro_Carregando(false, 0, xDtConsulta.Rows.Count);
                    int i = 0;
                    foreach (DataRow Linha in xDtConsulta.Rows)
                    {
                        CyveLix.Master.Code.WsMaster.Consultas eFiscal = new CyveLix.Master.Code.WsMaster.Consultas();

                        // A null reply or one without an NCM element leaves that row unsaved, but
                        // it is still counted in the progress below.
                        var xRetorno = eFiscal.Registro_Localizar_NCM(Linha["pro_codigo"].ToString(), "", 1, "");
                        if (xRetorno != null)
                        {
                            if (xRetorno.Element("NCM") != null)
                            {
                                string xNomeNcm = TorleRix.Util.Converte.CString(xRetorno.Element("NCM").Element("Descricao")?.Value);
                                string xCest = TorleRix.Util.Converte.CString(xRetorno.Element("NCM").Element("Cest")?.Value);

                                // The stored tax values and reference date are copied back
                                // unchanged, so the save changes only the description and CEST
                                // chosen below.
                                eProdutoNCM.IdNcm = TorleRix.Util.Converte.CInt(Linha["pro_idNcm"]);
                                eProdutoNCM.Codigo = Linha["pro_codigo"].ToString();
                                eProdutoNCM.DescNcm = Linha["pro_descNcm"].ToString();
                                eProdutoNCM.DhReferencia = TorleRix.Util.Converte.ToDateNullable(Linha["pro_dhReferencia"]);
                                eProdutoNCM.PTribEst = TorleRix.Util.Converte.ToDecimalNullable(Linha["pro_pTribEst"], 3);
                                eProdutoNCM.PTribFedImp = TorleRix.Util.Converte.ToDecimalNullable(Linha["pro_pTribFedImp"], 3);
                                eProdutoNCM.PTribFedNac = TorleRix.Util.Converte.ToDecimalNullable(Linha["pro_pTribFedNac"], 3);
                                eProdutoNCM.PTribManual = TorleRix.Util.Converte.ToDecimalNullable(Linha["pro_pTribManual"], 3);
                                eProdutoNCM.PTribMun = TorleRix.Util.Converte.ToDecimalNullable(Linha["pro_pTribMun"], 3);
                                if (xAtualizarNomenclatura)
                                {
                                    eProdutoNCM.DescNcm = xNomeNcm;
                                }

                                // The stored CEST is kept unless the option is on and the service
                                // returns exactly seven characters; an empty or shorter value such
                                // as "12345" leaves the existing code in place.
                                eProdutoNCM.Cest = Linha["pro_cest"].ToString();
                                if (xAtualizarCest)
                                {
                                    if(xCest.Length == 7)
                                    {
                                        eProdutoNCM.Cest = xCest;
                                    }
                                }

                                eProdutoNCM.Registro_Salvar();
                            }
                        }
                        i++;
                        Registro_Carregando(true, i, xDtConsulta.Rows.Count);
                    }

                    // Reached whenever the loop ends, even if every row was skipped; the success
                    // message and OnFechou run on the UI thread.
                    this.Dispatcher.Invoke(new Action(() =>
                    {
                        OnFechou?.Invoke();
                        Code.Configuracoes.MostrarMensagem("Integração Fiscal",
                                                           "Processo de Importação do IBPT realizado com Sucesso",
                                                           Mensagem.TpMensagem.Sucesso);
                    }));
                    Registro_Carregando(false, 0, 0);
                }
            }
            catch (Exception eerro)
            {
                // An exception stops the loop; rows saved before it stay saved, and OnFechou is
                // not raised.
                this.Dispatcher.Invoke(new Action(() =>
                {
                    Code.Configuracoes.MostrarMensagem("Integração Fiscal",
                                                       "Houve um erro ao Atualizar os NCMs" +
                                                       "\nErro: " + eerro.Message,
                                                       Mensagem.TpMensagem.Alerta);
                }));
                Registro_Carregando(false, 0, 0);
            }
            finally
            {
                Code.Configuracoes.OcultarCarregando();
                Registro_Carregando(false, 0, 0);
            }
        }
        #endregion

        #region Metodos Override
        /// <summary>
        /// Escape always runs the exit handler; Enter confirms only while the confirm button is
        /// enabled, which Registro_Carregando turns off during a run, so Enter cannot start a
        /// second one.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                BtnSair_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.Return && BtnConfirmar.IsEnabled)
            {
                BtnConfirmar_Click(null, null);
                e.Handled = true;
            }
        }
        #endregion

        #region Controle de Display
            public void Registro_Display()
            {
                if (Code.clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.Display_Visor_TouchOneColorTerminais)
                {
                }
            }

            #endregion

        #region Eventos
            private void BtnSair_Click(object sender, RoutedEventArgs e)
            {
                OnFechou?.Invoke();
            }

            private void BtnConfirmar_Click(object sender, RoutedEventArgs e)
            {
                // IsChecked is a nullable bool, so only an explicit false on both boxes blocks the
                // run.
                if (chkAtualizarNomenclatura.IsChecked == false &&
                    chkCest.IsChecked == false)
                {
                    Code.Configuracoes.MostrarMensagem("Integração Fiscal",
                                                       "Selecione pelo menos uma opção para atualizar os NCMs",
                                                       Mensagem.TpMensagem.Alerta);
                    return;
                }

                // The checkbox values are read here because WPF controls can only be accessed from
                // the thread that owns them, not from the worker started below.
                bool xNome = TorleRix.Util.Converte.ToBoolean(chkAtualizarNomenclatura.IsChecked);
                bool xCest = TorleRix.Util.Converte.ToBoolean(chkCest.IsChecked);

                new System.Threading.Thread(() =>
                {
                    Registro_ConfirmarAtualizacao(xNome, xCest);
                }).Start();
            }
        #endregion
    }
}
