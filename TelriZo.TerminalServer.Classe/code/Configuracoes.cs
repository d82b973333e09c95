using TorleRix.Util;
using System.Threading;

namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// CfgTerminal must be assigned before any integration method runs, since they read it without
    /// a null check.
    /// </summary>
    public class Configuracoes
    {
        public static ConfigServer CfgTerminal { get; set; }

        /// <summary>
        /// Semáforo usado para garantir que apenas uma impressão seja realizada por vez.
        /// </summary>
        public static SemaphoreSlim SemaforoSetor { get; private set; } = new SemaphoreSlim(1);
    }
}
