using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clMovimentacao
    {
        /// <summary>
        /// Importação de pedidos e vendas para a movimentação IdMov da sessão IdSessao (os
        /// procedimentos is_Arq6x): sem IdMov a base abre uma movimentação nova. RetXml recebe os
        /// itens devolvidos.
        /// </summary>
        public class Movimentacao_Importacoes : clPropriedades
        {
            /// <summary>Como a venda xIdMovOriginal entra na movimentação (o indAcao de is_Arq61).</summary>
            public enum TpImportacaoVenda
            {
                /// <summary>Os itens de uma comanda.</summary>
                comanda = 'C',
                /// <summary>Os itens de uma venda já feita, para vender de novo.</summary>
                comprar = 'V'
            }

            public Guid? IdSessao { get; set; }
            public Guid? IdMov { get; set; }
            public int IdDest { get; set; }
            public string DocDest { get; set; }
            public int IdTransp { get; set; }
            public int TabPreco { get; set; }
            public int IdVendedor { get; set; }
            public XElement RetXml { get; set; }

            private delegate int Importacao(dbPDVDataContext db, ref XElement retXml, ref string ret, ref Guid? retId);

            private Guid? Registro_Importar(Importacao xImportacao)
            {
                XElement xRetorno = null;
                Guid? xIdMov = Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) => xImportacao(db, ref xRetorno, ref ret, ref retId));
                RetXml = xRetorno;
                if (RetNumero == 0 && xIdMov.HasValue)
                    IdMov = xIdMov;
                return RetNumero == 0 ? IdMov : null;
            }

            /// <summary>Importa a pré-venda online xXml (is_Arq60); devolve a movimentação.</summary>
            public Guid? Registro_ImportacaoPreVendaOnline(string xXml)
            {
                return Registro_Importar((dbPDVDataContext db, ref XElement retXml, ref string ret, ref Guid? retId) =>
                    db.is_Arq60(IdSessao, IdMov, IdDest, DocDest, IdTransp, IdVendedor, TabPreco, XElement.Parse(xXml), Id_Master, Id_LojaMaster, ref retXml, ref ret, ref retId));
            }

            /// <summary>Importa o abastecimento xXml enviado pelo servidor do posto (is_Arq62); devolve a movimentação.</summary>
            public Guid? Registro_ImportacaoPosto(string xXml)
            {
                return Registro_Importar((dbPDVDataContext db, ref XElement retXml, ref string ret, ref Guid? retId) =>
                    db.is_Arq62(IdSessao, IdMov, IdDest, DocDest, IdTransp, IdVendedor, TabPreco, XElement.Parse(xXml), Id_Master, Id_LojaMaster, ref retXml, ref ret, ref retId));
            }

            /// <summary>Importa o pedido xXml da Touchone (is_Arq65); devolve a movimentação.</summary>
            public Guid? Registro_ImportacaoPedidoTouchone(string xXml)
            {
                return Registro_Importar((dbPDVDataContext db, ref XElement retXml, ref string ret, ref Guid? retId) =>
                    db.is_Arq65(IdSessao, IdMov, IdDest, DocDest, IdTransp, IdVendedor, TabPreco, XElement.Parse(xXml), Id_Master, Id_LojaMaster, ref retXml, ref ret, ref retId));
            }

            /// <summary>Traz para a movimentação os itens da venda xIdMovOriginal (is_Arq61); devolve a movimentação.</summary>
            public Guid? Registro_ImportacaoVendaPDV(TpImportacaoVenda xTpImportacao, Guid? xIdMovOriginal)
            {
                return Registro_Importar((dbPDVDataContext db, ref XElement retXml, ref string ret, ref Guid? retId) =>
                    db.is_Arq61((char)xTpImportacao, IdSessao, IdMov, xIdMovOriginal, Id_Master, IdVendedor, IdDest, DocDest, IdTransp, TabPreco, Id_Master, Id_LojaMaster,
                                ref retXml, ref ret, ref retId));
            }
        }

        /// <summary>
        /// Importação dos produtos de uma NF-e de compra: a conferência dos itens
        /// (sp_tbMovProdImportacaoNFe) e a confirmação (sp_evMovProdImpNFe).
        /// </summary>
        public class Movimentacao_ImportacaoNFe : clPropriedades
        {
            /// <summary>
            /// Os itens da nota xNFe com os produtos da loja que lhes correspondem; xDadosEmissao recebe
            /// os dados da nota (indStatusImportacao 1 quando já foi importada). Null (RetNumero 1)
            /// quando a base recusa a nota.
            /// </summary>
            public XElement Registro_ImportacaoProcedure(XElement xNFe, ref XElement xDadosEmissao)
            {
                XElement xDados = null, xItens = null;
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref int? retId) =>
                    db.sp_tbMovProdImportacaoNFe(xNFe, Id_Master, ref xDados, ref xItens, ref ret, ref retId));
                xDadosEmissao = xDados;
                return RetNumero == 0 ? xItens : null;
            }

            /// <summary>Importa os itens conferidos xProdutos; RetTexto traz a mensagem da base também no sucesso.</summary>
            public void Registro_ConfirmarImportacao(XElement xProdutos)
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref int? retId) =>
                    db.sp_evMovProdImpNFe(xProdutos, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }
        }
    }
}
