/*
 * Abstract base for integrations that manage one store's credential. Subclasses supply the
 * Credencial, validation and credential generation, and record outcomes through the Salvar*
 * helpers. Each helper updates status and dates, then raises OnSalvarToken with IdContrato, IdLoja
 * and Credencial.id, which is never null because its getter creates a Guid. Until CarregarLoja
 * runs, both ids are Guid.Empty. ConfirmacaoAutomatica separately moves orders to Recebido when
 * both the subclass and the credential allow it.
 */
using SeltaTix.Estrutura.Models;
using SeltaTix.Estrutura.Models.Pedido;
using SeltaTix.Models.Aplicacao;
using SeltaTix.Shared.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace SeltaTix.Models.interfaces
{
    public abstract class IntergracaoAuthorization : IIntergracaoAuthorization
    {
        public abstract Credencial Credencial { get; set; }
        /// <summary>
        /// Loja, IdLoja and IdContrato are assigned only by CarregarLoja.
        /// </summary>
        public ILoja Loja { get; private set; }
        public Guid IdLoja { get; private set; }
        public Guid IdContrato { get; private set; }
        public event SalvarTokenDados OnSalvarToken;

        public void CarregarLoja(ILoja loja, Guid idContrato, Guid idLoja)
        {
            Loja = loja;
            IdLoja = idLoja;
            IdContrato = idContrato;
        }

        public abstract Credencial ValidarCredencial(bool forcar = false);
        /// <summary>
        /// Gera as credenciais de integração ao ecommerce.
        /// </summary>
        /// <returns> [Http Status Code, sucesso, Mensagem de retorno]</returns>
        public abstract (HttpStatusCode, bool, string) Registro_GeraCredenciais();

        /// <summary>
        /// Records an Unauthorized outcome. UltimoRetorno takes mensagemApi, or a fixed text when
        /// IsNullOrWhiteSpace() holds. Unlike the next overload, JsonToken and the token dates are
        /// left as they were.
        /// </summary>
        protected void SalvarTokenInvalido(string mensagemApi = "")
        {

            if (mensagemApi.IsNullOrWhiteSpace())
            {
                Credencial.UltimoRetorno = "Ocorreu um problema ao gerar o token";
            }
            else
            {
                Credencial.UltimoRetorno = mensagemApi;

            }

            Credencial.DataAtualizacaoToken = DateTime.Now;
            Credencial.TpSituacao = SituacaoIntegracaoEnum.Unauthorized;

            OnSalvarToken?.Invoke(IdContrato, IdLoja, Credencial.id.Value, Credencial);
        }

        /// <summary>
        /// Uses the same message handling but stores the given status and clears the token.
        /// DataCriacaoToken will not read back as null, because Credencial's getter replaces null
        /// with DateTime.Now.
        /// </summary>
        protected void SalvarTokenInvalido(SituacaoIntegracaoEnum status, string mensagemApi = "")
        {

            if (mensagemApi.IsNullOrWhiteSpace())
            {
                Credencial.UltimoRetorno = "Ocorreu um problema ao gerar o token";
            }
            else
            {
                Credencial.UltimoRetorno = mensagemApi;

            }

            Credencial.DataAtualizacaoToken = DateTime.Now;
            Credencial.TpSituacao = status;
            Credencial.DataCriacaoToken = null;
            Credencial.DataVencimento = null;
            Credencial.JsonToken = "";

            OnSalvarToken?.Invoke(IdContrato, IdLoja, Credencial.id.Value, Credencial);
        }

        /// <summary>
        /// Clears the token like the overload above and copies returnApi.RedirectResponse into
        /// UrlRedirectLogin. UltimoRetorno is left unchanged.
        /// </summary>
        protected void SalvarTokenInvalidoRedirect(ReturnApi returnApi, SituacaoIntegracaoEnum situacao = SituacaoIntegracaoEnum.RedirectLogin)
        {
            Credencial.DataAtualizacaoToken = DateTime.Now;
            Credencial.TpSituacao = situacao;
            Credencial.DataCriacaoToken = null;
            Credencial.DataVencimento = null;
            Credencial.JsonToken = "";
            Credencial.UrlRedirectLogin = returnApi.RedirectResponse;

            OnSalvarToken?.Invoke(IdContrato, IdLoja, Credencial.id.Value, Credencial);
        }
        /// <summary>
        /// Sets RedirectLogin with the message handling above, but keeps the token, its dates and
        /// UrlRedirectLogin as they were.
        /// </summary>
        protected void SalvarTokenInvalidoRedirect(string mensagemApi)
        {
            if (mensagemApi.IsNullOrWhiteSpace())
            {
                Credencial.UltimoRetorno = "Ocorreu um problema ao gerar o token";
            }
            else
            {
                Credencial.UltimoRetorno = mensagemApi;
            }

            Credencial.DataAtualizacaoToken = DateTime.Now;
            Credencial.TpSituacao = SituacaoIntegracaoEnum.RedirectLogin;

            OnSalvarToken?.Invoke(IdContrato, IdLoja, Credencial.id.Value, Credencial);
        }

        /// <summary>
        /// Stores mensagemLog even when it is blank and sets Habilitado. The token text and expiry
        /// are not touched here.
        /// </summary>
        protected void SalvarSucessoToken(string mensagemLog)
        {
            Credencial.UltimoRetorno = mensagemLog;
            Credencial.DataAtualizacaoToken = DateTime.Now;
            Credencial.TpSituacao = SituacaoIntegracaoEnum.Habilitado;

            OnSalvarToken?.Invoke(IdContrato, IdLoja, Credencial.id.Value, Credencial);
        }

        /// <summary>
        /// Integration-level switch, checked before the credential's own flag. Both must be true
        /// for ConfirmacaoAutomatica to do anything.
        /// </summary>
        public abstract bool ConfirmacaoAutomaticaAtivada { get; }

        /// <summary>
        /// Each Pendente or Rejeitado order is sent to intergracao.AlterarStatusPedido as Recebido.
        /// It is marked Recebido in pedidos only when the call's third item is true.
        /// </summary>
        public void ConfirmacaoAutomatica(ref List<PedidoZenlenex> pedidos, IIntergracaoEcomerce intergracao)
        {

            if (!ConfirmacaoAutomaticaAtivada)
                return;

            if (Credencial.ConfirmacaoAutomaticaAtivada)
            {
                try
                {
                    var p = pedidos.Where(s => s.TpStatusPedido == Estrutura.Models.Enums.StatusPedidoEnum.Pendente || s.TpStatusPedido == Estrutura.Models.Enums.StatusPedidoEnum.Rejeitado).ToList();
                    if (!p.IsNullOrEmpty())
                    {

                        foreach (var pedido in p)
                        {
                            // An order whose call throws keeps its old status, and the loop goes
                            // on to the next order.
                            try
                            {
                                var retorno = intergracao.AlterarStatusPedido(pedido, Estrutura.Models.Enums.StatusPedidoEnum.Recebido, new DadosAlteracaoPedido());
                                if (retorno.Item3)
                                {
                                    // Finds the order again by CodigoReferecia; the first order in
                                    // pedidos with that code gets Recebido.
                                    pedidos.FirstOrDefault(s => s.CodigoReferecia == pedido.CodigoReferecia).TpStatusPedido = Estrutura.Models.Enums.StatusPedidoEnum.Recebido;
                                }
                            }
                            catch
                            {
                                // não impede a integração 
                            }
                        }
                    }
                }
                catch
                {
                    // não impede a integração 
                }
            }
        }
    }
}
