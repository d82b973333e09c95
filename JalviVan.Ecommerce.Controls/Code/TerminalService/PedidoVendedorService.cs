/*
 * Links a customer document and name to an order for the configured user. It reports success only
 * when the client returns true and the error number is zero. Otherwise it returns false with the
 * client's message.
 */
using JalviVan.Ecommerce.Controls.Session;

namespace JalviVan.Ecommerce.Controls.Code.TerminalService
{
    public class PedidoVendedorService : Interfaces.ServiceHelper
    {
        public (bool sucesso, string msgRetorno) VincularCliente(int idPedido, string docCliente, string nomeCliente)
        {
            int xRetNumero;
            string xRetTexto;
            bool retorno = _terminalClient.PedidoSalvarCliente(clConfiguracoes.Configuracoes.Usuario, idPedido, docCliente, nomeCliente, out xRetTexto, out xRetNumero);

            bool sucesso = xRetNumero == 0;

            if (!sucesso || !retorno)
            {
                return (false, xRetTexto);
            }
            else
            {
                return (sucesso, xRetTexto);
            }
        }
    }
}
