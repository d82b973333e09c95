/*
 * A WPF window that runs database maintenance steps on background threads: data cleanup, database
 * shrink, index reorganization, resending records from a date, and deleting old sales with an XML
 * backup. It also shows how full the database is. Each step reports its outcome through
 * AlterarBotao into a nullable status field, where null means not run, true means done and false
 * means failed. Registro_Finalizar and Registro_ExecutarTodos chain steps by starting one, polling
 * its field every 100 ms until it leaves null, and stopping at the first false. BloquearTela and
 * DesbloquearTela lock and unlock the controls through the Dispatcher, and every unlock re-reads
 * the database size and re-chooses the footer buttons from the Tipo mode.
 */
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
namespace JalviVan.Fit
{
    public partial class ConfigManutencaoBD : Window
    {
        /// <summary>
        /// Percentage above which PreencherTamanhoBD hides Cancel in Fechamento mode.
        /// Registro_Finalizar and BtnCancelar_Click compare the bar against a literal 90 instead.
        /// </summary>
        private const int BaseMaxBD = 90;
        /// <summary>
        /// The mode chooses which optional grids, footer buttons and chained steps apply, and
        /// whether closing also ends the program through FecharProjeto.
        /// </summary>
        public enum TpManutencao
        {
            // Tela aberta no início do programa
            Inicial = 0,
            
            // Tela aberta no fechamento do programa
            Fechamento = 1,
            
            // Tela aberta manualmente pelo usuário
            Manual = 2
        }
        
        /// <summary>
        /// Set once in the constructor and read by PreencherTamanhoBD, Registro_ExecutarTodos and
        /// BtnCancelar_Click.
        /// </summary>
        private TpManutencao Tipo { get; set; }
        /// <summary>
        /// SQL Server connection string. ShrinkBD and PreencherTamanhoBD parse it with
        /// SqlConnectionStringBuilder to get the database name from InitialCatalog.
        /// </summary>
        private string StringConexao { get; set; }
        /// <summary>
        /// Passed to FecharProjeto only by BtnCancelar_Click. The two finish buttons pass their own
        /// true or false instead.
        /// </summary>
        private bool Desligar { get; set; } = false;
        
        /// <summary>
        /// Step status fields: null means not run yet, true means succeeded and false means failed.
        /// They are written only by AlterarBotao on the UI thread and read by the polling loops on
        /// worker threads.
        /// </summary>
        private bool? ManutencaoDadosStatus = null;
        private bool? ShrinkStatus = null;
        private bool? IndexStatus = null;
        private bool? DeletarVendasStatus = null;
        private bool? ReenviarInformacoesStatus = null;

        public ConfigManutencaoBD(TpManutencao xTipo, bool xDesligar, string xStringConexao)
        {
            // Any exception after InitializeComponent is swallowed, so the window opens with
            // whatever setup was reached.
            InitializeComponent();
            try
            {
                Configuracoes.Cor_PDV.InicializarCores(this);
                Configuracoes.WhiteLabel(this);
                
                Tipo = xTipo;
                StringConexao = xStringConexao;
                Desligar = xDesligar;
                
                ImgMensagem.Loaded += Configuracoes.Cor_PDV.ImagePrimaria_Loaded;
                loadingTela.Fill = (SolidColorBrush)FindResource("Primaria_ImageColor");
                // Besides unlocking, this call runs PreencherTamanhoBD, which is what first fills
                // the size bar and chooses the footer buttons for the mode.
                DesbloquearTela();
                GridReenviar.Visibility = Visibility.Collapsed;
                GridIndices.Visibility = Visibility.Collapsed;
                GridVendasAntigas.Visibility = Visibility.Collapsed;
                // 420 is the height with the three optional grids collapsed. Manual mode raises it
                // to 640 to show them.
                Height = 420;
                if (xTipo == TpManutencao.Manual)
                {
                    Height = 640;
                    GridIndices.Visibility = Visibility.Visible;
                    GridReenviar.Visibility = Visibility.Visible;
                    GridVendasAntigas.Visibility = Visibility.Visible;
                }
                // This check runs after the Manual branch, so when it passes it sets the height to
                // 560 in every mode. Hidden, unlike Collapsed, keeps the old-sales grid's layout
                // space.
                if (Funcoes.ValidaDocumento(Configuracoes.Dominio))
                {
                    Height = 560;
                    GridVendasAntigas.Visibility = Visibility.Hidden;
                }
                
            }
            catch { }
        }

