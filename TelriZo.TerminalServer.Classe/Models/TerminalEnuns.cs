using System;

namespace TelriZo.TerminalServer.Classe.Models
{
    /// <summary>
    /// Grouping struct for the terminal enums; it holds no data, only nested types referenced as
    /// TerminalEnuns.X.
    /// </summary>
    public struct TerminalEnuns
    {
        /// <summary>
        /// Values are implicit and positional (Normal = 0, AutoPecas = 1), so inserting a member
        /// shifts every later value.
        /// </summary>
        public enum ImpressaoTpEnum
        {
            // - Ex.: 0-Normal
            Normal,
            // - Ex.: 1-TelriZo.AutoPecas.Impressao
            AutoPecas
        };
        
        /// <summary>
        /// Enum que define os status de comanda.
        /// </summary>
        public enum StatusComandaTp
        {
            /// <summary>
            /// Comanda normal.
            /// </summary>
            Normal,
            /// <summary>
            /// Comanda confirmada.
            /// </summary>
            Confirmar,
            /// <summary>
            /// Comanda em processo de fechamento.
            /// </summary>
            Fechamento,
            /// <summary>
            /// Comanda cancelada.
            /// </summary>
            Cancelado,
            /// <summary>
            /// Comanda bloqueada.
            /// </summary>
            Bloqueado = 5
        }

        /// <summary>
        /// Tipo modelo das catracas.
        /// </summary>
        public enum TpModeloCatracaPrefixoEnum
        {
            /// <summary>
            /// - Modelo com prefixo.
            /// </summary>
            Padrao = 1,
            /// <summary>
            /// - Modelo sem prefixo.
            /// </summary>
            SemPrefixo = 0
        };

        /// <summary>
        /// Implicit values: Consumo = 0, PrePago = 1; reordering changes the stored or transmitted
        /// number.
        /// </summary>
        public enum TpModeloTerminal
        {
            Consumo,
            PrePago
        }
    }
}
