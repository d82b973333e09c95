/*
 * Tests the word wrap in Alinhamento. Text made only of line breaks gives an empty string, in both
 * the current and the obsolete method. Wrapping at a column width keeps every character.
 */
using System;
using System.Linq;
using JalviVan.Ecommerce.Controls.Code;
using Xunit;

namespace Ecommerce.Tests
{
    /// <summary>The word wrap the order tickets use (020 Code/ListViewLayoutManager.cs).</summary>
    public class ListViewLayoutManagerTests
    {
        /// <summary>The printed lines, leaving out blank ones.</summary>
        private static string[] Linhas(string texto, int colunas) =>
            Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, texto, colunas)
                .Split(new[] { Environment.NewLine }, StringSplitOptions.None).Where(l => l.Trim().Length > 0).ToArray();

        [Fact]
        public void TextoSoComQuebrasDeLinha_DaTextoVazio()
        {
            string quebras = Environment.NewLine + Environment.NewLine;

            // CS0612 is the obsolete-member warning, turned off only around the call to the old
            // method.
            Assert.Equal("", Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, quebras, 10));
#pragma warning disable CS0612
            Assert.Equal("", Alinhamento.AlinhamentoMultiLinhas(Alinhamento.Orientacao.Esquerda, quebras, 10));
#pragma warning restore CS0612
        }

        [Fact]
        public void QuebraPorPalavra_NaoPerdeTexto()
        {
            // At width 3, every pair of one-letter words plus their space fills a line exactly.
            Assert.Equal(new[] { "a b", "c d", "e f", "g h" }, Linhas("a b c d e f g h", 3));
            // At width 7 the long word is cut after seven letters; "RANTE 2" then fills a line,
            // and the last line is padded to seven characters.
            Assert.Equal(new[] { "REFRIGE", "RANTE 2", "LITROS " }, Linhas("REFRIGERANTE 2 LITROS", 7));
        }
    }
}
