/*
 * Credential handling for an integration: load the store context, validate or generate
 * credentials, expose the Credencial, and raise OnSalvarToken with token data.
 */
using SeltaTix.Models.Aplicacao;
using System;
using System.Net;

namespace SeltaTix.Models.interfaces
{
    public interface IIntergracaoAuthorization
    {
        Credencial ValidarCredencial(bool forcar = false);
        void CarregarLoja(ILoja loja, Guid idContrato, Guid idLoja);
        (HttpStatusCode, bool, string) Registro_GeraCredenciais();

        Credencial Credencial { get; set; }

        event SalvarTokenDados OnSalvarToken;
    }
}
