/*
 * Names run states; a default-initialized value is Ready (0), not NotInitialized.
 */
using System;

namespace JalviVan.Fit.Classe.code.Integracoes.PayTef.Enum
{
    public enum StatusPayTef
    {
        NotInitialized = 99999,
        Ready = 0,
        Running = 1,
        Success = 2,
        Error = 3
    }
}
