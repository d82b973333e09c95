/*
 * Checks the padding helpers that lay out fixed-width receipt and display lines. It covers
 * single-line padding to a width with truncation, choosing the padding by orientation, and word
 * wrapping where only the last line takes the alignment.
 */
using System;
using TorleRix.Util;
using Xunit;

namespace TorleRix.Util.Tests;

public class AlinhamentoTests
{
    [Fact]
    public void LinhasDoCupomTemALarguraPedidaECortamOExcesso()
    {
        Assert.Equal("ABC   ", Alinhamento.AlinhaEsquerda("ABC", " ", 6));
        Assert.Equal("000012", Alinhamento.AlinhaDireita("12", "0", 6));
        Assert.Equal(" AB  ", Alinhamento.AlinhaCentro("AB", " ", 5));
        // Text longer than the width is cut to its first characters whatever the side, so
        // right-aligning the 7-character "ABCDEFG" at width 4 keeps "ABCD", not the tail.
        Assert.Equal("ABCD", Alinhamento.AlinhaDireita("ABCDEFG", " ", 4));
        Assert.Equal("", Alinhamento.AlinhaEsquerda("", " ", 4));
        // A one-character text padded with that same character fills the whole width, which gives
        // a ruler of 5 dashes.
        Assert.Equal("-----", Alinhamento.AlinhaEsquerda("-", "-", 5));
        Assert.Equal("    1,50", "1,50".AlinhaDireita(" ", 8));
    }

    [Fact]
    public void OrientacoesDosDisplaysEDoCupom()
    {
        Assert.Equal("  OI  ", Alinhamento.Alinha(Alinhamento.Orientacao.Centralizado, "OI", 6));
        Assert.Equal("OI    ", Alinhamento.Alinha(Alinhamento.Orientacao.Left, "OI", 6));
        Assert.Equal("OI    ", Alinhamento.Alinha(Alinhamento.Orientacao.Justificado, "OI", 6));
        Assert.Equal("OI    ", Alinhamento.Alinha(Alinhamento.Orientacao.Marquee, "OI", 6));
        // A negative width returns the text untouched, with no padding or cutting.
        Assert.Equal("ABC", Alinhamento.Alinha(Alinhamento.Orientacao.Direita, "ABC", -1));
    }

    [Fact]
    public void QuebraPorPalavraAlinhaSoAUltimaLinha()
    {
        string xTexto = Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Direita, "PAGAMENTO EM DINHEIRO A VISTA", 12);
        string[] xLinhas = xTexto.Split(new[] { Environment.NewLine }, StringSplitOptions.None);

        // Words are packed greedily into 12 columns. Only the final line "VISTA" is right-aligned;
        // the earlier lines stay left with trailing spaces, as in "DINHEIRO A  ".
        Assert.Equal(new[] { "PAGAMENTO EM", "DINHEIRO A  ", "       VISTA" }, xLinhas);
        Assert.Equal("   TOTAL    ", Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Centro, "TOTAL", 12));
        // Blank lines in the input are dropped, so the two line breaks between A and B collapse
        // into one.
        Assert.Equal("A" + Environment.NewLine + "B", Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "A" + Environment.NewLine + Environment.NewLine + "B", 1));
    }

    [Fact]
    public void QuebraPorPalavraGuardaTodoOTexto()
    {
        string[] xLinhas = Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, "REFRIGERANTE 2 LITROS", 7)
            .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

        Assert.Equal(new[] { "REFRIGE", "RANTE 2", "LITROS " }, xLinhas);
        Assert.Equal("", Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, Environment.NewLine + Environment.NewLine, 7));
    }
}
