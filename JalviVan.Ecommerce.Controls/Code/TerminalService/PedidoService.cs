/*
 * Wraps order calls on the inherited _terminalClient and turns each call's out parameters into a
 * tuple. Most methods send the configured user and treat a zero error number as success. Nothing
 * is stored between calls, so the methods can run in any order.
 */
using JalviVan.Ecommerce.Controls.Session;
using System;
using System.Data;
using System.Linq;

namespace JalviVan.Ecommerce.Controls.Code.TerminalService
{
    public class PedidoService : Interfaces.ServiceHelper
    {
        /// <summary>
        /// Whatever the outcome, the returned id is passed back as the client gave it, so callers
        /// should check sucesso before using it.
        /// </summary>
        public (int idPedido, bool sucesso, string retMsg) PedidoSalvar(string xComanda)
        {
            string xRetTexto        = string.Empty;
            int    xRetNumero       = 0;
            int    idPedidoRetorno  = _terminalClient.PedidoSalvarV2(clConfiguracoes.Configuracoes.Usuario, xComanda, false, out xRetTexto, out xRetNumero);

            bool sucesso = xRetNumero == 0;

            return (idPedidoRetorno, sucesso, xRetTexto);
        }

        /// <summary>
        /// Reduces the table list to its lowest and highest mesa_nro, and the error outputs are not
        /// consulted. Tables 7, 3 and 12 give (3, 12). No rows give (0, 0).
        /// </summary>
        public (int mesaInicio, int mesaFim) PedidoMesasDados()
        {
            string xRetTexto        = string.Empty;
            int    xRetNumero       = 0;
            DataTable tblMesas      = _terminalClient.ListaMesas(clConfiguracoes.Configuracoes.Usuario, out xRetTexto, out xRetNumero);

            var mesas = new System.Collections.Generic.List<int>();

            foreach (DataRow row in tblMesas.Rows)
            {
                var mesaNro = row.Field<int>("mesa_nro");
                mesas.Add(mesaNro);
            }

            if (mesas == null || mesas.Count == 0)
            {
                return (0, 0);
            }

            // After sorting, the first entry is the minimum and the last is the maximum.
            mesas = mesas.OrderBy(z => z).ToList();

            int mesaInicio = mesas.FirstOrDefault();
            int mesaFim    = mesas.LastOrDefault();

            return (mesaInicio, mesaFim);
        }

        /// <summary>
        /// Success needs a zero error number and a true return value. Error 0 with false yields
        /// false, together with the client's message.
        /// </summary>
        public (bool sucessoFecharPedido, string retTexto) FecharPedido(int idPedido)
        {
            string xRetTexto = string.Empty;
            int    xRetNumero       = 0;
            bool retorno = _terminalClient.PedidoSolicitaFechamento(clConfiguracoes.Configuracoes.Usuario, idPedido, out xRetTexto, out xRetNumero);

            bool sucessoFecharPedido = xRetNumero == 0;

            if (sucessoFecharPedido && !retorno)
            {
                sucessoFecharPedido = retorno;
            }

            return (sucessoFecharPedido, xRetTexto);
        }

        /// <summary>
        /// The rule is the same as in FecharPedido: both a zero error number and a true return are
        /// required.
        /// </summary>
        public (bool sucessoReabrirPedido, string retTexto) ReabrirPedido(int idPedido)
        {
            string xRetTexto = string.Empty;
            int    xRetNumero       = 0;
            bool retorno = _terminalClient.PedidoReabrir(clConfiguracoes.Configuracoes.Usuario, idPedido, out xRetTexto, out xRetNumero);

            bool sucessoReabrirPedido = xRetNumero == 0;

            if (sucessoReabrirPedido && !retorno)
            {
                sucessoReabrirPedido = retorno;
            }

            return (sucessoReabrirPedido, xRetTexto);
        }

        /// <summary>
        /// Any return value of the client call is ignored, and only the error number decides
        /// success.
        /// </summary>
        public (bool sucesso, string retTexto) PedidoProcesso(int idPedido, int indProc)
        {
            string xRetTexto = string.Empty;
            int    xRetNumero       = 0;
            _terminalClient.PedidoProcesso(clConfiguracoes.Configuracoes.Usuario, idPedido, indProc, out xRetTexto, out xRetNumero);

            bool sucesso = xRetNumero == 0;

            return (sucesso, xRetTexto);
        }

