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
        public partial class Movimentacao_Sessao
        {
            public DateTime? DataAbertura { get; set; }

            /// <summary>
            /// Localiza a sessão ainda não fechada do caixa IdCaixa (dbo.fn_tbMovSessoes, com
            /// xIdUsuario) e carrega IdSessao e DataAbertura; sem sessão aberta, RetNumero 1.
            /// </summary>
            public void Registro_LocalizarAberta(int xIdUsuario)
            {
                Procedimentos.Localizar(this, db => db.fn_tbMovSessoes(null, null, null, xIdUsuario)
                                                      .Where(tb => tb.mov_idCaixa == this.IdCaixa && tb.mov_dFechamento == null)
                                                      .OrderByDescending(tb => tb.mov_dAbertura).FirstOrDefault(), xret =>
                {
                    IdSessao = xret.mov_idSessao;
                    DataAbertura = xret.mov_dAbertura;
                });
            }
        }

        /// <summary>
        /// Lançamentos de valores de uma sessão do caixa (tbMovSessoesValores): abertura,
        /// sangria, suprimento, despesa, receita, fechamento.
        /// </summary>
        public class Movimentacao_Sessao_Valor : clPropriedades
        {
            /// <summary>Um lançamento da sessão (dbo.fn_tbMovSessoesValores).</summary>
            public class fn_tbMovSessoesValores
            {
                public Guid IdValor { get; set; }
                public int IdPag { get; set; }
                public string DescPag { get; set; }
                public decimal VLanc { get; set; }
                public XElement XmlAdic { get; set; }
                public DateTime DInsert { get; set; }
            }

            public Guid? IdValor { get; set; }
            public Guid? IdSessao { get; set; }
            public int IdCaixa { get; set; }
            public int IdPag { get; set; }
            public int IdOperador { get; set; }
            public int IdResponsavel { get; set; }
            public int TpLancamento { get; set; }
            public decimal VLanc { get; set; }
            public string Observacao { get; set; }
            public XElement XmlAdic { get; set; }

            /// <summary>Grava o lançamento (sp_tbMovSessoesValores, ação 'S'); sem IdValor é um lançamento novo, cujo id IdValor recebe.</summary>
            public void Registro_Salvar()
            {
                Guid? xId = Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbMovSessoesValores('S', IdValor, IdSessao, IdCaixa > 0 ? IdCaixa : (int?)null, IdPag, IdOperador, IdResponsavel > 0 ? IdResponsavel : (int?)null, TpLancamento, VLanc,
                                              Observacao, XmlAdic, Id_Master, Id_LojaMaster, ref ret, ref retId));
                if (RetNumero == 0 && xId.HasValue)
                    IdValor = xId;
            }

            /// <summary>Carrega o lançamento IdValor; sem ele, RetNumero 1.</summary>
            public void Registro_LocalizarId()
            {
                Procedimentos.Localizar(this, db => db.tbMovSessoesValores.FirstOrDefault(tb => tb.mov_idValor == this.IdValor), xret =>
                {
                    IdValor = xret.mov_idValor;
                    IdSessao = xret.mov_idSessao;
                    IdPag = xret.mov_idPag;
                    IdOperador = xret.mov_idOperador;
                    IdResponsavel = Converte.CInt(xret.mov_idResponsavel);
                    TpLancamento = xret.mov_tpLancamento;
                    VLanc = xret.mov_vLanc;
                    Observacao = Converte.CString(xret.mov_obs);
                    XmlAdic = xret.mov_xmlAdic;
                });
            }

            /// <summary>Os lançamentos do tipo TpLancamento da sessão IdSessao, em ordem de sequência; null quando a consulta falha.</summary>
            public List<fn_tbMovSessoesValores> Registro_LocalizarSessoesValores()
            {
                return Procedimentos.Consultar(this, db => db.fn_tbMovSessoesValores(IdSessao, TpLancamento).OrderBy(tb => tb.mov_nSeq).ToList()
                    .Select(tb => new fn_tbMovSessoesValores
                    {
                        IdValor = tb.mov_idValor,
                        IdPag = tb.mov_idPag,
                        DescPag = tb.mov_descPag,
                        VLanc = tb.mov_vLanc,
                        XmlAdic = tb.mov_xmlAdic,
                        DInsert = tb.sys_dInsert
                    }).ToList(), null);
            }

            /// <summary>
            /// Quantos lançamentos do tipo xTpLancamento já existem, para numerar o comprovante:
            /// com xTpNroSequencial 0, os da sessão xIdSessao; com outro valor, os de todas as sessões
            /// do caixa dessa sessão. Uma consulta que falha dá 0.
            /// </summary>
            public int Registro_RetCountBD(Guid? xIdSessao, int xTpLancamento, int xTpNroSequencial)
            {
                return Procedimentos.Consultar(this, db =>
                {
                    if (xTpNroSequencial == 0)
                        return db.tbMovSessoesValores.Count(tb => tb.mov_idSessao == xIdSessao && tb.mov_tpLancamento == xTpLancamento);
                    return (from v in db.tbMovSessoesValores
                            join s in db.tbMovSessoes on v.mov_idSessao equals s.mov_idSessao
                            where v.mov_tpLancamento == xTpLancamento
                               && s.mov_idCaixa == db.tbMovSessoes.Where(x => x.mov_idSessao == xIdSessao).Select(x => x.mov_idCaixa).FirstOrDefault()
                            select v).Count();
                }, 0);
            }

            /// <summary>
            /// True quando retirar xValor da forma xIdPag deixa o saldo dela na gaveta da sessão
            /// (dbo.fn_retMovSessaoValorGaveta) negativo.
            /// </summary>
            public bool Registro_VerificaValorNegativoCaixa(Guid? xIdSessao, int xIdPag, decimal xValor)
            {
                decimal xSaldo = Procedimentos.Consultar(this, db => db.fn_retMovSessaoValorGaveta(xIdSessao, xIdPag).GetValueOrDefault(), 0m);
                return xSaldo - Math.Abs(xValor) < 0;
            }
        }
    }
}