        /// <summary>
        /// Runs synchronously on the UI thread, so a worker thread calling it waits until the label
        /// and field are updated. xRealizada must not be null, since .Value is read, and the
        /// button's Content must be a TextBlock. Success disables the button so a finished step
        /// cannot be clicked again, while failure re-enables it.
        /// </summary>
        public void AlterarBotao(Button xBotao, bool? xRealizada)
        {
            Dispatcher.Invoke(() =>
            {
                if (Converte.ToBoolean(xRealizada.Value))
                {
                    xBotao.IsEnabled = false;
                    ((TextBlock)xBotao.Content).Text = "Executada";
                }
                else
                {
                    xBotao.IsEnabled = true;
                    ((TextBlock)xBotao.Content).Text = "Executar";
                }

                // Buttons are matched by reference to pick the status field. Setting that field is
                // what releases any loop waiting on it, and a button not listed here only gets its
                // label changed.
                if (xBotao == BtnShrink)
                {
                    ShrinkStatus = xRealizada;
                }
                else if (xBotao == BtnIndex)
                {
                    IndexStatus = xRealizada;
                }
                else if (xBotao == BtnManutencaoDados)
                {
                    ManutencaoDadosStatus = xRealizada;
                }
                else if (xBotao == BtnDeletarVendas)
                {
                    DeletarVendasStatus = xRealizada;
                }
                else if (xBotao == BtnReenviarInformacoes)
                {
                    ReenviarInformacoesStatus = xRealizada;
                }
            });
        }

        /// <summary>
        /// Marshals the message to the UI thread so worker threads can show alerts. The calling
        /// thread waits until the message call returns.
        /// </summary>
        private void MostrarMensagem(String Titulo, String Mensagem, Mensagem.TpMensagem Tipo)
        {
            Dispatcher.Invoke(() =>
            {
                Configuracoes.MostrarMensagem(Titulo, Mensagem, Tipo);
            });
        }

        private void ExcluirVendas()
        {
            // The screen is locked before prompting. Every rejection path in ObterDiasBackupVendas
            // unlocks it, and on success the deletion thread unlocks it itself.
            BloquearTela("Preparando Exclusão");
            // Matches only when the dialog was not closed and a valid, confirmed day count came
            // back.
            if (ObterDiasBackupVendas() is { erro: false, dias: int xDInt })
            {
                ThreadExcluirVendas(xDInt);
            }
        }

        /// <summary>
        /// erro is true only when the dialog is closed with COMMAND_EXIT. Invalid input, a count
        /// below 7 or a declined confirmation return (null, false), which makes
        /// Registro_ExecutarTodos ask again.
        /// </summary>
        private (int? dias, bool erro) ObterDiasBackupVendas()
        {
            var dias = Configuracoes.MostrarMensagem(
                "Deletar Vendas Antigas",
                "Informe quantos dias de backup você deseja manter neste Ponto de Venda.",
                Mensagem.TpMensagem.Vazio, new[] { "Confirmar", "TextBox" },
                "");
            if (dias == "COMMAND_EXIT")
            {
                DesbloquearTela();
                return (null, true);
            }

            // A null result, for text Converte cannot turn into an int, is reported as an invalid
            // quantity.
            var xDInt = Converte.ToIntNullable(dias);
            if (xDInt is null)
            {
                MostrarMensagem("Deletar Vendas Antigas", "Quantidade de dias inválidos.", Mensagem.TpMensagem.Alerta);
                DesbloquearTela();
                return (null, false);
            }

            // Seven is the smallest accepted value: 6 is rejected and 7 passes.
            if (xDInt < 7)
            {
                MostrarMensagem("Deletar Vendas Antigas", "O período mínimo para manter o backup de vendas é de 7 dias", Mensagem.TpMensagem.Alerta);
                DesbloquearTela();
                return (null, false);
            }
            
            // The cutoff shown is today minus the count, so 30 shows the date 30 days ago. Any
            // answer other than "Sim" cancels.
            if (Configuracoes.MostrarMensagem("Deletar Vendas Antigas",
                $"Atenção. TODAS as vendas anteriores ao dia: {DateTime.Now.AddDays(-1 * xDInt.Value).ToString("dd/MM/yyyy")} serão excluídas. Confirma esta Operação?", Mensagem.TpMensagem.Pergunta) != "Sim")
            {
                DesbloquearTela();
                return (null, false);
            }
            
            return (xDInt, false);
        }