        /// <summary>
        /// Unlike the other calls, this one sends no user.
        /// </summary>
        public (bool sucesso, string retTexto) PedidoSalvarNroCliente(int idPedido, int numeroDeClientes)
        {
            int    xRetNumero;
            string xRetTexto;
            _terminalClient.PedidoSalvarNroCliente(idPedido, numeroDeClientes, out xRetTexto, out xRetNumero);

            bool sucesso = xRetNumero == 0;

            return (sucesso, xRetTexto);
        }

        /// <summary>
        /// Every NUL character is removed first, so "12\0\0" becomes "12". Any exception comes back
        /// as error number 1 with its message, and the method returns 0.
        /// </summary>
        public int BuscarPedidosComanda(string comanda, out string xRetTexto, out int xRetNumero)
        {
            try
            {
                return _terminalClient.LocalizarIntegracoesImportadas(comanda.Replace("\0", ""), out xRetTexto, out xRetNumero);
            }
            catch (Exception ex)
            {
                xRetNumero = 1;
                xRetTexto  = ex.Message;
                return 0;
            }
        }

        /// <summary>
        /// Only the first row is used. The model is null on failure, and also null when there are
        /// no rows even though sucesso stays true.
        /// </summary>
        public (Model.PedidoDadosTerminalModel pedidoDadosTerminalModel, bool sucesso, string xRetTexto) BuscarPedidosDados(int idPedido)
        {
            bool sucesso   = false;
            string xRetTexto = string.Empty;
            int    xRetNumero;

            var dados = _terminalClient.LocalizarPedido(clConfiguracoes.Configuracoes.Usuario, idPedido, out xRetTexto, out xRetNumero);

            sucesso = xRetNumero == 0;

            if (!sucesso)
            {
                return (null, sucesso, xRetTexto);
            } 

            foreach (DataRow item in dados.Rows)
            {
                var pedidoDadosTerminalModel = new Model.PedidoDadosTerminalModel(item);

                return (pedidoDadosTerminalModel, sucesso, xRetTexto);
            }

            return (null, sucesso, xRetTexto);
        }

        public (bool sucesso, string msgTratativa, int sub_mesa, decimal valor) TrataDados(string informacao, int idPedido, string usuario)
        {
            decimal valor = 0;

            string cMsg = string.Empty;

            // A leading single '#' is doubled when another '#' follows, so "#12#3" becomes
            // "##12#3". Both "#123" and "##12" pass through unchanged.
            if (informacao.IndexOf("#") == 0) //Inicio inserido para tratar codigo que iniciam com hastag
            {
                if (informacao.Count(x => x.ToString() == "#") > 1 && !informacao.Contains("##"))
                {
                    informacao = "##" + informacao.Substring(1, informacao.Length - 1);
                }
            }//Fim inserido para tratar codigo que iniciam com hastag

            // Sends the usuario argument rather than the configured user.
            int    sub_mesa = _terminalClient.TrataDadosV2(usuario, informacao, idPedido, false, false, clConfiguracoes.Configuracoes.VariavelSetor, out cMsg, out int xRetNumero, out valor);
            bool   sucesso  = xRetNumero == 0;

            return (sucesso, cMsg, sub_mesa, valor);
        }

        /// <summary>
        /// Every field is forwarded unchanged, and cMun may be null.
        /// </summary>
        public (bool sucesso, string xRetTexto) PedidoSalvarTodasInformacoes(bool aplicGarcon, string usuario, int idPedido, string doc, string nome, string telefone, string lgr, string numero, string complemento, string cep, string bairro, int? cMun, string xMun, string uf, string infAdic, string referencia)
        {
            string xRetTexto = string.Empty;
            int    xRetNumero;

            _terminalClient.PedidoSalvarTodasInformacoesV2(aplicGarcon, usuario, idPedido, doc, nome, telefone, lgr, numero, complemento, cep, bairro, cMun, xMun, uf, infAdic, referencia, out xRetTexto, out xRetNumero);

            bool sucesso = xRetNumero == 0;

            return (sucesso, xRetTexto);
        }
    }
}
