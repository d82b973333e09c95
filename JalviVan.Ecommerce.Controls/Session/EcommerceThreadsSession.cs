/*
 * Connects the point-of-sale side to the e-commerce API: SessionEcommerce builds an
 * IntegracaoEcommerce from the store settings in clConfiguracoes, obtains a token, and locates the
 * store by its document. Construction sets the static ECommerce to the new instance and runs
 * IniciarDadosIntegracao, which sets the static LojaAtivada flag. Tokens are cached as JSON in the
 * working directory: they are read before each token request and rewritten whenever the
 * integration raises OnAtualizarToken. AbrirLoja, Registro_Sincronizar_Pedidos and
 * Registro_Atualizar_Status_Ecommerce_Configurado use the cached LojaServico and start or query
 * the store. Failures mostly end up in the day log and in MensagemAPi.
 */
using JalviVan.Ecommerce.Controls.Code;
using JalviVan.Ecommerce.Controls.Ecommerce;
using JalviVan.Ecommerce.Controls.Model;
using JalviVan.Ecommerce.Controls.Session;
using SeltaTix.Code;
using SeltaTix.Models;
using SeltaTix.Models.Aplicacao;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace JalviVan.Ecommerce.Controls.Session
{
    /// <summary>
    /// Thread intervals in milliseconds: 10 minutes is 600000, 1 minute is 60000 and 2 seconds is
    /// 2000.
    /// </summary>
    public struct ControllerEcommerceThreads
    {
        public static int TimeThreadAgendamentoAbrirLoja => (int)TimeSpan.FromMinutes(10).TotalMilliseconds;
        public static int TimeThreadConsultaPedido => (int)TimeSpan.FromMinutes(1).TotalMilliseconds;
        public static int TimeThreadSom => (int)TimeSpan.FromSeconds(2).TotalMilliseconds;
    }

    public class SessionEcommerce
    {
        /// <summary>
        /// The token cache file name, resolved against Directory.GetCurrentDirectory() by each
        /// token method.
        /// </summary>
        private static string NomeArquivo = "AplicacaoApi.json";

        public static SessionEcommerce ECommerce { get; private set; }
        public static string MensagemAPi { get; set; }
        public static bool LojaAtivada { get; set; }
        /// <summary>
        /// Holds the earliest time the next order sync may run, not the time of the last one. It is
        /// set 15 minutes ahead after a successful sync.
        /// </summary>
        public static DateTime UltimaSincronizacao;

        //  Erros

        public static void LogEcommerce(string mensagem)
        {
            Log.SalvarLogDia("Ecommerce", " " + mensagem + " ");
        }

        /// <summary>
        /// Logs nothing when ex is null. Otherwise it writes to the "EcommerceException" log, which
        /// is kept apart from the plain "Ecommerce" log.
        /// </summary>
        public static void LogEcommerce(Exception ex, string metodo)
        {
            string mensagem = string.Empty;

            if (ex == null)
            {
                return;
            }

            mensagem += " Houve um erro durante a execução do metodo " + metodo + " : " + ex.GetMessageException();

            Log.SalvarLogDia("EcommerceException", " " + mensagem + " ");
        }

        // Functions

        public SessionEcommerce(clConfiguracoes value)
        {
            // The static is assigned before initialization runs, so ECommerce points at this
            // instance even if IniciarDadosIntegracao fails and returns false.
            ECommerce = this;
            IniciarDadosIntegracao(false, value);
        }

        public SeltaTix.Models.interfaces.ILoja LojaServico { get; set; }
        public string CodigoServicoOnline { get; set; }
        public string CodigoServicoProprio { get; set; }
        public string CodigoProdutoGenerico { get; set; }
        public string CodigoProdutoTaxaEntrega { get; set; }
        public string CodigoPercentualDoGarcom { get; set; }

        public IntegracaoEcommerce IntegracaoEcommerce { get; private set; }

        /// <summary>
        /// Deletes the cached token file so that the next IniciarFuncaoToken attempt asks for a
        /// token without a saved one. Errors from the delete are ignored.
        /// </summary>
        public void Registro_Limpar_Token()
        {
            try
            {
                string xFile = Path.Combine(Directory.GetCurrentDirectory(), NomeArquivo);
                if (!File.Exists(xFile))
                {
                    return;
                }
                File.Delete(xFile);
            }
            catch (Exception) { }
        }

        public List<AplicacaoZenlenex> GetAplicacao()
        {
            try
            {
                // Any exception from the service is rethrown unchanged to the caller.
                return IntegracaoEcommerce.AplicacaoService.BuscarAplicacao();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null both when the file is missing and when reading or deserializing it throws,
        /// so callers cannot tell a missing cache from a corrupt one.
        /// </summary>
        public SeltaTix.Estrutura.Models.InterfaceModels.ITokenZenlenex Registro_Ler_Token()
        {
            try
            {
                string xFile = Path.Combine(Directory.GetCurrentDirectory(), NomeArquivo);

                if (!File.Exists(xFile))
                {
                    return null;
                }

                string xJson = File.ReadAllText(xFile);

                return Newtonsoft.Json.JsonConvert.DeserializeObject<SeltaTix.Models.Aplicacao.Token.TokenResponse>(xJson);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets a token without starting the token thread, locates the store if needed, and then
        /// opens it. Every successful path opens the store, starts the store thread and sets
        /// LojaAtivada. The loading indicator is always hidden in finally, and exceptions are only
        /// logged.
        /// </summary>
        public void AbrirLoja(clConfiguracoes configuracoes)
        {
            try
            {
                // The returned token is not used. If both token attempts fail, IniciarFuncaoToken
                // returns null and execution still continues here.
                IniciarFuncaoToken(IntegracaoEcommerce, configuracoes, false);

                if (LojaServico == null)
                {
                    LojaServico = IntegracaoEcommerce.LojaService.Registro_BuscarLoja(TorleRix.Util.Converte.ToAlphaNumericString(configuracoes.Loja_Doc), null);
                }

                if (LojaServico == null)
                {
                    MensagemAPi = "Loja não encontrada com o documento \"" + configuracoes.Loja_Doc + "\" verificar acessando o portal o cadastro da loja";
                    LojaAtivada = false;

                    return;
                }

                var xLojaProcessamento = IntegracaoEcommerce.LojaService.Registro_VerificarLoja(LojaServico.Id.Value);
                // A missing processing record or an inactive store gets a plain open, preceded by
                // the loading message.
                if (xLojaProcessamento == null || xLojaProcessamento.Ativo == false)
                {
                    configuracoes.MostrarCarregando("E-commerce", "Iniciando a loja e verificando os Pedidos em aberto.");
                    
                    IntegracaoEcommerce.LojaService.Registro_AbrirLoja(LojaServico.Id.Value);
                    EcommerceThreadsSession.Registro_Func_Thread_Loja();
                    LojaAtivada = true;
                }
                else
                {
                    // An expiry within the next two minutes forces a close before reopening. For
                    // example, at 10:00 an expiry of 10:01 is at or before 10:02, so the store is
                    // closed and reopened. An expiry of 10:05 falls to the plain reopen below.
                    if (xLojaProcessamento.DataExpiracao != null && xLojaProcessamento.DataExpiracao <= DateTime.Now.AddMinutes(2))
                    {
                        IntegracaoEcommerce.LojaService.Registro_FecharLoja(LojaServico.Id.Value);
                        IntegracaoEcommerce.LojaService.Registro_AbrirLoja(LojaServico.Id.Value);
                        EcommerceThreadsSession.Registro_Func_Thread_Loja();
                        LojaAtivada = true;
                    }
                    else
                    {
                        IntegracaoEcommerce.LojaService.Registro_AbrirLoja(LojaServico.Id.Value);
                        EcommerceThreadsSession.Registro_Func_Thread_Loja();
                        LojaAtivada = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogEcommerce("Ocorreu um problema ao tentar abrir a loja: " + ex.GetMessageException());
            }
            finally
            {
                configuracoes.OcultarCarregando();
            }
        }

        public void FecharLoja()
        {
            try
            {
                // Closing is skipped when the store was never found or has no usable Id.
                if (LojaServico != null && !LojaServico.Id.IsNullOrWhiteOrDefault())
                {
                    IntegracaoEcommerce.LojaService.Registro_FecharLoja(LojaServico.Id.Value);
                }
            }
            catch (Exception ex)
            {
                LogEcommerce("Ocorreu um problema ao tentar fechar a loja: " + ex.GetMessageException());
            }
        }

        /// <summary>
        /// Builds the integration credentials from clConfiguracoes. The document passes through
        /// ToAlphaNumericString, and e-mail and password are read from the host delegates at the
        /// moment this runs.
        /// </summary>
        public DadosIntegracao Registro_Retorna_Dados_Loja(clConfiguracoes value)
        {
            return new DadosIntegracao
            {
                Documento = TorleRix.Util.Converte.ToAlphaNumericString(value.Loja_Doc),
                DadosAutenticacao = new DadosToken
                {
                    Email = value.GetEmail,
                    Senha = value.GetSenha
                },
                Log = value.LogAtivo
            };
        }

        /// <summary>
        /// Creates the integration, obtains a token (starting the token thread), and looks up the
        /// store. Returns true and sets LojaAtivada only when the store is found. Any exception
        /// clears LojaAtivada, is logged, and returns false.
        /// </summary>
        public bool IniciarDadosIntegracao(bool isEnableIot, clConfiguracoes value)
        {
            try
            {
                var xDadosIntegracao = Registro_Retorna_Dados_Loja(value);

                IntegracaoEcommerce = IniciarIntegracaoEcommerce(xDadosIntegracao, value);
                // The handler is attached before the first token request, so a token update raised
                // during IniciarFuncaoToken is already saved and restarts the token thread.
                IntegracaoEcommerce.OnAtualizarToken += IntegracaoEcommerce_OnAtualizarToken;

                IniciarFuncaoToken(IntegracaoEcommerce, value);

                this.LojaServico = IntegracaoEcommerce.LojaService.Registro_BuscarLoja(TorleRix.Util.Converte.ToAlphaNumericString(value.Loja_Doc), null);

                if (LojaServico != null)
                {
                    try
                    {
                        // The verification result is discarded, and a failure here does not stop
                        // initialization.
                        IntegracaoEcommerce.LojaService.Registro_VerificarLoja(LojaServico.Id.Value);
                    }
                    catch { }
                }

                // Terminal linking is attempted only when isEnableIot is set and value.Chave is
                // not among the store's linked terminals.
                if (isEnableIot && !LojaServico.TerminaisVinculado.Any(x => x.Equals(value.Chave)))
                {
                    IntegracaoEcommerce.TerminalService.Registro_VincularTerminal(LojaServico.Id.Value, value.Chave.Value);
                }

                if (LojaServico == null)
                {
                    LojaAtivada = false;

                    return false;
                }
                else
                {
                    LojaAtivada = true;

                    return true;
                }
            }
            catch (Exception ex)
            {
                LojaAtivada = false;

                SessionEcommerce.LogEcommerce(ex, nameof(IniciarDadosIntegracao));

                return false;
            }
        }

        /// <summary>
        /// Cancels the threads of PedidosEcommerceAdm first and then the session threads.
        /// </summary>
        public static void Registro_PararThreadsEcommerce()
        {
            PedidosEcommerceAdm.Registro_Cancelar_Threads();
            EcommerceThreadsSession.Registro_PararThreadSession();
        }

        /// <summary>
        /// Overwrites the cache file with the token serialized as JSON. It has no try/catch, so
        /// write errors propagate to the caller, including the OnAtualizarToken handler.
        /// </summary>
        public void Registro_Salvar_Token(SeltaTix.Estrutura.Models.InterfaceModels.ITokenZenlenex token)
        {
            string xFile = Path.Combine(Directory.GetCurrentDirectory(), NomeArquivo);
            string xJson = Newtonsoft.Json.JsonConvert.SerializeObject(token);

            File.WriteAllText(xFile, xJson);
        }

        /// <summary>
        /// Persists the new token and then replaces the token thread. Stopping before starting lets
        /// the restarted thread run with the token just received.
        /// </summary>
        private void IntegracaoEcommerce_OnAtualizarToken(SeltaTix.Estrutura.Models.InterfaceModels.ITokenZenlenex token)
        {
            Registro_Salvar_Token(token);

            EcommerceThreadsSession.Registro_PararThreadToken();
            EcommerceThreadsSession.Registro_Func_Thread_Token(token);
        }

        public IntegracaoEcommerce IniciarIntegracaoEcommerce(DadosIntegracao dadosIntegracao, clConfiguracoes value)
        {
            LogEcommerce("Entrada Url Homologação : https://api-pedidos-prod.example");

            return new IntegracaoEcommerce(dadosIntegracao, new Uri("https://api-pedidos-prod.example"));
        }

        /// <summary>
        /// Makes at most two attempts. The first passes the cached token to Registro_GerarToken,
        /// and the second passes null after the cache file is deleted. On success it returns
        /// whatever is in the cache file afterwards, which can be null if nothing was written. When
        /// iniciarThread is true, the token thread starts with the token given to the request,
        /// which is null on the second attempt.
        /// </summary>
        public SeltaTix.Estrutura.Models.InterfaceModels.ITokenZenlenex IniciarFuncaoToken(IntegracaoEcommerce integracaoEcommerce, clConfiguracoes value, bool iniciarThread = true)
        {
            for (int i = 0; i < 2; i++)
            {
                try
                {
                    var xToken = (i == 0) ? Registro_Ler_Token() : null;

                    value.MostrarCarregando("E-commerce", "Validando os dados de comunicação com o E-commerce");

                    integracaoEcommerce.Registro_GerarToken(xToken);

                    if (iniciarThread)
                    {
                        EcommerceThreadsSession.Registro_Func_Thread_Token(xToken);
                    }

                    return Registro_Ler_Token();
                }
                catch (Exception ex)
                {
                    LogEcommerce(ex, nameof(IniciarFuncaoToken));

                    // Every failure, whatever its cause, sets this credentials message.
                    MensagemAPi = "Email ou senha estão incorretos, verifique as configurações";

                    // A first failure clears the cache so the second attempt runs without a saved
                    // token. A second failure leaves the loop and returns null.
                    if (i == 0)
                    {
                        Registro_Limpar_Token();
                    }
                    else
                    {
                        break;
                    }
                }
                finally
                {
                    // Runs after each attempt, including the successful one that returns, so the
                    // indicator shown at the start of the attempt is always hidden.
                    value.OcultarCarregando();
                }
            }

            return null;
        }

        /// <summary>
        /// Throws while the wait time set by the previous successful sync has not passed. For
        /// example, a successful sync at 10:00 sets UltimaSincronizacao to 10:15, and a call at
        /// 10:05 throws with the text "10:16", the stored time plus one minute. A false result from
        /// the service leaves the wait time unchanged.
        /// </summary>
        public bool Registro_Sincronizar_Pedidos(SeltaTix.Estrutura.Models.Enums.StatusPedidoEnum status, DateTime dataInicial, DateTime dataFinal)
        {
            if (UltimaSincronizacao > DateTime.Now)
            {
                throw new Exception("Uma nova sincronização só poderá ser realizada após as " + UltimaSincronizacao.AddMinutes(1).ToString("HH:mm") + " ");
            }

            // Falls back to the static configuration to find the store when this session has not
            // found it yet.
            if (LojaServico == null)
            {
                var doc = TorleRix.Util.Converte.ToAlphaNumericString(clConfiguracoes.Configuracoes.Loja_Doc);

                LojaServico = IntegracaoEcommerce.LojaService.Registro_BuscarLoja(doc, null);
            }

            var xRetorno = IntegracaoEcommerce.PedidoService.Registro_Sincronizar_Pedidos(LojaServico.Id.Value, status, dataInicial, dataFinal);

            if (xRetorno)
            {
                UltimaSincronizacao = DateTime.Now.AddMinutes(15);
            }
            
            return xRetorno;
        }

        /// <summary>
        /// Always looks the store up again and overwrites LojaServico. An inactive store reports
        /// every credential as disabled with TemIntegração false. A store that is not found returns
        /// an empty list. A store without credentials returns TemIntegração true with an empty
        /// list. Otherwise each credential is mapped by its TpSituacao.
        /// </summary>
        public (List<AplicacaoEcommerce> Aplicacoes, bool TemIntegração, string Messagem, SeltaTix.Models.interfaces.ILoja lojaServico) Registro_Atualizar_Status_Ecommerce_Configurado()
        {
            var xRetorno = new List<AplicacaoEcommerce>();

            LojaServico = IntegracaoEcommerce.LojaService.Registro_BuscarLoja(TorleRix.Util.Converte.ToAlphaNumericString(clConfiguracoes.Configuracoes.Loja_Doc), null);

            if (LojaServico != null)
            {
                var xLojaProcessamento = IntegracaoEcommerce.LojaService.Registro_VerificarLoja(LojaServico.Id.Value);
                if (xLojaProcessamento == null || xLojaProcessamento.Ativo == false)
                {
                    foreach (var item in LojaServico.Credenciais)
                    {
                        xRetorno.Add(new AplicacaoEcommerce()
                        {
                            Credencial = item,
                            IsEnable = false,
                            MensagemEcommerceConfig = $"O Serviço não esta ativo no momento."
                        });
                    }

                    // In this case the tuple carries a null store, even though LojaServico itself
                    // keeps the store just found.
                    return (xRetorno, false, "O Serviço não esta funcionando no momento.", null);
                }
            }

            if (LojaServico == null)
            {
                return (xRetorno, false, $"Não foi possivel localizar a loja.", null);
            }

            if (LojaServico.Credenciais == null || LojaServico.Credenciais.Count == 0)
            {
                return (xRetorno, true, "Nem uma integração esta configurada.", LojaServico);
            }

            foreach (var item in LojaServico.Credenciais)
            {
                AplicacaoEcommerce xItemRetorno = new AplicacaoEcommerce();
                xItemRetorno.Credencial = item;

                switch (item.TpSituacao)
                {
                    case SituacaoIntegracaoEnum.Invalido:
                        xItemRetorno.IsEnable = false;
                        xItemRetorno.MensagemEcommerceConfig = $"O Serviço esta Invalido para funcionamento no moemento.";
                        break;
                    case SituacaoIntegracaoEnum.Desabilitado:
                        xItemRetorno.IsEnable = false;
                        xItemRetorno.MensagemEcommerceConfig = $"O Serviço esta Desbilitado.";
                        break;
                    case SituacaoIntegracaoEnum.Habilitado:
                        xItemRetorno.IsEnable = true;
                        xItemRetorno.MensagemEcommerceConfig = $"O Serviço esta Funcionando normalmente.";
                        break;
                    // An error state shows the integration's last returned text when it is not
                    // blank, and otherwise a generic authorization message. A TpSituacao not
                    // matched by any case keeps the new object's default values.
                    case SituacaoIntegracaoEnum.Erro:
                        xItemRetorno.IsEnable = false;

                        if (!Converte.IsNullOrWhiteSpace(item.UltimoRetorno))
                        {
                            xItemRetorno.MensagemEcommerceConfig = $"{item.UltimoRetorno}";
                        }
                        else
                        {
                            xItemRetorno.MensagemEcommerceConfig = $"O Serviço esta com problema de autorização (Verificar Configurações).";
                        }

                        break;
                }

                xRetorno.Add(xItemRetorno);
            }

            return (xRetorno, true, "O Serviço esta funcionando normalmente.", LojaServico);
        }
    }
}
