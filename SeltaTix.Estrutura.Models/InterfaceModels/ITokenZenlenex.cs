using System;

namespace SeltaTix.Estrutura.Models.InterfaceModels
{
    /// <summary>
    /// Access token with explicit creation, expiry and lifetime fields, none of which is computed
    /// from the others here.
    /// </summary>
    public interface ITokenZenlenex
    {
        // Data de expiração do token
        DateTime ExpirationDate { get; set; }
        // Data de criação do token
        DateTime CreationDate { get; set; }
        // Tempo de vida do token em minutos
        int TimeLifeMinutes { get; set; }
        // Tokem gerado
        string Token { get; set; }
        // Tipo de token, exemplo: JWT
        string Type { get; set; }
    }
}
