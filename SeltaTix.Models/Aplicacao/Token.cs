/*
 * Token response nested as Token.TokenResponse and implementing ITokenZenlenex, with the token
 * text, its type, and creation and expiry data.
 */
using System;
using SeltaTix.Estrutura.Models;
using SeltaTix.Estrutura.Models.InterfaceModels;
using SeltaTix.Shared.Util;

namespace SeltaTix.Models.Aplicacao
{
    public class Token
    {
        public class TokenResponse : ITokenZenlenex
        {
            
            public DateTime ExpirationDate { get; set; }
            public DateTime CreationDate { get; set; }
            public int TimeLifeMinutes { get; set; }
            public string Token { get; set; }
            public string Type { get; set; }


            /// <summary>
            /// Compares ExpirationDate with local DateTime.Now, so an expiry equal to now counts as
            /// expired. CreationDate and TimeLifeMinutes play no part in this.
            /// </summary>
            public bool IsExpired
            {
                get
                {
                    if (ExpirationDate <= DateTime.Now)
                        return true;
                    else
                        return false;
                }
            }
        }
    }
}
