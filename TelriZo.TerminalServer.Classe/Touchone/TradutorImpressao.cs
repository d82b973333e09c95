/*
 * Turns a list of orders into one printable text by filling a marked-up ticket layout once per
 * order and joining the results in list order. For each order, ImpressaoSetor first expands every
 * product block through Produto, which in turn expands its sub-item blocks. Only then does it fill
 * the order's own marks. Preencher does the plain mark replacement at every level, and Numero
 * formats quantities. Because the inner levels run first, a mark that an inner level does not
 * know, such as {Numero} inside a product block, survives and is later filled with the order's
 * value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Touchone.Shared.ImpressaoSetor
{
    /// <summary>
    /// Only Cancelado changes the output: it prints as CANCELADO in {Status}, while Novo prints
    /// nothing.
    /// </summary>
    public enum TpStatus
    {
        Novo,
        Cancelado
    }

    /// <summary>
    /// Source of the Cliente marks; an order with a null Cliente leaves all of them empty.
    /// </summary>
    public class Cliente
    {
        public string Nome { get; set; }
        public string Documento { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Referencia { get; set; }
        public string CEP { get; set; }
    }

    public class SubItem
    {
        public decimal Quantidade { get; set; }
        public string Descricao { get; set; }
    }

    public class Produto
    {
        public string Codigo { get; set; }
        public DateTime? DataLancamento { get; set; }
        public string Descricao { get; set; }
        public string Medida { get; set; }
        public string NItem { get; set; }
        public string Observacao { get; set; }
        public decimal Quantidade { get; set; }
        public TpStatus Status { get; set; }
        public decimal Valor { get; set; }
        public string Vendedor { get; set; }
        public string Setor { get; set; }
        /// <summary>
        /// May be null; each {SubItens} block of the product then disappears with no output.
        /// </summary>
        public List<SubItem> SubItens { get; set; }
    }

    public class Pedido
    {
        public Cliente Cliente { get; set; }
        public string Comanda { get; set; }
        public DateTime Data { get; set; }
        public string Identificador { get; set; }
        public string Mesa { get; set; }
        public string Numero { get; set; }
        public string Observacao { get; set; }
        public string PosicaoMesa { get; set; }
        public string Serie { get; set; }
        public string Tipo { get; set; }
        public string Vendedor { get; set; }
        public string SenhaCupom { get; set; }
        public string Loja { get; set; }
        public string Documento { get; set; }
        /// <summary>
        /// May be null; each {Produtos} block then disappears from the ticket.
        /// </summary>
        public List<Produto> Produtos { get; set; }
    }

    /// <summary>
    /// Fills the downloaded sector-ticket layout once for each order. The layout is printer text with
    /// marks: {Numero} {Serie} {Comanda} {Mesa} {Identificador} {Tipo} {Vendedor} {SenhaCupom}
    /// {PosicaoMesa} {Observacao} {Data} {Loja} {Documento} of the order, {ClienteNome}
    /// {ClienteDocumento} {ClienteLogradouro} {ClienteNumero} {ClienteComplemento} {ClienteReferencia}
    /// {ClienteCEP} of its customer (empty without one); a block {Produtos}...{/Produtos} repeated for
    /// each product, with {Codigo} {Descricao} {Quantidade} {Medida} {Valor} {Vendedor} {Setor} {NItem}
    /// {Observacao} {Status} {DataLancamento}; inside it {SubItens}...{/SubItens} with {Quantidade}
    /// {Descricao}; and {Linha}, a dashed line as wide as the ticket.
    /// </summary>
    public static class TradutorImpressao
    {
        /// <summary>
        /// The lazy .*? pairs each opening mark with the nearest closing one, so several separate
        /// blocks in one layout are each expanded, and Singleline lets a block span line breaks. A
        /// {Produtos} with no closing mark is not matched and stays in the text.
        /// </summary>
        private static readonly Regex BlocoProdutos = new Regex(@"\{Produtos\}(.*?)\{/Produtos\}", RegexOptions.Singleline);
        private static readonly Regex BlocoSubItens = new Regex(@"\{SubItens\}(.*?)\{/SubItens\}", RegexOptions.Singleline);

        public static string ImpressaoSetor(string template, List<Pedido> pedidos, int colunas)
        {
            var retorno = new StringBuilder();
            foreach (var pedido in pedidos)
            {
                // The whole match, markers included, is replaced by the inner text filled once per
                // product and concatenated; two products give the block body twice, with no
                // separator between them.
                string texto = BlocoProdutos.Replace(template, m => string.Concat((pedido.Produtos ?? new List<Produto>()).Select(p => Produto(m.Groups[1].Value, p, colunas))));
                texto = Preencher(texto, colunas, new Dictionary<string, string>
                {
                    ["Numero"] = pedido.Numero,
                    ["Serie"] = pedido.Serie,
                    ["Comanda"] = pedido.Comanda,
                    ["Mesa"] = pedido.Mesa,
                    ["Identificador"] = pedido.Identificador,
                    ["Tipo"] = pedido.Tipo,
                    ["Vendedor"] = pedido.Vendedor,
                    ["SenhaCupom"] = pedido.SenhaCupom,
                    ["PosicaoMesa"] = pedido.PosicaoMesa,
                    ["Observacao"] = pedido.Observacao,
                    ["Data"] = pedido.Data.ToString("dd/MM/yyyy HH:mm"),
                    ["Loja"] = pedido.Loja,
                    ["Documento"] = pedido.Documento,
                    ["ClienteNome"] = pedido.Cliente?.Nome,
                    ["ClienteDocumento"] = pedido.Cliente?.Documento,
                    ["ClienteLogradouro"] = pedido.Cliente?.Logradouro,
                    ["ClienteNumero"] = pedido.Cliente?.Numero,
                    ["ClienteComplemento"] = pedido.Cliente?.Complemento,
                    ["ClienteReferencia"] = pedido.Cliente?.Referencia,
                    ["ClienteCEP"] = pedido.Cliente?.CEP
                });
                // Nothing is put between orders, so any break between tickets must come from the
                // layout itself.
                retorno.Append(texto);
            }
            return retorno.ToString();
        }

        private static string Produto(string bloco, Produto produto, int colunas)
        {
            // Sub-items are filled before the product, so inside the sub-item block {Quantidade}
            // and {Descricao} take the sub-item values; marks it leaves, such as {Codigo}, get the
            // product's values in the next step.
            string texto = BlocoSubItens.Replace(bloco, m => string.Concat((produto.SubItens ?? new List<SubItem>()).Select(s =>
                Preencher(m.Groups[1].Value, colunas, new Dictionary<string, string>
                {
                    ["Quantidade"] = Numero(s.Quantidade),
                    ["Descricao"] = s.Descricao
                }))));
            return Preencher(texto, colunas, new Dictionary<string, string>
            {
                ["Codigo"] = produto.Codigo,
                ["Descricao"] = produto.Descricao,
                ["Quantidade"] = Numero(produto.Quantidade),
                ["Medida"] = produto.Medida,
                ["Valor"] = produto.Valor.ToString("0.00", CultureInfo.GetCultureInfo("pt-BR")),
                ["Vendedor"] = produto.Vendedor,
                ["Setor"] = produto.Setor,
                ["NItem"] = produto.NItem,
                ["Observacao"] = produto.Observacao,
                ["Status"] = produto.Status == TpStatus.Cancelado ? "CANCELADO" : "",
                ["DataLancamento"] = produto.DataLancamento?.ToString("dd/MM/yyyy HH:mm")
            });
        }

        /// <summary>
        /// Replaces every occurrence of each key's mark in turn and prints null values as empty.
        /// Because the text is rescanned for each key, a value that itself contains the mark of a
        /// key handled later gets filled too. {Linha} becomes colunas dashes, so 3 gives ---, and a
        /// negative colunas makes the string constructor throw.
        /// </summary>
        private static string Preencher(string texto, int colunas, Dictionary<string, string> campos)
        {
            foreach (var campo in campos)
                texto = texto.Replace("{" + campo.Key + "}", campo.Value ?? string.Empty);
            return texto.Replace("{Linha}", new string('-', colunas));
        }

        /// <summary>
        /// Up to three decimals, trailing zeros dropped, comma as separator: 3 prints as 3, 2.5 as
        /// 2,5 and 0.125 as 0,125.
        /// </summary>
        private static string Numero(decimal valor)
        {
            return valor.ToString("0.###", CultureInfo.GetCultureInfo("pt-BR"));
        }
    }
}