        private void ThreadExcluirVendas(int? xDInt)
        {
            // With no server the deletion is skipped, and the screen locked by ExcluirVendas is
            // unlocked here.
            if (Configuracoes.TpServidorPDV == Configuracoes.TpServidor.SemServidor) { DesbloquearTela(); return; }
            // The deletion runs on its own thread, and any exception from it ends in the outer
            // catch with a failed status.
            new Thread(() =>
            {
                try
                {
                    BloquearTela("Deletando Registros");
                    clPDV xPDV = new clPDV()
                    {
                        StringConexao = StringConexao,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        Id_Master = Configuracoes.Id_Master,
                    };
                    System.Xml.Linq.XElement xXML = null;
                    // The out XML holds the records returned by the forced cleanup, and it is
                    // written below as the backup file.
                    xPDV.Registro_ForcarLimpezaBancoDados(xDInt.Value, out xXML);
                    
                    BloquearTela("Salvando Backup");
                    // A failed backup save is logged and shown to the user. The deletion is still marked as done.
                    try
                    {
                        // A null or element-free result writes no file, and the step still counts
                        // as done.
                        if (xXML != null)
                        {
                            if (xXML.HasElements)
                            {
                                var localBackup = Configuracoes.LocalBackupBD;
                                if (string.IsNullOrWhiteSpace(localBackup))
                                {
                                    // With no configured backup folder, the file goes to a
                                    // Databases folder one level above the program's current
                                    // directory.
                                    localBackup = Path.GetFullPath(Path.Combine(Funcoes.CurrentDirectory, "..", "Databases"));
                                }
                                // The timestamp uses HH-mm because a colon is not allowed in
                                // Windows file names.
                                localBackup = Path.Combine(localBackup, $"LimparVendas - {DateTime.Now:yyyy-MM-dd HH-mm}.xml");
                                xXML.Save(localBackup);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Log.SalvarLog($"LimparVendas - {DateTime.Now:yyyy-MM-dd HH:mm}", $"Não foi possível criar o arquivo de Carga Inicial. {e.Message}");
                        MostrarMensagem("Vendas Antigas", $"As vendas antigas foram excluídas, mas não foi possível salvar o arquivo de backup. Detalhe: {e.Message}", JalviVan.Fit.Mensagem.TpMensagem.Alerta);
                    }

                    // Reached even after a failed backup save, because only an exception from the
                    // deletion itself reaches the outer catch.
                    AlterarBotao(BtnDeletarVendas, true);
                    DesbloquearTela();
                }
                catch (Exception ex)
                {
                    AlterarBotao(BtnDeletarVendas, false);
                    DesbloquearTela();
                    MostrarMensagem("Vendas Antigas", $"Não foi possível fazer a deleção dos registros antigos. Detalhe: {ex.Message}", JalviVan.Fit.Mensagem.TpMensagem.Alerta);
                }
            }).Start();
        }

        private void ManutencaoDados()
        {
            BloquearTela("Iniciando Limpeza");
            // The method returns at once, and callers that need the result poll
            // ManutencaoDadosStatus.
            new Thread(() =>
            {
                try
                {
                    BloquearTela("Realizando Limpeza");
                    String xErr = "";
                    Boolean xRet = Configuracoes.Registro_LimpaBancoDeDados(StringConexao, out xErr);
                    // A false return is turned into an exception carrying xErr, so both kinds of
                    // failure take the single catch path.
                    if (!xRet) throw new Exception(xErr);
                    DesbloquearTela();
                    // The screen is unlocked before the status is set, so a chain waiting on this
                    // step goes on only after the unlock. The next step then locks the screen
                    // again.
                    AlterarBotao(BtnManutencaoDados, true);
                }
                catch(Exception ex)
                {
                    AlterarBotao(BtnManutencaoDados, false);
                    DesbloquearTela();
                    MostrarMensagem("Manutenção de Dados", $"Não foi possível fazer a manutenção dos dados. Detalhe: {ex.Message}", JalviVan.Fit.Mensagem.TpMensagem.Alerta);
                }
            }).Start();
        }

        private void ShrinkBD()
        {
            BloquearTela("Iniciando Compactação");
            new Thread(() =>
            {
                BloquearTela("Compactando Base");
                // InitialCatalog names the database to shrink.
                System.Data.SqlClient.SqlConnectionStringBuilder xConexao = new System.Data.SqlClient.SqlConnectionStringBuilder(StringConexao);
                Conexao xConn = new Conexao();
                xConn.StringConexao = StringConexao;

                try
                {
                    xConn.Shrink(xConexao.InitialCatalog);
                    // Conexao reports failure through RetNumero 1 and RetTexto instead of
                    // throwing, so the failure is raised here to reach the catch.
                    if (xConn.RetNumero == 1) throw new Exception(xConn.RetTexto);
                    DesbloquearTela();
                    AlterarBotao(BtnShrink, true);
                }
                catch(Exception ex)
                {
                    DesbloquearTela();
                    AlterarBotao(BtnShrink, false);
                    MostrarMensagem("Compactar Base", $"Não foi possível fazer a compactação da Base. Detalhe: {ex.Message}", JalviVan.Fit.Mensagem.TpMensagem.Alerta);
                }
            }).Start();
        }

        private void DesfragmentarIndices()
        {
            BloquearTela("Iniciando Reorganização");
            new Thread(() =>
            {
                try
                {
                    BloquearTela("Reorganizando Índices");
                    Conexao xConn = new Conexao();
                    xConn.StringConexao = StringConexao;
                    xConn.AbreConexao();
                    // Runs the IndexOptimize procedure from the master database over all user
                    // databases, not only the catalog in the connection string. Any fragmentation
                    // level may be reorganized or rebuilt online or offline, statistics are
                    // updated only where modified, and the run is logged to a table.
                    xConn.ExecutaSql(@"USE [master]
EXECUTE [dbo].[IndexOptimize]
   @Databases = 'USER_DATABASES'
  , @FragmentationLow = 'INDEX_REORGANIZE,INDEX_REBUILD_ONLINE,INDEX_REBUILD_OFFLINE'
  , @FragmentationMedium = 'INDEX_REORGANIZE,INDEX_REBUILD_ONLINE,INDEX_REBUILD_OFFLINE'
  , @FragmentationHigh = 'INDEX_REORGANIZE,INDEX_REBUILD_ONLINE,INDEX_REBUILD_OFFLINE'
  , @SortInTempdb = 'N'
  , @UpdateStatistics = 'ALL'
  , @OnlyModifiedStatistics = 'Y'
  , @Indexes = 'ALL_INDEXES'
  , @LogToTable = 'Y'");
                    xConn.FecharConexao();
                    DesbloquearTela();
                    AlterarBotao(BtnIndex, true);
                }
                catch (Exception ex)
                {
                    DesbloquearTela();
                    AlterarBotao(BtnIndex, false);
                    MostrarMensagem("Reorganizar Índices", $"Não foi possível fazer a reorganização dos índices. Detalhe: {ex.Message}", JalviVan.Fit.Mensagem.TpMensagem.Alerta);
                }
            }).Start();
        }

        private void ReenviarInformacoes()
        {
            // Same lock-then-prompt pattern as ExcluirVendas: rejection paths in ObterDataReenvio
            // unlock, and the resend thread unlocks on success or failure.
            BloquearTela("Iniciando Reenvio");
            if (ObterDataReenvio() is { erro: false, data: DateTime xDtIni })
            {
                ThreadReenviarRegistros(xDtIni);
            }
        }

        /// <summary>
        /// The text box starts with today's date as dd/MM/yyyy. erro is true only when the dialog
        /// is closed, and unparseable text returns (null, false) so Registro_ExecutarTodos asks
        /// again.
        /// </summary>
        private (DateTime? data, bool erro) ObterDataReenvio()
        {
            var retorno = Configuracoes.MostrarMensagem(
                "Reenvio de Registros", "Informe a partir de qual data deseja reenviar os registros",
                Mensagem.TpMensagem.Vazio, new[] { "Confirmar", "TextBox" },
                DateTime.Now.ToString("dd/MM/yyyy"));
            if (retorno == "COMMAND_EXIT")
            {
                DesbloquearTela();
                return (null, true);
            }

            var xData = Converte.ToDateNullable(retorno);
            if (xData is null)
            {
                MostrarMensagem("Reenvio de Registros", "Data inválida. Verifique.", Mensagem.TpMensagem.Alerta);
                DesbloquearTela();
                return (null, false);
            }

            return (xData, false);
        }

        private void ThreadReenviarRegistros(DateTime? xDtIni)
        {
            new Thread(() =>
            {
                try
                {
                    // The lock is taken inside the thread, because Registro_ExecutarTodos calls
                    // this method directly without ReenviarInformacoes locking first.
                    BloquearTela("Reenviando Registros");

                    clPDV xPDV = new clPDV
                    {
                        StringConexao = StringConexao,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        Id_Master = Configuracoes.Id_Master,
                    };
                    xPDV.Registro_ReenviarServidor(xDtIni);
                    DesbloquearTela();
                    AlterarBotao(BtnReenviarInformacoes, true);
                }
                catch (Exception ex)
                {
                    DesbloquearTela();
                    AlterarBotao(BtnReenviarInformacoes, false);
                    MostrarMensagem("Reenvio de Registros", $"Não foi possível fazer a liberação dos registros para reenvio. Detalhe: {ex.Message}", JalviVan.Fit.Mensagem.TpMensagem.Alerta);
                }
            }).Start();
        }

        private void BloquearTela(String xMensagem)
        {
            // Callable from worker threads through Dispatcher.Invoke. Disabling the step grid and
            // all footer buttons keeps a second operation from starting while one runs.
            Dispatcher.Invoke(() =>
            {
                BrdProcessando.Visibility = Visibility.Visible;
                TxtMensagem.Text = xMensagem;
                GridEventos.IsEnabled = false;
                BtnCancelar.IsEnabled = false;
                BtnFinalizarDesligar.IsEnabled = false;
                BtnFinalizarFechar.IsEnabled = false;
                BtnExecutarTodos.IsEnabled = false;
            });
        }

        private void DesbloquearTela()
        {
            Dispatcher.Invoke(() =>
            {
                BrdProcessando.Visibility = Visibility.Collapsed;
                TxtMensagem.Text = "";
                GridEventos.IsEnabled = true;
                BtnCancelar.IsEnabled = true;
                BtnFinalizarDesligar.IsEnabled = true;
                BtnFinalizarFechar.IsEnabled = true;
                BtnExecutarTodos.IsEnabled = true;
                // Each unlock queries the database size again, so the bar reflects the result of
                // the step that just finished.
                PreencherTamanhoBD();
            });
        }

        /// <summary>
        /// Called on the UI thread from DesbloquearTela. A maximum of -1 falls back to 10485760 KB,
        /// 10240 MB, labelled as recommended. Example: 9500000 KB used against that maximum gives
        /// 950000000 / 10485760, or 90%. That is above 90% of the maximum (9437184 KB), so the
        /// warning image shows, but it is not above BaseMaxBD, so Cancel stays visible.
        /// </summary>
        private void PreencherTamanhoBD()
        {
            try
            {
                Conexao xConn = new Conexao();
                xConn.StringConexao = StringConexao;
                System.Data.SqlClient.SqlConnectionStringBuilder xConexao = new System.Data.SqlClient.SqlConnectionStringBuilder(StringConexao);

                int tamMaxBD = xConn.TamanhoMaximoPermitidoPorBD();
                int tamanhoMaximoBD = tamMaxBD == -1 ? 10485760 : tamMaxBD;
                int tamBaseKB = 0;
                int tamBDDataKB = 0;
                xConn.TamanhoBD(xConexao.InitialCatalog, ref tamBaseKB, ref tamBDDataKB);
                // RetNumero 1 means the size query failed, and the panel is hidden while the
                // buttons keep their previous visibility.
                if (xConn.RetNumero == 1)
                {
                    BrdPercBD.Visibility = Visibility.Collapsed;
                }
                else
                {
                    BrdPercBD.Visibility = Visibility.Visible;
                    ImgMensagem.Visibility = Visibility.Collapsed;
                    if (tamBaseKB > tamanhoMaximoBD * 0.90)
                    {
                        ImgMensagem.Visibility = Visibility.Visible;
                    }
                    
                    int xPerc = Converte.ToInt((tamBaseKB * 100) / tamanhoMaximoBD);
                    TxtPercTamanhoBase.Text = $"{xPerc:F0}%";
                    // Sizes are shown in whole megabytes by integer division of the KB values.
                    TxtTamanhoBase.Text = $"Espaço ocupado: {(tamBaseKB / 1024):F0}MB de {(tamanhoMaximoBD / 1024)}MB {(tamMaxBD == -1 ? "Recomendável" : "")}";
                    prgPerc.Value = xPerc;
                    // Fechamento offers the two finish buttons. Inicial and Manual offer run-all
                    // instead, and only Manual labels Cancel as Voltar.
                    if (Tipo == TpManutencao.Fechamento)
                    {
                        BtnFinalizarDesligar.Visibility = Visibility.Visible;
                        BtnFinalizarFechar.Visibility = Visibility.Visible;
                        BtnExecutarTodos.Visibility = Visibility.Collapsed;
                        TxtCancelar.Text = "Cancelar";
                    }
                    else if (Tipo == TpManutencao.Inicial)
                    {
                        BtnFinalizarDesligar.Visibility = Visibility.Collapsed;
                        BtnFinalizarFechar.Visibility = Visibility.Collapsed;
                        BtnExecutarTodos.Visibility = Visibility.Visible;
                        TxtCancelar.Text = "Cancelar";
                    }
                    else
                    {
                        BtnFinalizarDesligar.Visibility = Visibility.Collapsed;
                        BtnFinalizarFechar.Visibility = Visibility.Collapsed;
                        BtnExecutarTodos.Visibility = Visibility.Visible;
                        TxtCancelar.Text = "Voltar";
                    }

                    BtnCancelar.Visibility = Visibility.Visible;
                    // In Fechamento mode a base above 90% hides Cancel, and Escape checks the same
                    // visibility, so the user must finish through maintenance.
                    if (xPerc > BaseMaxBD && Tipo == TpManutencao.Fechamento)
                    {
                        BtnCancelar.Visibility = Visibility.Collapsed;
                    }
                }
            }
            catch
            {
                // Any exception in the size query hides only the size panel.
                BrdPercBD.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Saves today's date at midnight, as "dd/MM/yyyy 00:00:00", as the last cleanup master
        /// record. Returns true only when RetNumero is 0 and shows an alert when it is 1.
        /// </summary>
        private Boolean Registro_SalvarData()
        {
            clPDV xPDV = new clPDV();
            xPDV.StringConexao = StringConexao;
            xPDV.Registro_SalvarMaster(clPDV.TpRegMaster.UltimaLimpeza, DateTime.Now.ToString("dd/MM/yyyy") + " 00:00:00");
            if (xPDV.RetNumero == 1)
            {
                MostrarMensagem("Manutenção Técnica", $"Erro ao agendar a próxima manutenção. Detalhe: {xPDV.RetTexto}", JalviVan.Fit.Mensagem.TpMensagem.Alerta);
            }
            return (xPDV.RetNumero == 0);
        }

        private void Registro_Finalizar(Boolean xDesligar)
        {
            // Below 90% the user must confirm, while at 90% or more the steps start without
            // asking.
            if (prgPerc.Value < 90)
            {
                if (Configuracoes.MostrarMensagem("Manutenção Técnica", "Este procedimento pode demorar dependendo do tamanho de sua base de dados. Deseja iniciar agora?", Mensagem.TpMensagem.Pergunta) != "Sim")
                {
                    return;
                }
            }

            // A step with any status, even false from an earlier failure, is not rerun here. After
            // a failure the thread simply returns, leaving the window open and unlocked with the
            // step's alert shown.
            new Thread(() =>
            {
                if (!ManutencaoDadosStatus.HasValue)
                {
                    ManutencaoDados();
                    // ManutencaoDados starts its own thread and returns at once, so this loop
                    // waits in 100 ms sleeps until AlterarBotao sets the field.
                    while (ManutencaoDadosStatus == null)
                    {
                        Thread.Sleep(100);
                    }
                    if (!ManutencaoDadosStatus.Value)
                    {
                        return;
                    }
                }

                if (!ShrinkStatus.HasValue)
                {
                    ShrinkBD();
                    while (ShrinkStatus == null)
                    {
                        Thread.Sleep(100);
                    }
                    if (!ShrinkStatus.Value)
                    {
                        return;
                    }
                }

                // Closing must run on the UI thread. The save's return value is ignored, so a
                // failed save shows its alert and the program still closes.
                Dispatcher.Invoke(() =>
                {
                    if (ManutencaoDadosStatus.HasValue && ShrinkStatus.HasValue)
                    {
                        Registro_SalvarData();
                    }
                    Hide();
                    Close();
                    // xDesligar comes from the button pressed: true for finish-and-shut-down,
                    // false for finish-and-close.
                    Configuracoes.FecharProjeto(xDesligar, false, false);
                });
            }).Start();
        }

        private void Registro_ExecutarTodos()
        {
            DateTime? dataInicial = null;
            Int32? diasBackup = null;
            Boolean xFechar = false;

            // The check is skipped when no size comes back or the drive is not ready. The required
            // space is the size times 4.5 divided by 1024, so a size of 2048 needs 9 GB, and a
            // drive with 8 GB free stops here.
            var (caminhoBd, tamanhoBd) = Configuracoes.Registro_RetornaInformacoesBD(StringConexao);
            if (tamanhoBd != null)
            {
                var driverBd = new DriveInfo(caminhoBd);
                if (driverBd.IsReady)
                {
                    // 1,073,741,824 bytes is one gibibyte.
                    var hdEmGb = (driverBd.AvailableFreeSpace / 1_073_741_824.0);
                    var tamanhoBackupEBdEmGb = Convert.ToDouble(tamanhoBd) * 4.5 / 1024;
                    if ( tamanhoBackupEBdEmGb > hdEmGb)
                    {
                        MostrarMensagem("Espaço insuficiente no HD", $"Espaço insuficiente no HD para realizar a operação. São necessários {tamanhoBackupEBdEmGb:F0}GB, mas apenas {hdEmGb:F0}GB estão disponíveis na unidade {caminhoBd.ToUpper()}.", JalviVan.Fit.Mensagem.TpMensagem.Alerta);
                        return;
                    }
                }
            }
            
            if (Configuracoes.MostrarMensagem("Atenção", "Os processos na tela de manutenção podem levar várias horas para serem concluídos, dependendo da quantidade de registros no banco de dados e da configuração do seu computador. Por favor, não saia do sistema e não desligue o computador até que a manutenção seja finalizada. Deseja iniciar agora?", Mensagem.TpMensagem.Pergunta) != "Sim")
            {
                return;
            }

            // In Manual mode both inputs are gathered on the UI thread before any work starts.
            // Invalid entries repeat the prompt, and closing a dialog abandons the run. The days
            // prompt is skipped with no server.
            if (Tipo == TpManutencao.Manual)
            {
                while (dataInicial is null && !xFechar)
                {
                    (dataInicial, xFechar) = ObterDataReenvio();
                    if (xFechar) return;
                }

                while (diasBackup is null && !xFechar && Configuracoes.TpServidorPDV != Configuracoes.TpServidor.SemServidor)
                {
                    (diasBackup, xFechar) = ObterDiasBackupVendas();
                    if (xFechar) return;
                }
            }

            // Order: data cleanup, then resend and old-sales deletion (Manual only), then shrink,
            // then indexes (Manual only). Inicial and Fechamento modes therefore run only cleanup
            // and shrink. Steps that already have a status are skipped, and the first false stops
            // the chain.
            new Thread(() =>
            {
                if (!ManutencaoDadosStatus.HasValue)
                {
                    ManutencaoDados();
                    while (ManutencaoDadosStatus == null)
                    {
                        Thread.Sleep(100);
                    }
                    if (!ManutencaoDadosStatus.Value)
                    {
                        return;
                    }
                }

                if (!ReenviarInformacoesStatus.HasValue && Tipo == TpManutencao.Manual)
                {
                    // Called directly with the date gathered earlier, so no prompt runs on this
                    // worker thread.
                    ThreadReenviarRegistros(dataInicial);
                    while (ReenviarInformacoesStatus == null)
                    {
                        Thread.Sleep(100);
                    }
                    if (!ReenviarInformacoesStatus.Value)
                    {
                        return;
                    }
                }

                // The server check matters: with no server ThreadExcluirVendas returns without
                // setting DeletarVendasStatus, so the loop below would never end.
                if (!DeletarVendasStatus.HasValue && Tipo == TpManutencao.Manual && Configuracoes.TpServidorPDV != Configuracoes.TpServidor.SemServidor)
                {
                    ThreadExcluirVendas(diasBackup);
                    while (DeletarVendasStatus is null)
                    {
                        Thread.Sleep(100);
                    }
                    if (!DeletarVendasStatus.Value)
                    {
                        return;
                    }
                }

                if (!ShrinkStatus.HasValue)
                {
                    ShrinkBD();
                    while (ShrinkStatus == null)
                    {
                        Thread.Sleep(100);
                    }
                    if (!ShrinkStatus.Value)
                    {
                        return;
                    }
                }

                if (!IndexStatus.HasValue && Tipo == TpManutencao.Manual)
                {
                    DesfragmentarIndices();
                    while (IndexStatus == null)
                    {
                        Thread.Sleep(100);
                    }
                    if (!IndexStatus.Value)
                    {
                        return;
                    }
                }

                Dispatcher.Invoke(() =>
                {
                    if (ManutencaoDadosStatus.HasValue && ShrinkStatus.HasValue)
                    {
                        Registro_SalvarData();
                    }

                    // Only Manual closes here. In Inicial mode the window stays open, and Cancel
                    // later saves the date and ends the program through FecharProjeto.
                    if (Tipo == TpManutencao.Manual)
                    {
                        Hide();
                        Close();
                    }
                });
            }).Start();
        }

        #region Events
        /// <summary>
        /// Logs each key with the element held in the window's Tag. Alt+F4 is swallowed so the
        /// window cannot be closed that way. Escape, F1, F2 and F3 act only when their button is
        /// visible and enabled, so shortcuts follow the lock and mode rules.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                FrameworkElement fe = Tag as FrameworkElement;
                String foco = fe == null ? null : String.IsNullOrEmpty(fe.Name) ? fe.GetType().Name : fe.Name;
                Log.SalvarLogDia("_keyDown", GetType().Name + " FOCO: " + (fe == null ? "NULL" : foco) + " TECLA: " + e.Key.ToString());
            }
            catch { }

            if (e.Key == Key.System && e.SystemKey == Key.F4)
            {
                e.Handled = true;
            }
            else if (e.Key == Key.Escape && BtnCancelar.IsVisible && BtnCancelar.IsEnabled)
            {
                BtnCancelar_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.F1 && BtnFinalizarFechar.IsVisible && BtnFinalizarFechar.IsEnabled)
            {
                BtnFinalizarFechar_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.F2 && BtnFinalizarDesligar.IsVisible && BtnFinalizarDesligar.IsEnabled)
            {
                BtnFinalizarDesligar_Click(null, null);
                e.Handled = true;
            }
            else if (e.Key == Key.F3 && BtnExecutarTodos.IsVisible && BtnExecutarTodos.IsEnabled)
            {
                BtnExecutarTodos_Click(null, null);
                e.Handled = true;
            }
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is pressed, so the exception is
                // swallowed.
                if (e.ChangedButton == MouseButton.Left) DragMove();
            }
            catch
            {
            }
        }

        private void BtnManutencaoDados_Click(object sender, RoutedEventArgs e)
        {
            // A step that already succeeded is refused with an alert, while a failed or unrun step
            // may start again.
            if (ManutencaoDadosStatus.HasValue)
            {
                if (ManutencaoDadosStatus.Value)
                {
                    MostrarMensagem("Manutenção de Dados", $"A Manutenção já foi Realizada", JalviVan.Fit.Mensagem.TpMensagem.Alerta);
                    return;
                }
            }
            ManutencaoDados();
        }

        private void BtnShrink_Click(object sender, RoutedEventArgs e)
        {
            ShrinkBD();
        }

        private void BtnIndex_Click(object sender, RoutedEventArgs e)
        {
            DesfragmentarIndices();
        }

        private void BtnReenviarInformacoes_Click(object sender, RoutedEventArgs e)
        {
            ReenviarInformacoes();
        }

        private void BtnDeletarVendas_Click(object sender, RoutedEventArgs e)
        {
            ExcluirVendas();
        }

        private void BtnFinalizarDesligar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Finalizar(true);
        }

        private void BtnFinalizarFechar_Click(object sender, RoutedEventArgs e)
        {
            Registro_Finalizar(false);
        }

        private void BtnExecutarTodos_Click(object sender, RoutedEventArgs e)
        {
            Registro_ExecutarTodos();
        }

        /// <summary>
        /// When both cleanup and shrink have a status, the date is saved first, and a failed save
        /// keeps the window open. Outside Manual mode, a base above 90% with neither step run needs
        /// confirmation before closing ends the program with the stored Desligar value.
        /// </summary>
        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            if (ManutencaoDadosStatus.HasValue && ShrinkStatus.HasValue)
            {
                if (!Registro_SalvarData())
                {
                    return;
                }
            }
            if (Tipo != TpManutencao.Manual)
            {
                if (prgPerc.Value > 90 && ManutencaoDadosStatus is null && ShrinkStatus is null)
                {
                    if (Configuracoes.MostrarMensagem("Manutenção Técnica", "Sua base está em um tamanho crítico. A execução dos procedimentos acima é obrigatório. Deseja cancelar esta Operação?", Mensagem.TpMensagem.Pergunta) != "Sim")
                    {
                        return;
                    }
                }
                Hide();
                Close();
                Configuracoes.FecharProjeto(Desligar, false, false);
            }
            else
            {
                // Manual mode only closes the window and leaves the program running.
                Hide();
                Close();
            }
        }
        #endregion
    }
}
