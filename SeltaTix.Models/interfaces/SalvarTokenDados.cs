using SeltaTix.Models.Aplicacao;
using System;

namespace SeltaTix.Models.interfaces
{
    /// <summary>
    /// Callback taking contract, store and credential Guids plus the Credencial; it returns
    /// nothing.
    /// </summary>
    public delegate void SalvarTokenDados(Guid idContrato, Guid idLoja, Guid idCredencial, Credencial credencial);
}
