/*
 * Bundles six get-only section builders, Cabecalho through DadosCliente, so one object supplies
 * every section's StringBuilder to a caller.
 */
namespace TelriZo.TerminalServer.Classe.code.Impressao
{
    public interface IImpressao
    {
        IImpressaoCabecalho Cabecalho { get; }
        IImpressaoDetalhesPedido DetalhePedido { get; }
        IImpressaoProdutos Produto { get; }
        IImpressaoVendedor Vendedor { get; }
        IImpressaoDadosComandaMesa ComandaMesa { get; }
        IImpressaoDadosCliente DadosCliente { get; }
    }
}
