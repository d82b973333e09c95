/*
 * Pairs one pending-item view row with an optional Guid order id. Both are set only by the
 * constructors and are read-only afterwards, and the single-argument constructor leaves IdPedido
 * null.
 */
using TelriZo.TerminalServer.Classe.linq;
using System;

namespace TelriZo.TerminalServer.Classe.code
{
    public class clPedidoItensPendente
    {
        public clPedidoItensPendente(vwPedidoItensPendentesSetor itemSetor)
        {
            ItemSetor = itemSetor;
        }
        public clPedidoItensPendente(vwPedidoItensPendentesSetor itemSetor, Guid? idPedido)
        {
            ItemSetor = itemSetor;
            IdPedido = idPedido;
        }

        public vwPedidoItensPendentesSetor ItemSetor { get; }
        public Guid? IdPedido { get; }
    }
}
