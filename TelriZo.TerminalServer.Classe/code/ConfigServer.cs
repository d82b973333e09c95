/*
 * Loads the terminal server's settings from an XML file into a new ConfigServer held in the shared
 * Configuracoes.CfgTerminal, logging each value as it is read, and keeps those settings as
 * properties with built-in defaults. LerArqXml reads the file into a DataSet and walks the rows of
 * its first table, writing each column into the shared instance. Along the way it builds a second
 * connection string for the sync database from the client one, and queries the client database for
 * the couvert code. Optional columns fall back to defaults when they are missing or unreadable.
 * Most property setters normalize their input through Converte.
 */
using static TelriZo.TerminalServer.Classe.Models.TerminalEnuns;
using TorleRix.Util;
using System;
using System.Data;
using System.Data.SqlClient;
namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Inherits RetNumero and RetTexto from Propriedades; Registro_RetornarCodigoCouvert sets them
    /// to report a SQL failure on the instance it runs on, which is the shared one.
    /// </summary>
    public class ConfigServer : Propriedades
    {
        #region Enum

        /// <summary>
        /// Enum referente aos tpos de servidores
        /// </summary>
        public enum TpServidor
        {
            /// <summary>
            /// Servidor Não definido
            /// </summary>
            SemServidor = 0,
            /// <summary>
            /// Servidor DotNet WebService
            /// </summary>
            WebService = 1,
            /// <summary>
            /// Servidor DotNet Wcf
            /// </summary>
            WCF = 2,
            /// <summary>
            /// Servidor dentro do proprio Terminal 
            /// </summary>
            ServidorLocal = 3,
        }

        /// <summary>
        /// tipo de cancelamento de item
        /// </summary>
        public enum TpCancelamentoItem
        {
            /// <summary>
            /// Não imprimir na conferencia cancelamento e nem no setor
            /// </summary>
            NaoImprimir = 0,
            /// <summary>
            /// Imprimir cancelamento somente no setor
            /// </summary>
            ImprimirSetor = 1,
            /// <summary>
            /// Imprimir cancelamento somente na conferencia
            /// </summary>
            ImprimirConferencia = 2,
            /// <summary>
            /// Imprimir cancelamento no setor e na conferencia
            /// </summary>
            ImprimirAmbos = 3
        }

        #endregion

        #region Ler XML

        /// <summary>
        /// Ler o arquivo do xml      
        /// </summary>
        /// <param name="xArqXml"></param>
        public static void LerArqXml(string xArqXml)
        {
            // The shared instance is replaced before the file check. A missing file or any later
            // failure therefore leaves Configuracoes.CfgTerminal holding a new object with the
            // field defaults declared below, not the settings that were loaded before.
            Configuracoes.CfgTerminal = new ConfigServer();
            // A missing file returns without writing any log entry.
            if (!System.IO.File.Exists(xArqXml))
                return;
            try
            {
                //Ler o Arquivo Xml
                System.Data.DataSet ds = new DataSet();
                // ReadXml infers the table layout from the file, with repeated elements as rows
                // and their child elements as columns. Malformed XML throws here and is logged by
                // the outer catch.
                ds.ReadXml(xArqXml);

                //Ler os dados da Tabela do xml
                DataTable dt = new DataTable();
                // Only the first table is used. If the DataSet has no tables, this indexing throws
                // and the outer catch logs the message.
                dt = ds.Tables[0];

                if (dt == null)
                {
                    Log.SalvarLogDia("-TerminalServer", "O Arquivo XML é Inválido");
                    return;
                }
                // An empty table is logged as invalid and leaves every setting at its default.
                if (dt.Rows.Count <= 0)
                {
                    Log.SalvarLogDia("-TerminalServer", "O Arquivo XML é Inválido");
                    return;
                }

                // Every row writes into the same shared instance, so with several rows the later
                // row overwrites the earlier one. Where a read fails inside an empty catch, the
                // earlier row's value stays. Indexing a column the table lacks throws. Columns
                // read without their own try/catch, such as cfgcodbal, cfgprefixoPedido or
                // caminhocatracaadvances, therefore end the load at the first one that is missing,
                // and every later field keeps its default.
                foreach (DataRowView row in dt.DefaultView)
                {
                    //INICIO DADOS XLS
                    //carregar o Percentual Garçon
                    Configuracoes.CfgTerminal.CfgPGarcon = Converte.CDecimal(row["cfgpgarcon"], 2);
                    Log.SalvarLogDia("-TerminalServer", "    Percentual Garcon : " + Configuracoes.CfgTerminal.CfgPGarcon.ToString());

                    //carregar o couvert
                    Configuracoes.CfgTerminal.CfgCouvert = Converte.CDecimal(row["cfgcouvert"], 2);
                    Log.SalvarLogDia("-TerminalServer", "    Couvert Artistisco : " + Configuracoes.CfgTerminal.CfgCouvert.ToString());

                    //ler comanda minima e maxima do xml
                    string mesaInicialSTR = Converte.CString(row["cfgmesamin"]);
                    // Both columns may hold either a plain table number or the newer
                    // "table|command" pair, so they are read as text first to allow the split.
                    string mesaFinalSTR = Converte.CString(row["cfgmesamax"]);

                    // These are the defaults kept when the columns carry no command range:
                    // commands from 1 to 99999999999999999, and tables from 0 to 0.
                    ulong comandaInicial = 1;
                    ulong comandaFinal = 99999999999999999;
                    int mesaInicial = 0;
                    int mesaFinal = 0;
                    // Any exception in this parse is swallowed. Values assigned before the failure
                    // are kept and the rest stay at the defaults above.
                    try
                    {
                        //verifica se esta no novo padrao de configuração

                        if (mesaInicialSTR.Contains("|") && mesaFinalSTR.Contains("|"))
                        {
                            // The pair format is used only when both min and max contain "|", and
                            // only the first two parts are read. For example, cfgmesamin "1|100"
                            // and cfgmesamax "50|9999" give tables 1 to 50 and commands 100 to
                            // 9999.
                            string[] mesaInicialARR = mesaInicialSTR.Split(new string[] { "|" }, StringSplitOptions.None);
                            string[] mesaFinalARR = mesaFinalSTR.Split(new string[] { "|" }, StringSplitOptions.None);
                            mesaInicial = Converte.ToInt(mesaInicialARR[0]);
                            comandaInicial = Converte.ToUlong(mesaInicialARR[1]);
                            mesaFinal = Converte.ToInt(mesaFinalARR[0]);
                            comandaFinal = Converte.ToUlong(mesaFinalARR[1]);
                        }
                        else
                        {
                            // This branch covers the old format, and also a pipe present in just
                            // one of the two columns. The whole values are converted to table
                            // numbers, and the command range keeps its defaults.
                            mesaInicial = Converte.CInt(row["cfgmesamin"]);
                            mesaFinal = Converte.CInt(row["cfgmesamax"]);
                        }
                    }
                    catch { }

                    // Each assignment goes through the property setter, which runs the value
                    // through Converte again.
                    Configuracoes.CfgTerminal.CfgMesaMin = mesaInicial;
                    Log.SalvarLogDia("-TerminalServer", "    Mesa Inicial : " + Configuracoes.CfgTerminal.CfgMesaMin.ToString());
                    Configuracoes.CfgTerminal.CfgMesaMax = mesaFinal;
                    Log.SalvarLogDia("-TerminalServer", "    Mesa Final : " + Configuracoes.CfgTerminal.CfgMesaMax.ToString());
                    Configuracoes.CfgTerminal.CfgComandaMin = comandaInicial;
                    Log.SalvarLogDia("-TerminalServer", "    Comanda Inicial : " + Configuracoes.CfgTerminal.CfgComandaMin.ToString());
                    Configuracoes.CfgTerminal.CfgComandaMax = comandaFinal;
                    Log.SalvarLogDia("-TerminalServer", "    Comanda Final : " + Configuracoes.CfgTerminal.CfgComandaMax.ToString());

                    //Carregar a conexao do Cliente
                    Configuracoes.CfgTerminal.StringConexaoCliente = Converte.CString(row["cfgconexao"], 0);
                    // The connection string is logged with its password masked by
                    // OcultarSenhaConexao, never in raw form.
                    Log.SalvarLogDia("-TerminalServer", "    Conexão Cliente: " + OcultarSenhaConexao(Configuracoes.CfgTerminal.StringConexaoCliente));

                    //Criar a conexão Local a partir da cliente, trocando o banco para o de sincronização.
                    SqlConnectionStringBuilder baseCliente = new SqlConnectionStringBuilder(Configuracoes.CfgTerminal.StringConexaoCliente);
                    // The local connection copies only the data source, attached file, integrated
                    // security flag and credentials from the client string, and fixes the catalog
                    // to dbsaurus_sync. Any other keywords in the client string, such as timeouts
                    // or pooling, are not carried over.
                    SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder()
                    {
                        AttachDBFilename = baseCliente.AttachDBFilename,
                        IntegratedSecurity = baseCliente.IntegratedSecurity,
                        UserID = baseCliente.UserID,
                        Password = baseCliente.Password,
                        InitialCatalog = "dbsaurus_sync",
                        DataSource = baseCliente.DataSource
                    };

                    Configuracoes.CfgTerminal.StringConexaoLocal = csb.ToString();

                    //carregar o codigo do couvert artistico
                    try
                    {
                        // This must run after StringConexaoCliente is set, because the lookup
                        // connects with that string. Non-SQL failures are caught and logged here
                        // and do not stop the load.
                        Configuracoes.CfgTerminal.CfgCodCouvert = Configuracoes.CfgTerminal.Registro_RetornarCodigoCouvert();
                        Log.SalvarLogDia("-TerminalServer", "    Codigo Couvert Artistisco: " + Configuracoes.CfgTerminal.CfgCodCouvert.ToString());
                    }
                    catch
                    {
                        Log.SalvarLogDia("-TerminalServer", "  Erro ao Caregar  Codigo Couvert Artistisco");
                    }

                    // The local connection is logged masked, in the same way as the client
                    // connection.
                    Log.SalvarLogDia("-TerminalServer", "    Conexão Local: " + OcultarSenhaConexao(Configuracoes.CfgTerminal.StringConexaoLocal));

                    //Prefixo do codigo do codigo de barra da balança
                    Configuracoes.CfgTerminal.CfgCodBal = Converte.CInt(row["cfgcodbal"]);
                    Log.SalvarLogDia("-TerminalServer", "    CodBal: " + Configuracoes.CfgTerminal.CfgCodBal.ToString());

                    //Dominio para user e senha se for servidor
                    Configuracoes.CfgTerminal.CfgDominio = Converte.CString(row["cfgdominio"]);
                    Log.SalvarLogDia("-TerminalServer", "    Domínio: " + Configuracoes.CfgTerminal.CfgDominio);

                    //Caminho do backup
                    Configuracoes.CfgTerminal.CfgLocalBackup = Converte.CString(row["cfglocalbkp"]);
                    Log.SalvarLogDia("-TerminalServer", "    Local de Backup: " + Configuracoes.CfgTerminal.CfgLocalBackup);
                    //Id da Loja
                    Configuracoes.CfgTerminal.CfgIdLoja = Converte.CInt(row["cfgidloja"]);
                    Log.SalvarLogDia("-TerminalServer", "    Id Loja: " + Configuracoes.CfgTerminal.CfgIdLoja.ToString());
                    //Imp. usa setor
                    Configuracoes.CfgTerminal.CfgImpSetor = Converte.CInt(row["cfgimpsetor"]);
                    Log.SalvarLogDia("-TerminalServer", "    Imp.Setor: " + Configuracoes.CfgTerminal.CfgImpSetor.ToString());
                    //Prefixo Comanda/Mesa
                    Configuracoes.CfgTerminal.CfgPrefixo = Converte.CString(row["cfgprefixo"], 0);
                    Log.SalvarLogDia("-TerminalServer", "    Prefixo: " + Configuracoes.CfgTerminal.CfgPrefixo);
                    //Prefixo Pedido APENAS MOVEL
                    Configuracoes.CfgTerminal.cfgPrefixoPedido = Converte.ToBoolean(Converte.ToInt(row["cfgprefixoPedido"]));
                    Log.SalvarLogDia("-TerminalServer", "    Prefixo Pedido: " + Configuracoes.CfgTerminal.cfgPrefixoPedido.ToString());
                    //Tempo Confimação automatica
                    Configuracoes.CfgTerminal.CfgTempoConfirmacaoAutomatica = Converte.ToInt(row["tconfirmacaoautomatica"]);
                    Log.SalvarLogDia("-TerminalServer", "    Confirmação Automática: " + Configuracoes.CfgTerminal.CfgTempoConfirmacaoAutomatica.ToString());
                    //Carregar o WebService da retaguarda
                    Configuracoes.CfgTerminal.CfgWsRetaguarda = Converte.ParseString(row["cfgwsretaguarda"]).ToString();
                    Log.SalvarLogDia("-TerminalServer", "    Ws Retaguarda: " + Configuracoes.CfgTerminal.CfgWsRetaguarda);
                    //Carregar os minutos que a mesa pode ficar inativa.
                    Configuracoes.CfgTerminal.CfgMinutosInativo = Converte.CInt(row["cfgminutosinativo"]);
                    Log.SalvarLogDia("-TerminalServer", "    Minutos Inativo: " + Configuracoes.CfgTerminal.CfgMinutosInativo.ToString());
                    //Caminho para o Web Service de Sincronização
                    Configuracoes.CfgTerminal.CfgUrl = Converte.CString(row["cfgurl"], 0);
                    Log.SalvarLogDia("-TerminalServer", "    Url: " + Configuracoes.CfgTerminal.CfgUrl);
                    //Carregar o tipo do beep do setor
                    Configuracoes.CfgTerminal.CfgTpBeepSetor = Converte.CInt(row["cfgbeepsetor"]);
                    Log.SalvarLogDia("-TerminalServer", "    TpBeepSetor: " + Configuracoes.CfgTerminal.CfgTpBeepSetor.ToString());

                    // TIPO DA ETIQUETA DE BALANÇA (NAO EXISTENTE NO XML NAS VERSÕES ANTIGAS)
                    try
                    {
                        // This writes the backing field, because CfgTpEtiquetaBalancaValor has a
                        // private setter. The column holds an integer that is turned into a bool.
                        // The column may be absent from some files, which is why it is guarded.
                        Configuracoes.CfgTerminal.cfgTpEtiquetaBalancaValor = Converte.ToBoolean(Converte.ToInt(row["cfgTpEtiquetaBalancaValor"]));
                        Log.SalvarLogDia("-TerminalServer", "    Etiqueta Balança de Valor: " + Configuracoes.CfgTerminal.cfgTpEtiquetaBalancaValor.ToString());
                    }
                    catch
                    {
                        // The fallback is true, while the field default is false. The default
                        // applies only when the load stops before this point.
                        Configuracoes.CfgTerminal.cfgTpEtiquetaBalancaValor = true;
                        Log.SalvarLogDia("-TerminalServer", "  Erro ao Carregar  cfgTpEtiquetaBalancaValor: true");
                    }

                    // Valor Limite de Consumo
                    try
                    {
                        // The column name ValorConsulmoMaximo is read exactly as spelled. A
                        // missing column or an unconvertible value sets 0.
                        Configuracoes.CfgTerminal.ValorMaximoConsumo = Converte.ToDecimal(row["ValorConsulmoMaximo"]);
                        Log.SalvarLogDia("-TerminalServer", "    Valor consumo Maximo: " + Converte.ToDecimal(Configuracoes.CfgTerminal.ValorMaximoConsumo).ToString());
                    }
                    catch
                    {
                        Configuracoes.CfgTerminal.ValorMaximoConsumo = 0;
                        Log.SalvarLogDia("-TerminalServer", "  Erro ao Carregar Valor consumo Maximo: 0");
                    }

                    try
                    {
                        // The cast accepts any integer, even one with no matching TpModeloTerminal
                        // member. Only an exception from the read falls back to Consumo.
                        Configuracoes.CfgTerminal.ModeloTerminal = (TpModeloTerminal)Converte.ToInt(row["ModeloTerminal"]);
                        Log.SalvarLogDia("-TerminalServer", "    Modelo Terminal: " + Configuracoes.CfgTerminal.ModeloTerminal.ToString());
                    }
                    catch
                    {
                        Configuracoes.CfgTerminal.ModeloTerminal = TpModeloTerminal.Consumo;
                        Log.SalvarLogDia("-TerminalServer", "  Erro ao Carregar Modelo Terminal: Consumo");
                    }

                    //Carregar se o log é salvo em arquivo.
                    try
                    {
                        // The value is converted from the column's text. A missing column or
                        // unparsable text sets false.
                        Configuracoes.CfgTerminal.LogHabilitado = Converte.ToBoolean(row["Log"].ToString());
                        Log.SalvarLogDia("-TerminalServer", "    Log: " + Configuracoes.CfgTerminal.LogHabilitado.ToString());
                    }
                    catch
                    {
                        Configuracoes.CfgTerminal.LogHabilitado = false;
                        Log.SalvarLogDia("-TerminalServer", "  Erro ao Caregar  Log: false");
                    }
                    //Carregar se o periodo do historico
                    try
                    {
                        // A missing or bad value falls back to 30, the same as the field default.
                        Configuracoes.CfgTerminal.PeriodoHistorico = Converte.ToInt(row["periodoHistorico"]);
                        Log.SalvarLogDia("-TerminalServer", "    Periodo Historico: " + Configuracoes.CfgTerminal.PeriodoHistorico.ToString());
                    }
                    catch
                    {
                        Configuracoes.CfgTerminal.PeriodoHistorico = 30;
                        Log.SalvarLogDia("-TerminalServer", "  Erro ao Carregar  PeriodoHistorico: 30");
                    }

                    //Ativa o Log do sistema quando habilitado.
                    Log.HabilitarLog = Configuracoes.CfgTerminal.LogHabilitado;

                    //Pego o caminho do executavel do aplicativo da catraca advances para gerar a comunicação
                    Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances = row["caminhocatracaadvances"].ToString();
                    Log.SalvarLogDia("-TerminalServer", "    Caminho de Comunicação para Catracas Advances: " + Configuracoes.CfgTerminal.CfgCaminhoCatracaAdvances);
                    //Pego o tamanho que o cliente configurou para trabalhar com a comanda na Catraca Advances
                    if (dt.Columns["catracatamanhocomanda"] != null)
                    {
                        // This field is guarded by a column-presence check instead of a try/catch,
                        // so a file without catracatamanhocomanda keeps the default of 4 and
                        // nothing is logged.
                        Configuracoes.CfgTerminal.CfgCatracaTamanhoComanda = Converte.ToInt(row["catracatamanhocomanda"]);
                        Log.SalvarLogDia("-TerminalServer", "    Tamanho de Comanda para Catraca: " + Configuracoes.CfgTerminal.CfgCatracaTamanhoComanda.ToString());
                    }

                    //Pego a quantidade de casas de valor que o cliente quer na ficha (apenas o valor Unitario)
                    try
                    {
                        // This read and the guarded reads below swallow errors without logging. A
                        // missing column silently keeps the earlier row's value or the field
                        // default, which is 2 here.
                        Configuracoes.CfgTerminal.CfgCasasValor = Converte.ToInt(row["casasvalor"]);
                        Log.SalvarLogDia("-TerminalServer", "    Casas Valor (APENAS VALOR UNITÁRIO): " + Configuracoes.CfgTerminal.CfgCasasValor.ToString());
                    }
                    catch { }

                    //Pego a quantidade de dias que o cliente quer no backup do orcamento
                    try
                    {
                        // On failure the value keeps the default of 90 days.
                        Configuracoes.CfgTerminal.CfgDiasBackupOrcamento = Converte.ToInt(row["cfgdiasbackuporcamento"]);
                        Log.SalvarLogDia("-TerminalServer", "    Dias Backup Orçamento: " + Configuracoes.CfgTerminal.CfgDiasBackupOrcamento.ToString());
                    }
                    catch { }

                    //Pego se os pedidos abertos vazios devem ser deletados
                    try
                    {
                        // On failure the value keeps the default of 0. The value is stored as an
                        // integer flag, not converted to bool.
                        Configuracoes.CfgTerminal.CfgDeletarAbertasVazias = Converte.ToInt(row["cfgdeletarvazias"]);
                        Log.SalvarLogDia("-TerminalServer", "    Deletar Pedidos Vazios: " + Configuracoes.CfgTerminal.CfgDeletarAbertasVazias.ToString());
                    }
                    catch { }

                    //Pego a quantidade de casas de quantidade que o cliente quer na ficha
                    try
                    {
                        // On failure the value keeps the default of 3.
                        Configuracoes.CfgTerminal.CfgCasasQtde = Converte.ToInt(row["casasqtde"]);
                        Log.SalvarLogDia("-TerminalServer", "    Casas Quantidade: " + Configuracoes.CfgTerminal.CfgCasasQtde.ToString());
                    }
                    catch { }

                    //Pego se define se agrupa os itens
                    try
                    {
                        // On failure the value keeps the default of 0.
                        Configuracoes.CfgTerminal.CfgAgrupaItens = Converte.ToInt(row["agruparitens"]);
                        Log.SalvarLogDia("-TerminalServer", "    Agrupa Itens: " + Configuracoes.CfgTerminal.CfgAgrupaItens.ToString());
                    }
                    catch { }

                    try
                    {
                        // The integer is cast with no range check, so a value outside 0–3 is
                        // stored as it is. A failed read keeps the default ImprimirSetor.
                        Configuracoes.CfgTerminal.ImprimirCancelamentoItem = (TpCancelamentoItem)Converte.ToInt(row["imprimircancelamentoitem"]);
                        Log.SalvarLogDia("-TerminalServer", "    Imprimir Cancelamento Itens: " + Configuracoes.CfgTerminal.ImprimirCancelamentoItem.ToString());
                    }
                    catch { }

                    try
                    {
                        // A failed read keeps the default of false.
                        Configuracoes.CfgTerminal.BloquearPedidoAposImpressao = Converte.ToBoolean(row["bloquearpedidoaposimpressao"]);
                        Log.SalvarLogDia("-TerminalServer", "    Bloquear Pedido Apos Impressão: " + Configuracoes.CfgTerminal.BloquearPedidoAposImpressao);
                    }
                    catch { }

                    //Caminho da impressora de conferencia
                    try
                    {
                        // A DBNull cell gives an empty string through ToString, not an exception.
                        // Only a missing column lands in the catch.
                        Configuracoes.CfgTerminal.CaminhoImpressoraConferencia = row["caminhoimpressoraconferencia"].ToString();
                        Log.SalvarLogDia("-TerminalServer", "    Caminho da impressora de conferencia: " + Configuracoes.CfgTerminal.CaminhoImpressoraConferencia);
                    }
                    catch { }

                    try
                    {
                        // A failed read falls back to Padrao. Otherwise the integer is cast with
                        // no range check.
                        Configuracoes.CfgTerminal.TpPrefixoCatraca = (TpModeloCatracaPrefixoEnum)Converte.ToInt(row["tpprefixocatraca"]);
                        Log.SalvarLogDia("-TerminalServer", "    Caminho da impressora de conferencia: " + Configuracoes.CfgTerminal.CaminhoImpressoraConferencia);
                    }
                    catch
                    {
                        Configuracoes.CfgTerminal.TpPrefixoCatraca = TpModeloCatracaPrefixoEnum.Padrao;
                    }

                    //Pego o documento da loja
                    try
                    {
                        // The text is passed through Converte.CStringAlfaNumerico. Any failure
                        // stores an empty string, which is still logged below.
                        Configuracoes.CfgTerminal.DocumentoLoja = Converte.CStringAlfaNumerico(Converte.CString(row["documentoloja"]));
                    }
                    catch
                    {
                        Configuracoes.CfgTerminal.DocumentoLoja = "";
                    }
                    Log.SalvarLogDia("-TerminalServer", "    Documento loja: " + Configuracoes.CfgTerminal.DocumentoLoja);

                    //Pego a url do Touchone
                    try
                    {
                        // Any failure stores an empty string instead of leaving the auto-property
                        // at null.
                        Configuracoes.CfgTerminal.UrlTouchone = Converte.CString(row["urltouchone"]);
                    }
                    catch
                    {
                        Configuracoes.CfgTerminal.UrlTouchone = "";
                    }
                    Log.SalvarLogDia("-TerminalServer", "    Url Touchone: " + Configuracoes.CfgTerminal.UrlTouchone);

                    //Pego a url dos setores do Touchone
                    try
                    {
                        // Any failure stores an empty string, as for UrlTouchone.
                        Configuracoes.CfgTerminal.UrlSetoresTouchone = Converte.CString(row["urlsetorestouchone"]);
                    }
                    catch
                    {
                        Configuracoes.CfgTerminal.UrlSetoresTouchone = "";
                    }
                    Log.SalvarLogDia("-TerminalServer", "    Url Setores Touchone: " + Configuracoes.CfgTerminal.UrlSetoresTouchone);

                    //FIM DADOS XLS ANTIGO
                    Configuracoes.CfgTerminal.SqlUsuarios = Converte.CString(row["sqlusuarios"]);
                    Configuracoes.CfgTerminal.SqlClientes = Converte.CString(row["sqlclientes"]);
                    Configuracoes.CfgTerminal.SqlCategoria = Converte.CString(row["sqlcategoria"]);
                    Configuracoes.CfgTerminal.SqlSubcategoria = Converte.CString(row["sqlsubcategoria"]);
                    Configuracoes.CfgTerminal.SqlProdutos = Converte.CString(row["sqlprodutos"]);
                    Configuracoes.CfgTerminal.SqlEntregadores = Converte.CString(row["sqlentregadores"]);
                    Configuracoes.CfgTerminal.CfgCabecalhoImpressao = Converte.CString(row["cabecalhoimpressao"]);
                    Configuracoes.CfgTerminal.CfgRodapeImpressao = Converte.CString(row["rodapeimpressao"]);

                    // SqlEstoque is replaced only by a non-empty value; otherwise the built-in
                    // default query stays.
                    if (!string.IsNullOrEmpty(Converte.CString(row["sqlprodutosestoque"])))
                    {
                        Configuracoes.CfgTerminal.SqlEstoque = Converte.CString(row["sqlprodutosestoque"]);
                    }

                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged. Settings stored before the failure stay on
                // the shared instance, and the rest keep their defaults.
                Log.SalvarLogDia("-TerminalServer", "Erro ao Carregar o XML: " + ex.Message);
            }
        }

        /// <summary>
        /// retorna a string de conexão com a senha oculta, para uso em log
        /// </summary>
        /// <param name="conexao"></param>
        /// <returns></returns>
        private static string OcultarSenhaConexao(string conexao)
        {
            try
            {
                // A null input becomes an empty string, which yields an empty builder and an empty
                // result.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(conexao ?? string.Empty);
                // Only the Password keyword is masked. For example, "Data Source=srv;User
                // ID=u;Password=p" is returned with Password=*****, and its other keywords are
                // kept.
                if (!string.IsNullOrEmpty(builder.Password))
                    builder.Password = "*****";
                return builder.ToString();
            }
            catch
            {
                // An unparsable string returns an empty string, so the log line carries nothing
                // rather than the raw text.
                return string.Empty;
            }
        }

        /// <summary>
        /// retorna o código do couvert artistico
        /// </summary>
        /// <returns></returns>
        private string Registro_RetornarCodigoCouvert()
        {
            Conexao objConexao = new Conexao();
            try
            {
                // The method uses the shared instance's client string, which LerArqXml sets before
                // calling here.
                objConexao.StringConexao = Configuracoes.CfgTerminal.StringConexaoCliente;
                objConexao.AbreConexao(0);

                // The query calls the scalar function config_retLojaConfigPdv with 920 and expects
                // one row with one column.
                DataTable dt = objConexao.MDataTable("SELECT [dbo].[config_retLojaConfigPdv] (920)");

                // A RetNumero of 1 on the Conexao object marks a failed query. It is logged and an
                // empty code is returned.
                if (objConexao.RetNumero == 1)
                {
                    Log.SalvarLogDia("-TerminalServer", "Erro ao Carregar o código do couvert.");
                    return string.Empty;
                }
                // The first cell of the first row is converted to a string and becomes
                // CfgCodCouvert.
                return Converte.CString(dt?.Rows[0][0]);
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught here, recording the error on this instance's
                // RetNumero and RetTexto. Other exceptions reach the catch in LerArqXml. The
                // finally block closes the connection on every path.
                base.RetNumero = 1;
                base.RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                return string.Empty;
            }
            finally
            {
                objConexao.FecharConexao();
            }
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// The SQL texts come from the file. Every setter passes them through Converte.CString with
        /// 0, and each default is an empty string.
        /// </summary>
        private string sqlusuarios = string.Empty;
        public string SqlUsuarios
        {
            get { return sqlusuarios; }
            set { sqlusuarios = Converte.CString(value, 0); }
        }

        private string sqlclientes = string.Empty;
        public string SqlClientes
        {
            get { return sqlclientes; }
            set { sqlclientes = Converte.CString(value, 0); }
        }

        private string sqlestoque = $"select '' as idLoja,'' as fant,pro_idProduto as idProduto, pro_codProduto as codProduto,pro_descProduto as descproduto, pro_qSaldo as qSaldo from vwprodutodados where pro_codProduto = @cod";
        public string SqlEstoque
        {
            get { return sqlestoque; }
            set { sqlestoque = Converte.CString(value, 0); }
        }

        private string sqlprodutos = string.Empty;
        public string SqlProdutos
        {
            get { return sqlprodutos; }
            set { sqlprodutos = Converte.CString(value, 0); }
        }

        private string sqlcategoria = string.Empty;
        public string SqlCategoria
        {
            get { return sqlcategoria; }
            set { sqlcategoria = Converte.CString(value, 0); }
        }

        private string sqlsubcategoria = string.Empty;
        public string SqlSubcategoria
        {
            get { return sqlsubcategoria; }
            set { sqlsubcategoria = Converte.CString(value, 0); }
        }

        private string sqlentregadores = string.Empty;
        public string SqlEntregadores
        {
            get { return sqlentregadores; }
            set { sqlentregadores = Converte.CString(value, 0); }
        }

        /// <summary>
        /// Retorna a Versão do Projeto
        /// </summary>
        public string Versao
        {
            get
            {
                // The version comes from the assembly that contains ConfigServer.
                System.Version registroVersao = typeof(ConfigServer).Assembly.GetName().Version;
                return $"{registroVersao.Major.ToString("0")}{registroVersao.Minor.ToString("00")}00{registroVersao.Revision.ToString("000")}";
            }
        }

        /// <summary>
        /// The default path is built by plain concatenation with the current directory.
        /// </summary>
        private string cfglocalbackup = Funcoes.CurrentDirectory + @"Backup";
        public string CfgLocalBackup
        {
            get
            {
                // An empty stored value never reaches callers, because the getter rebuilds the
                // default path, so an empty cfglocalbkp column still yields a backup folder.
                if (string.IsNullOrEmpty(cfglocalbackup))
                    return Funcoes.CurrentDirectory + @"Backup";
                return cfglocalbackup;
            }
            set { cfglocalbackup = Converte.CString(value); }
        }

        /// <summary>
        /// The default prefix "0999" stays only when the load stops before the cfgprefixo column.
        /// </summary>
        private string cfgprefixo = "0999";
        public string CfgPrefixo
        {
            get { return cfgprefixo; }
            set { cfgprefixo = Converte.CString(value, 0); }
        }

        private bool cfgTpEtiquetaBalancaValor = false;
        /// <summary>
        /// The setter is private. LerArqXml writes the backing field directly, falling back to true
        /// when the column fails.
        /// </summary>
        public bool CfgTpEtiquetaBalancaValor
        {
            get { return cfgTpEtiquetaBalancaValor; }
            private set { cfgTpEtiquetaBalancaValor = value; }
        }

        /// <summary>
        /// The default is 0. LerArqXml also sets 0 when the column cannot be read.
        /// </summary>
        public decimal ValorMaximoConsumo
        {
            get;
            set;
        }
        public TpModeloCatracaPrefixoEnum TpPrefixoCatraca
        {
            get;
            set;
        }

        /// <summary>
        /// This value is derived in LerArqXml from the client connection, with the catalog fixed to
        /// dbsaurus_sync. It is not read from its own column.
        /// </summary>
        private string cfgconexaolocal = "";
        public string StringConexaoLocal
        {
            get { return cfgconexaolocal; }
            set { cfgconexaolocal = Converte.CString(value); }
        }

        /// <summary>
        /// The client connection comes straight from the cfgconexao column. Both the couvert lookup
        /// and the local connection depend on it.
        /// </summary>
        private string cfgconexaocliente = "";
        public string StringConexaoCliente
        {
            get { return cfgconexaocliente; }
            set { cfgconexaocliente = Converte.CString(value); }
        }

        /// <summary>
        /// This auto-property starts as null and becomes empty only when LerArqXml reaches its read
        /// and that read fails.
        /// </summary>
        public string DocumentoLoja
        {
            get;
            set;
        }

        /// <summary>
        /// The value stays null until the loader reaches the urltouchone column.
        /// </summary>
        public string UrlTouchone
        {
            get;
            set;
        }
        /// <summary>
        /// The value stays null until the loader reaches the urlsetorestouchone column.
        /// </summary>
        public string UrlSetoresTouchone
        {
            get;
            set;
        }

        public TpModeloTerminal ModeloTerminal
        {
            get;
            set;
        }

        /// <summary>
        /// The default is false. After loading, LerArqXml copies this value to Log.HabilitarLog.
        /// </summary>
        public bool LogHabilitado
        {
            get;
            set;
        }

        /// <summary>
        /// The default of 30 matches the fallback LerArqXml uses when periodoHistorico cannot be
        /// read.
        /// </summary>
        private int periodohistorico = 30;
        public int PeriodoHistorico
        {
            get { return periodohistorico; }
            set { periodohistorico = Converte.CInt(value); }
        }

        private string cfgurl = "";
        public string CfgUrl
        {
            get { return cfgurl; }
            set { cfgurl = Converte.CString(value, 0); }
        }

        private string cfgdominio = "";
        public string CfgDominio
        {
            get { return cfgdominio; }
            set { cfgdominio = Converte.CString(value, 0); }
        }
        private bool cfgPrefixoPedido = false;
        /// <summary>
        /// The property is read-only. Only LerArqXml sets it, by writing cfgPrefixoPedido directly
        /// from the integer column.
        /// </summary>
        public bool CfgPrefixoPedido => cfgPrefixoPedido;

        /// <summary>
        /// The default is 4 when the load stops before cfgcodbal.
        /// </summary>
        private int cfgcodbal = 4;
        public int CfgCodBal
        {
            get { return cfgcodbal; }
            set { cfgcodbal = Converte.CInt(value); }
        }

        private string cfgcabecalhoimpressao = string.Empty;
        public string CfgCabecalhoImpressao
        {
            // Both the getter and the setter run Converte.CString, as with the footer below.
            get { return Converte.CString(cfgcabecalhoimpressao); }
            set { cfgcabecalhoimpressao = Converte.CString(value); }
        }

        private string cfgrodapeimpressao = string.Empty;

        public string CfgRodapeImpressao
        {
            get { return Converte.CString(cfgrodapeimpressao); }
            set { cfgrodapeimpressao = Converte.CString(value); }
        }

        /// <summary>
        /// Tipo do Servidor a ser conectado
        /// </summary>
        public TpServidor TipoServidor
        {
            // The result is decided from the shared instance's CfgWsRetaguarda, not this object's.
            // A value containing "/syncservice" (case-sensitive) gives WCF, any other non-empty
            // value gives WebService, and an empty or null value gives SemServidor. ServidorLocal
            // is never returned here.
            get
            {
                if (!string.IsNullOrEmpty(Configuracoes.CfgTerminal.CfgWsRetaguarda))
                {
                    if (Configuracoes.CfgTerminal.CfgWsRetaguarda.Contains("/syncservice"))
                        return TpServidor.WCF;
                    else
                        return TpServidor.WebService;
                }
                else
                    return TpServidor.SemServidor;
            }
        }

        /// <summary>
        /// Caminho para o WebService da retaguarda
        /// </summary>
        private string cfgwsretaguarda = "";
        /// <summary>
        /// Unlike most setters, this one stores the value as given. LerArqXml passes it through
        /// Converte.ParseString and ToString first.
        /// </summary>
        public string CfgWsRetaguarda
        {
            get { return cfgwsretaguarda; }
            set { cfgwsretaguarda = value; }
        }

        private int cfgidloja = 0;
        public int CfgIdLoja
        {
            get { return cfgidloja; }
            set { cfgidloja = Converte.CInt(value); }
        }

        private int cfgimpsetor = 0;
        public int CfgImpSetor
        {
            get { return cfgimpsetor; }
            set { cfgimpsetor = Converte.CInt(value); }
        }

        private decimal cfgpgarcon = 0;
        public decimal CfgPGarcon
        {
            get { return cfgpgarcon; }
            set { cfgpgarcon = Converte.CDecimal(value, 2); }
        }

        /// <summary>
        /// The default is 1, not 0. Both the getter and the setter run Converte.CDecimal with 2.
        /// </summary>
        private decimal cfgcouvert = 1;
        public decimal CfgCouvert
        {
            get { return Converte.CDecimal(cfgcouvert, 2); }
            set { cfgcouvert = Converte.CDecimal(value, 2); }
        }

        private string cfgcodcouvert = string.Empty;
        /// <summary>
        /// The code is filled by the database lookup during loading, and is empty when that lookup
        /// fails.
        /// </summary>
        public string CfgCodCouvert
        {
            get { return cfgcodcouvert; }
            set { cfgcodcouvert = value; }
        }

        /// <summary>
        /// Both the getter and the setter run Converte.CInt. The value comes from the table part of
        /// cfgmesamin.
        /// </summary>
        private int cfgmesamin = 0;
        public int CfgMesaMin
        {
            get { return Converte.CInt(cfgmesamin); }
            set { cfgmesamin = Converte.CInt(value); }
        }

        private int cfgmesamax = 0;
        public int CfgMesaMax
        {
            get { return Converte.CInt(cfgmesamax); }
            set { cfgmesamax = Converte.CInt(value); }
        }

        /// <summary>
        /// The defaults of 1 and 99999999999999999 match the ones LerArqXml keeps when the files
        /// give no command range.
        /// </summary>
        private ulong cfgcomandamin = 1;
        public ulong CfgComandaMin
        {
            get { return Converte.ToUlong(cfgcomandamin); }
            set { cfgcomandamin = Converte.ToUlong(value); }
        }

        private ulong cfgcomandamax = 99999999999999999;
        public ulong CfgComandaMax
        {
            get { return Converte.ToUlong(cfgcomandamax); }
            set { cfgcomandamax = Converte.ToUlong(value); }
        }

        /// <summary>
        /// The value comes from cfgminutosinativo. Both accessors run Converte.CInt.
        /// </summary>
        private int cfgminutosinativos = 0;
        public int CfgMinutosInativo
        {
            get { return Converte.CInt(cfgminutosinativos); }
            set { cfgminutosinativos = Converte.CInt(value); }
        }

        private int cfgtpbeepsetor = 0;
        public int CfgTpBeepSetor
        {
            get { return Converte.CInt(cfgtpbeepsetor); }
            set { cfgtpbeepsetor = Converte.CInt(value); }
        }

        /// <summary>
        /// The default is 2. The setter stores the value with no conversion.
        /// </summary>
        private int cfgtempoconfirmacaoautomatica = 2;
        public int CfgTempoConfirmacaoAutomatica
        {
            get { return cfgtempoconfirmacaoautomatica; }
            set { cfgtempoconfirmacaoautomatica = value; }
        }
        /// <summary>
        /// The value is kept as an integer flag from cfgdeletarvazias, with a default of 0.
        /// </summary>
        private int cfgdeletarabertasvazias = 0;
        public int CfgDeletarAbertasVazias
        {
            get { return cfgdeletarabertasvazias; }
            set { cfgdeletarabertasvazias = value; }
        }

        /// <summary>
        /// qtd de dias que serão cadastradas  peba tarefa de sincronizacao
        /// </summary>
        private int cfgdiasbackuporcamento = 90;

        public int CfgDiasBackupOrcamento
        {
            get { return cfgdiasbackuporcamento; }
            set { cfgdiasbackuporcamento = value; }
        }

        /// <summary>
        /// The path comes from caminhocatracaadvances, read unguarded, so it is empty for a DBNull
        /// cell.
        /// </summary>
        private string cfgcaminhocatracaadvances = "";
        public string CfgCaminhoCatracaAdvances
        {
            get { return cfgcaminhocatracaadvances; }
            set { cfgcaminhocatracaadvances = value; }
        }

        /// <summary>
        /// The default of 4 stays for files without the catracatamanhocomanda column.
        /// </summary>
        private int cfgcatracatamanhocomanda = 4;
        public int CfgCatracaTamanhoComanda
        {
            get { return cfgcatracatamanhocomanda; }
            set { cfgcatracatamanhocomanda = value; }
        }

        /// <summary>
        /// The default is 2 decimal places for the unit value.
        /// </summary>
        private int cfgcasasvalor = 2;
        public int CfgCasasValor
        {
            get { return cfgcasasvalor; }
            set { cfgcasasvalor = value; }
        }

        /// <summary>
        /// The default is 3 decimal places for the quantity.
        /// </summary>
        private int cfgcasasqtde = 3;
        public int CfgCasasQtde
        {
            get { return cfgcasasqtde; }
            set { cfgcasasqtde = value; }
        }

        private int cfgagruparintens = 0;
        public int CfgAgrupaItens
        {
            get { return cfgagruparintens; }
            set { cfgagruparintens = value; }
        }

        private bool bloquearpedidoaposimpressao = false;
        public bool BloquearPedidoAposImpressao
        {
            get { return bloquearpedidoaposimpressao; }
            set { bloquearpedidoaposimpressao = value; }
        }

        /// <summary>
        /// The default is ImprimirSetor, which LerArqXml keeps when imprimircancelamentoitem cannot
        /// be read.
        /// </summary>
        private TpCancelamentoItem imprimircancelamentoitem = TpCancelamentoItem.ImprimirSetor;
        public TpCancelamentoItem ImprimirCancelamentoItem
        {
            get { return imprimircancelamentoitem; }
            set { imprimircancelamentoitem = value; }
        }

        private string caminhoimpressoraconferencia = string.Empty;

        public string CaminhoImpressoraConferencia
        {
            get { return caminhoimpressoraconferencia; }
            set { caminhoimpressoraconferencia = value; }
        }
        #endregion
    }
}
