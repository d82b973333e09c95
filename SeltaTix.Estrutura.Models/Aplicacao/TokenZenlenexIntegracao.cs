/*
 * Holds an issued access token with its type, refresh token, creation and expiry times and
 * lifetime in minutes, implementing ITokenZenlenex.
 */
using SeltaTix.Estrutura.Models.InterfaceModels;
using System;

namespace SeltaTix.Estrutura.Models.Aplicacao
{
    public class TokenZenlenexIntegracao : ITokenZenlenex
    {
        public DateTime ExpirationDate { get; set; }
        public DateTime CreationDate { get; set; }
        public int TimeLifeMinutes { get; set; }
        public string Token { get; set; }
        public string Type { get; set; }
        public string RefreshToken { get; set; }
    }
}
