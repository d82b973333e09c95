/*
 * Wraps calls on the inherited _terminalClient for order work: linking a customer, saving,
 * confirming, cancelling and transferring items, looking up products and posting a payment. The
 * classes keep no state of their own beyond what ServiceHelper provides, and many methods read the
 * user from clConfiguracoes.Configuracoes instead of taking it as a parameter. Most methods call
 * one client method with out parameters for a text and a numeric code, treat a code of zero as
 * success and return the text with that flag as a tuple. BucarProdutoCodigoSemValidacao builds on
 * BucarProdutoIntegracao by choosing one row from its list, while SalvarProdutoMarket hands the
 * client's outputs back untouched.
 */
using System;
using JalviVan.Ecommerce.Controls.Interfaces;
using JalviVan.Ecommerce.Controls.Model;
using JalviVan.Ecommerce.Controls.Session;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace JalviVan.Ecommerce.Controls.Code.TerminalService
{
    /// <summary>
    /// Offers two overloads of VincularCliente: one links by customer number and returns an id, the
    /// other links by document and name and returns only a flag.
    /// </summary>
    public class PedidoClientesService : ServiceHelper
    {
        /// <summary>
        /// A nonzero service code means failure, and no id is returned in that case.
        /// </summary>
        public (int? numeroCliente, bool sucesso, string textoRetorno) VincularCliente(int idPedido, int numeroCliente)
        {
            // The id from the client is kept only when the code is zero. Otherwise the tuple
            // carries null, so a caller can test numeroCliente.HasValue.
            var id = _terminalClient.PedidoSalvarNroCliente(idPedido, numeroCliente, out var textoRetorno, out var retorno);

            var sucesso = retorno == 0;

            if (!sucesso)
                return (null, false, textoRetorno);

            return (id, sucesso, textoRetorno);
        }

        public (bool sucesso, string textoRetorno) VincularCliente(int idPedido, string docCliente, string nomeCliente)
        {
            // The user comes from the global configuration, not from the caller.
            var salvo = _terminalClient.PedidoSalvarCliente(clConfiguracoes.Configuracoes.Usuario, idPedido, docCliente, nomeCliente, out var textoRetorno, out var retorno);

            var sucesso = retorno == 0;

            // Success requires both a zero return code and the returned flag set to true.
            if (!sucesso || !salvo)
                return (false, textoRetorno);

            return (sucesso, textoRetorno);
        }
    }

    /// <summary>
    /// Item-level operations on an order. Each method makes one call on the client, except
    /// SalvarPedido(List), which makes one per item.
    /// </summary>
    public class PedidoItensService : ServiceHelper
    {
        public (bool, string) SalvarOpcoes(int idItem, string descricao)
        {
            var textoRetorno = string.Empty;
            var retornoInt = 0;

            // The client's return value is discarded here, and only the out code decides success.
            // The initial values of textoRetorno and retornoInt are overwritten by the out
            // arguments.
            _terminalClient.PedidoItensOpcoesSalvar(clConfiguracoes.Configuracoes.Usuario,
                idItem,
                descricao, 
                out textoRetorno, out retornoInt);

            return (retornoInt == 0, textoRetorno);
        }

        public (bool, string) ConfirmarItens(int idPedido)
        {
            var textoRetorno = string.Empty;

            // As in SalvarOpcoes, only the out code matters and the direct return value is
            // ignored.
            _terminalClient.PedidoItensProcessoInicial(clConfiguracoes.Configuracoes.Usuario, idPedido, out textoRetorno,
                out var retornoInt);

            return (retornoInt == 0, textoRetorno);
        }

        public (bool, string) PedidoItensCancelar(int idItem)
        {
            var sucesso = false;
            var textoRetorno = string.Empty;

            // Here the client returns a bool, which is combined with the code below.
            var retorno = _terminalClient.PedidoItensCancelar(clConfiguracoes.Configuracoes.Usuario, idItem, out textoRetorno, out var retornoInt);

            sucesso = retornoInt == 0;

            // A zero return code still counts as failure if the service returned false.
            if (sucesso && !retorno)
                sucesso = false;

            return (sucesso, textoRetorno);
        }

        /// <summary>
        /// A nonzero per-item return code or an exception reports failure, and items saved
        /// before the failure stay saved.
        /// </summary>
        public (bool, string) SalvarPedido(List<PedidoItensModel> itens)
        {
            try
            {
                // Items are sent in list order, one call each. An empty list makes no call and
                // reports success, and a null list throws inside the try, so the fixed failure
                // message is returned.
                foreach (var item in itens)
                {
                    var textoRetorno = string.Empty;
                    var retornoInt = 0;

                    // The id returned by PedidoItensSalvar is discarded here. The overload below
                    // passes it back instead, and it also fills the category, subcategory and
                    // trailing arguments that are null or "" here.
                    _terminalClient.PedidoItensSalvar(clConfiguracoes.Configuracoes.Usuario, item.IdItem, null, item.IdPedido,
                        item.CodVendedor, item.CodProduto, item.UCom, item.VOrig, item.VUnCom, item.QCom,
                        item.InfAdic, item.DescProduto, null, null, item.DescSetor, item.Localizacao,"",
                        out textoRetorno, out retornoInt);

                    if (retornoInt != 0)
                        return (false, textoRetorno);
                }

                return (true, "Produtos Salvos com sucesso");
            }
            catch (Exception)
            {
                // The exception details are not passed on, so only this fixed text reaches the
                // caller.
                return (false, "Não foi possivel salvar os itens");
            }
        }

        public (bool, string) CancelarProdutoParcial(int idItem, decimal quantidade)
        {
            var sucesso = false;
            var textoRetorno = string.Empty;

            // The success rule is the same as in PedidoItensCancelar: a zero code and a true
            // return value.
            var retorno = _terminalClient.PedidoItensCancelarParcial(clConfiguracoes.Configuracoes.Usuario, idItem, quantidade, out textoRetorno, out var retornoInt);

            sucesso = retornoInt == 0;

            if (sucesso && !retorno)
                sucesso = false;

            return (sucesso, textoRetorno);
        }

        public (int, bool, string) TranferirItem(int idItem, string comanda)
        {
            var sucesso = false;
            var textoRetorno = string.Empty;

            // The id is returned whatever the code, so callers should check sucesso before using
            // it.
            var id = _terminalClient.PedidoTransferirItem(clConfiguracoes.Configuracoes.Usuario, idItem, comanda, out textoRetorno, out var retornoInt);

            sucesso = retornoInt == 0;

            return (id, sucesso, textoRetorno);
        }

        public (int id, bool sucesso, string textoRetorno) SalvarPedido(string usuario, int idItem, int idPedido,
                string codVendedor, string codigo, string uCom, decimal vOrig, decimal vUnCom, decimal qtde, string infAdic,
                string descProduto, string categoria, string subcategoria, string setor, string localizacao, string variavelSalaoSetor)
        {
            var sucesso = false;
            var textoRetorno = string.Empty;

            // The id is passed through even when retornoInt is nonzero.
            var id = _terminalClient.PedidoItensSalvar(usuario, idItem, null, idPedido,
                        codVendedor, codigo, uCom, vOrig, vUnCom, qtde,
                        infAdic, descProduto, categoria, subcategoria, setor, localizacao, variavelSalaoSetor,
                        out textoRetorno, out var retornoInt);

            sucesso = retornoInt == 0;

            return (id, sucesso, textoRetorno);
        }

        public (ProdutoDadosTerminalModel produto, bool sucesso, string textoRetorno) BucarProdutoCodigoSemValidacao(int idProduto, string codProduto)
        {
            ProdutoDadosTerminalModel produto = null;
            // The price table is taken from the configuration rather than from a parameter.
            var retorno = BucarProdutoIntegracao(codProduto, clConfiguracoes.Configuracoes.TabelaDePreco);

            // An early return is needed because the list can be null on failure, and the lookups
            // below would then throw.
            if (!retorno.sucesso)
                return (produto, retorno.sucesso, retorno.textoRetorno);

            // Prefers the row matching idProduto and falls back to the first row. The result is
            // null when there are no rows.
            if (idProduto > 0)
            {
                try
                {
                    produto = retorno.select.FirstOrDefault(z => z.IdProduto == idProduto);

                    if (produto == null)
                        produto = retorno.select.FirstOrDefault();
                }
                catch { }
            }
            else
            {
                // When idProduto is zero or negative, the first row is taken. For example, rows A
                // and B give A.
                produto = retorno.select.FirstOrDefault();
            }

            return (produto, retorno.sucesso, retorno.textoRetorno);
        }

        public (List<ProdutoDadosTerminalModel> select, bool sucesso, string textoRetorno) BucarProdutoIntegracao(string codProduto, int tabelaPreco)
        {
            string textoRetorno = string.Empty;
            int retorno = 0;
            var lista = new List<ProdutoDadosTerminalModel>();

            try
            {
                // The product code is first combined with the price table by
                // FormatarCodigoLocalizar, and the literal "Importacao" is passed as a fixed
                // argument.
                var select = _terminalClient.LocalizarProduto(clConfiguracoes.Configuracoes.Usuario,
                    "", "",
                    clConfiguracoes.FormatarCodigoLocalizar(codProduto, tabelaPreco),
                    "Importacao", "",
                    out textoRetorno, out retorno);

                // A return code of 1 yields a null list instead of an empty one, and so does an
                // exception. Callers must check sucesso before using the list.
                if(retorno == 1)
                    return (null, retorno == 0, textoRetorno);

                // A null table or one with no rows gives an empty, non-null list. sucesso still
                // follows the code, so a code of 2 with no rows returns an empty list with sucesso
                // false.
                if (select == null || select.Rows.Count == 0)
                    return (lista, retorno == 0, textoRetorno);

                foreach (System.Data.DataRow linha in select.Rows)
                {
                    // Each DataRow is mapped by the model's constructor, and table order is kept.
                    lista.Add(new ProdutoDadosTerminalModel(linha));
                }

                return (lista, retorno == 0, textoRetorno);
            }
            catch (Exception ex)
            {
                // Setting retorno to 1 makes the tuple's retorno == 0 test false.
                retorno = 1;
                textoRetorno = $"Ocorreu um problema ao consultar os Produtos Detalhes: {ex.Message}";

                return (null, retorno == 0, textoRetorno);
            }
        }

        /// <summary>
        /// A pure pass-through: the out text and number go straight to the caller with no success
        /// test. The third argument is null, as in the other PedidoItensSalvar calls.
        /// </summary>
        public int SalvarProdutoMarket(out string retTexto, out int retNumero, string usuario, int idItem, int idPedido,
                string codVendedor, string codigo, string uCom, decimal vOrig, decimal vUnCom, decimal qtde, string infAdic,
                string descProduto, string categoria, string subcategoria, string setor, string localizacao, string marketCNPJ, int? marketTp, string marketLoja,
                string marketReferenciaId, string variavelSalaoSetor)
            => _terminalClient.PedidoItensSalvarMarket(usuario, idItem, null, idPedido,
                codVendedor, codigo, uCom, vOrig, vUnCom, qtde,
                infAdic, descProduto, categoria, subcategoria, setor, localizacao,
                marketCNPJ, marketTp, marketLoja, marketReferenciaId, variavelSalaoSetor,
                out retTexto, out retNumero);

    }

    /// <summary>
    /// Posts a single payment for an order to the terminal service.
    /// </summary>
    public class PedidoPagamentoService : ServiceHelper
    {
        public (bool, string, byte[]) SalvarPagamento(int idPedido, int idPag, string descPag,
             string usuario, string xNome, decimal valor)
        {
            bool sucesso = false;
            string txtRetorno = string.Empty;
            int retorno;

            // The payment is sent as UTF-8 XML. A blank name is replaced with "Operador".
            var parms = new XElement("Pagamento",
                new XElement("IdPedido", idPedido),
                new XElement("IdPag", idPag),
                new XElement("DescPag", descPag),
                new XElement("Usuario", usuario),
                new XElement("XNome", string.IsNullOrWhiteSpace(xNome) ? "Operador" : xNome),
                new XElement("VPag", valor),
                new XElement("DadosImpressora", "SemDados"),
                new XElement("IndAcao", 'S'));

            // XElement writes the decimal in XML form with a period separator whatever the current
            // culture, for example 12.50m as "12.50". The text is then encoded because
            // evPedidoPagamento takes a byte array.
            byte[] par = Encoding.UTF8.GetBytes(parms.ToString());

            // The initial values of sucesso and txtRetorno are replaced here and just below.
            var bytes = _terminalClient.evPedidoPagamento(par, out txtRetorno, out retorno);

            // A nonzero return code is reported as failure. The bytes returned by the service
            // are still passed through.
            sucesso = retorno == 0;

            return (sucesso, txtRetorno, bytes);
        }
    }
}
