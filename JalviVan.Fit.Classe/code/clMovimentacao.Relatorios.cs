using TorleRix.Util;
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clMovimentacao
    {
        public partial class Movimentacao_Sessao
        {
            /// <summary>
            /// Leitura de caixa da sessão IdSessao (dbo.ff_xmlRelatorioSessao) com as partes escolhidas,
            /// em texto de xColunas colunas; vazio quando a base não devolve nada.
            /// </summary>
            public string Registro_RelatorioSessao(int xColunas, bool xDetalhado, bool xProdutos, bool xSubcategoria, bool xVendedores, bool xVendedoresItem, bool xCancelamentos, bool xEncerrantes)
            {
                return TextoImpressao(Procedimentos.Consultar(this, db => db.ff_xmlRelatorioSessao(IdSessao, xDetalhado, xProdutos, xSubcategoria, xVendedores, xVendedoresItem,
                                                                                                     xCancelamentos, xEncerrantes), null), xColunas);
            }
        }

        public partial class Movimentacao_Dados
        {
            public partial class Impressao
            {
                /// <summary>
                /// Ticket de consumação da movimentação xIdMov (dbo.fn_retImpTicketConsumacao) em texto de
                /// xColunas colunas; vazio quando a base não devolve nada.
                /// </summary>
                public string Registro_ImprimirTicketConsumacao(Guid? xIdMov, int xColunas)
                {
                    return TextoImpressao(Procedimentos.Consultar(this, db => db.fn_retImpTicketConsumacao(xIdMov), null), xColunas);
                }
            }
        }

        /// <summary>
        /// Texto de impressão de um XML da base: um elemento com filhos abre uma seção com o nome
        /// centrado e a fecha com um traço; cada atributo e cada texto sai numa linha com o nome à
        /// esquerda e o valor à direita (o que não cabe na largura quebra nas linhas seguintes).
        /// </summary>
        internal static string TextoImpressao(XElement xXml, int xColunas)
        {
            StringBuilder sb = new StringBuilder();
            if (xXml != null)
                TextoImpressao(xXml, xColunas, sb);
            return sb.ToString();
        }

        private static void TextoImpressao(XElement xElemento, int xColunas, StringBuilder sb)
        {
            if (xElemento.HasElements)
                sb.AppendLine(Alinhamento.AlinhaCentro(" " + xElemento.Name.LocalName.ToUpper() + " ", "-", xColunas));
            foreach (XAttribute xAtributo in xElemento.Attributes().Where(a => !a.IsNamespaceDeclaration))
                sb.AppendLine(LinhaImpressao(xAtributo.Name.LocalName, xAtributo.Value, xColunas));
            if (!xElemento.HasElements && !string.IsNullOrWhiteSpace(xElemento.Value))
                sb.AppendLine(LinhaImpressao(xElemento.Name.LocalName, xElemento.Value, xColunas));
            foreach (XElement xFilho in xElemento.Elements())
                TextoImpressao(xFilho, xColunas, sb);
            if (xElemento.HasElements)
                sb.AppendLine(Alinhamento.AlinhaEsquerda("-", "-", xColunas));
        }

        private static string LinhaImpressao(string xNome, string xValor, int xColunas)
        {
            xValor = xValor.Trim();
            if (xNome.Length + 1 + xValor.Length > xColunas)
                return Alinhamento.AlinhamentoMultiLinhasNovo(Alinhamento.Orientacao.Esquerda, xNome + " " + xValor, xColunas);
            return Alinhamento.AlinhaEsquerda(xNome, " ", xColunas - xValor.Length) + xValor;
        }
    }
}
