using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clMovimentacao
    {
        public partial class Movimentacao_Pagamento
        {
            public Guid? IdFaturaPag { get; set; }
            public int IdPag { get; set; }
            public int IdPlano { get; set; }
            public int QParc { get; set; }
            public decimal? VDesc { get; set; }
            public decimal? VAcresc { get; set; }
            public decimal VPago { get; set; }
            /// <summary>Troco do pagamento, calculado na tela; não é gravado.</summary>
            public decimal VTroco { get; set; }
            /// <summary>A transação (IdFaturaTef) do pagamento, carregada por Registro_LocalizarFaturaPag.</summary>
            public Guid? IdTef { get; set; }

            /// <summary>Grava o pagamento na fatura IdFatura (sp_tbMovFaturaPags, ação 'S'); IdFaturaPag recebe o id gravado.</summary>
            public void Registro_Salvar()
            {
                Guid? xId = Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbMovFaturaPags('S', IdFaturaPag, IdFatura, IdPag, IdPlano > 0 ? IdPlano : (int?)null, QParc, VDesc, VAcresc, VPago, Id_Master, Id_LojaMaster, ref ret, ref retId));
                if (RetNumero == 0 && xId.HasValue)
                    IdFaturaPag = xId;
            }

            /// <summary>Exclui o pagamento IdFaturaPag (sp_tbMovFaturaPags, ação 'D').</summary>
            public void Registro_Deletar()
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbMovFaturaPags('D', IdFaturaPag, null, null, null, null, null, null, null, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>Carrega o pagamento IdFaturaPag; sem ele, RetNumero 1.</summary>
            public void Registro_LocalizarID()
            {
                Procedimentos.Localizar(this, db =>
                {
                    tbMovFaturaPags xPag = db.tbMovFaturaPags.FirstOrDefault(tb => tb.fat_idFaturaPag == this.IdFaturaPag);
                    return xPag == null ? null : new { Pag = xPag, Dados = db.fn_tbMovFaturaPags(null, null, this.IdFaturaPag).FirstOrDefault() };
                }, xret =>
                {
                    IdFaturaPag = xret.Pag.fat_idFaturaPag;
                    IdFatura = xret.Pag.fat_idFatura;
                    IdPag = xret.Pag.fat_idPag;
                    IdPlano = Converte.CInt(xret.Pag.fat_idPlano);
                    VPago = xret.Pag.fat_vPago;
                    QParc = xret.Dados == null ? 0 : xret.Dados.fat_qtdParcelas;
                    VDesc = xret.Dados?.fat_vDesc;
                    VAcresc = xret.Dados?.fat_vAcresc;
                });
            }

            /// <summary>Carrega o pagamento IdFaturaPag e, em IdTef, a sua transação mais recente (nula quando não há).</summary>
            public void Registro_LocalizarFaturaPag()
            {
                Registro_LocalizarID();
                if (RetNumero == 1)
                    return;
                IdTef = Procedimentos.Consultar(this, db => db.tbMovFaturaTefs.Where(tb => tb.fat_idFaturaPag == this.IdFaturaPag)
                                                                   .OrderByDescending(tb => tb.fat_numeroTef).Select(tb => (Guid?)tb.fat_idFaturaTef).FirstOrDefault(), null);
            }

            /// <summary>A movimentação do pagamento IdFaturaPag; nula quando não é localizado.</summary>
            public Guid? Registro_LocalizarIDMov()
            {
                return Procedimentos.Consultar(this, db => (from p in db.tbMovFaturaPags
                                                            join f in db.tbMovFaturas on p.fat_idFatura equals f.fat_idFatura
                                                            where p.fat_idFaturaPag == this.IdFaturaPag
                                                            select (Guid?)f.fat_idMov).FirstOrDefault(), null);
            }

            /// <summary>
            /// Opções de parcelamento (dbo.fn_retFatOp) da forma xIdPag e plano xIdPlano para o valor
            /// informado na fatura, com os totais de desconto e acréscimo (vTotDesc, vTotAcresc) e os
            /// valores vPagamento e vBase. Null quando a consulta falha.
            /// </summary>
            public DataTable Registro_Retorna_Opcoes_Pagamento(Guid? xIdFatura, decimal xValor, decimal? xDesc, decimal? xAcresc, int xIdPag, int xIdPlano)
            {
                return Procedimentos.Consultar(this, db => Procedimentos.Tabela(db, db.fn_retFatOp(xIdFatura, xValor, xDesc, xAcresc)
                                                                                     .Where(tb => tb.idPag == xIdPag && (tb.idPlano ?? 0) == xIdPlano)
                                                                                     .OrderBy(tb => tb.qParc)), null);
            }

            /// <summary>Pagamentos da movimentação com a forma e o cliente (dbo.fc_retPagamentoDados).</summary>
            public List<fc_retPagamentoDadosResult> Registro_RetornaPagamentoDados(Guid? xIdMov)
            {
                return Procedimentos.Consultar(this, db => db.fc_retPagamentoDados(xIdMov).ToList(), new List<fc_retPagamentoDadosResult>());
            }

            /// <summary>Grava nas faturas da movimentação o tipo e o número definitivos (sp_evMovFaturas, ação 'A').</summary>
            public void Registro_FaturarNNfce(Guid? xIdMov, int xTpMov, int xNNf)
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_evMovFaturas('A', xIdMov, xTpMov, xNNf, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>Exclui as faturas e os pagamentos da movimentação (sp_evMovFaturas, ação 'D').</summary>
            public void Registro_ForcarDeletarFaturas(Guid? xIdMov)
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_evMovFaturas('D', xIdMov, null, null, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            public partial class Faturas
            {
                public Guid? IdFatura { get; set; }
                public Guid? IdSessao { get; set; }

                /// <summary>
                /// Totais da última operação da sessão (dbo.fn_tbMovFaturaVPag).
                /// </summary>
                public class fn_tbMovFaturaVPag
                {
                    public Guid IdMov { get; set; }
                    public int TpMov { get; set; }
                    public string DescTpMov { get; set; }
                    public int Nnf { get; set; }
                    public decimal VFinal { get; set; }
                    public decimal VPago { get; set; }
                    public decimal VTroco { get; set; }
                }

                /// <summary>A última operação paga da sessão IdSessao; null quando não há ou a consulta falha.</summary>
                public fn_tbMovFaturaVPag Registro_LocalizarFaturaVPag()
                {
                    return Procedimentos.Consultar(this, db => db.fn_tbMovFaturaVPag(IdSessao).OrderByDescending(tb => tb.sys_dUpdate).ToList()
                        .Select(tb => new fn_tbMovFaturaVPag
                        {
                            IdMov = tb.mov_idMov,
                            TpMov = tb.mov_tpMov,
                            DescTpMov = tb.mov_descTpMov,
                            Nnf = tb.mov_nnf,
                            VFinal = tb.mov_vFinal,
                            VPago = tb.mov_vPago,
                            VTroco = tb.mov_vTroco
                        }).FirstOrDefault(), null);
                }

                /// <summary>
                /// Troco da fatura IdFatura como vale (xVale, sp_evMovFaturaTroco ação 'S') ou em dinheiro
                /// (ação 'D', desfaz o vale).
                /// </summary>
                public void Registro_AlterarTipoTroco(bool xVale)
                {
                    Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                        db.sp_evMovFaturaTroco(xVale ? 'S' : 'D', IdFatura, Id_Master, Id_LojaMaster, ref ret, ref retId));
                }
            }

            /// <summary>
            /// Transação (TEF, QR Code, vale...) de um pagamento (tbMovFaturaTefs). IndStatus segue
            /// S2PayEnums.IndStatusPagamento: 0 em aberto, 1 confirmada, 2 estornada, 3 confirmação
            /// pendente, 4 estorno pendente, 5 estorno em aberto, 6 confirmação do estorno pendente,
            /// 7 ignorada.
            /// </summary>
            public class Fatura_Tefs : clPropriedades
            {
                /// <summary>Situações de uma transação ainda não resolvida.</summary>
                private static readonly int[] StatusPendentes = { 0, 3, 4, 5, 6 };

                public Guid? IdFaturaTef { get; set; }
                public Guid? IdFaturaPag { get; set; }
                public int TpTransacao { get; set; }
                public int TpComando { get; set; }
                public string IdTef { get; set; }
                public string CodNSU { get; set; }
                public string CodAut { get; set; }
                public DateTime? DRetorno { get; set; }
                public string CodControle { get; set; }
                public string MsgOperador { get; set; }
                public string ViaCliente { get; set; }
                public string ViaEstabelecimento { get; set; }
                public int TpConfirmacao { get; set; }
                public string NumCartao { get; set; }
                public string Bandeira { get; set; }
                public string Rede { get; set; }
                public string Financiamento { get; set; }
                public DateTime DataTransacao { get; set; }
                public int NumeroTef { get; set; }
                public int IndStatus { get; set; }
                public string ArqRetorno { get; set; }
                /// <summary>Nas linhas de Registro_Localizar_ListTef: o comando (TpComando) da transação.</summary>
                public int RetTpComunicacao { get; set; }
                /// <summary>Nas linhas de Registro_Localizar_ListTef: o id da transação no TEF (IdFaturaTef).</summary>
                public Guid? RetIdTef { get; set; }

                private void Preencher(tbMovFaturaTefs xret)
                {
                    IdFaturaTef = xret.fat_idFaturaTef;
                    IdFaturaPag = xret.fat_idFaturaPag;
                    TpTransacao = xret.fat_tpTransacao;
                    TpComando = xret.fat_tpComando;
                    IdTef = xret.fat_idTef;
                    CodNSU = xret.fat_codNSU;
                    CodAut = xret.fat_codAut;
                    DRetorno = xret.fat_dRetorno;
                    CodControle = xret.fat_codControle;
                    MsgOperador = xret.fat_msgOperador;
                    ViaCliente = xret.fat_viaCliente;
                    ViaEstabelecimento = xret.fat_viaEstabelecimento;
                    TpConfirmacao = Converte.CInt(xret.fat_tpConfirmacao);
                    NumCartao = xret.fat_numCartao;
                    Bandeira = xret.fat_bandeira;
                    Rede = xret.fat_rede;
                    Financiamento = xret.fat_financiamento;
                    DataTransacao = xret.fat_dataTransacao.GetValueOrDefault();
                    NumeroTef = xret.fat_numeroTef;
                    IndStatus = xret.fat_indStatus;
                    ArqRetorno = xret.fat_arqRetorno;
                }

                private Fatura_Tefs Copia(tbMovFaturaTefs xret)
                {
                    Fatura_Tefs xTef = new Fatura_Tefs { StringConexao = StringConexao, Id_Master = Id_Master, Id_LojaMaster = Id_LojaMaster };
                    xTef.Preencher(xret);
                    xTef.RetIdTef = xret.fat_idFaturaTef;
                    xTef.RetTpComunicacao = xret.fat_tpComando;
                    return xTef;
                }

                private void Registro_Localizar(Func<IQueryable<tbMovFaturaTefs>, IQueryable<tbMovFaturaTefs>> xFiltro)
                {
                    Procedimentos.Localizar(this, db => xFiltro(db.tbMovFaturaTefs).FirstOrDefault(), Preencher);
                }

                /// <summary>Carrega a transação IdFaturaTef; sem ela, RetNumero 1.</summary>
                public void Registro_LocalizarID()
                {
                    Registro_Localizar(tb => tb.Where(x => x.fat_idFaturaTef == this.IdFaturaTef));
                }

                /// <summary>Carrega a transação mais recente do pagamento IdFaturaPag; sem ela, RetNumero 1.</summary>
                public void Registro_LocalizarFaturaPag()
                {
                    Registro_Localizar(tb => tb.Where(x => x.fat_idFaturaPag == this.IdFaturaPag).OrderByDescending(x => x.fat_numeroTef));
                }

                /// <summary>Carrega a transação mais recente do pagamento IdFaturaPag na situação IndStatus.</summary>
                public void Registro_LocalizarFaturaPagStatus()
                {
                    Registro_Localizar(tb => tb.Where(x => x.fat_idFaturaPag == this.IdFaturaPag && x.fat_indStatus == this.IndStatus).OrderByDescending(x => x.fat_numeroTef));
                }

                /// <summary>Carrega a primeira transação do pagamento IdFaturaPag (a do pagamento, não a de um estorno).</summary>
                public void Registro_LocalizarIDOriginal()
                {
                    Registro_Localizar(tb => tb.Where(x => x.fat_idFaturaPag == this.IdFaturaPag).OrderBy(x => x.fat_numeroTef));
                }

                /// <summary>As transações do pagamento IdFaturaPag, na ordem em que foram feitas; null quando a consulta falha.</summary>
                public List<Fatura_Tefs> Registro_Localizar_ListTef()
                {
                    return Procedimentos.Consultar(this, db => db.tbMovFaturaTefs.Where(x => x.fat_idFaturaPag == this.IdFaturaPag)
                                                                 .OrderBy(x => x.fat_numeroTef).ToList().Select(Copia).ToList(), null);
                }

                /// <summary>As transações ainda não resolvidas (StatusPendentes), de qualquer movimentação.</summary>
                public List<Fatura_Tefs> VerificaIntegridadeTef()
                {
                    return Procedimentos.Consultar(this, db => db.tbMovFaturaTefs.Where(x => StatusPendentes.Contains(x.fat_indStatus))
                                                                 .OrderBy(x => x.fat_numeroTef).ToList().Select(Copia).ToList(), new List<Fatura_Tefs>());
                }

                /// <summary>
                /// True quando nenhuma transação da movimentação ficou em aberto (0) ou com a confirmação
                /// pendente (3). Uma consulta que falha dá false.
                /// </summary>
                public bool Registro_ConsultaIntegridadePagamentosTef(Guid? xIdMov)
                {
                    bool xAbertas = Procedimentos.Consultar(this, db => (from t in db.tbMovFaturaTefs
                                                                         join p in db.tbMovFaturaPags on t.fat_idFaturaPag equals p.fat_idFaturaPag
                                                                         join f in db.tbMovFaturas on p.fat_idFatura equals f.fat_idFatura
                                                                         where f.fat_idMov == xIdMov && (t.fat_indStatus == 0 || t.fat_indStatus == 3)
                                                                         select t).Any(), true);
                    return !xAbertas;
                }

                /// <summary>Se a movimentação tem transação de pagamento (dbo.fn_retExisteTefMov).</summary>
                public bool Registro_ExisteTefMov(Guid? xIdMov)
                {
                    return Procedimentos.Consultar(this, db => db.fn_retExisteTefMov(xIdMov).GetValueOrDefault(), false);
                }

                /// <summary>Transações a imprimir da movimentação com o número da nota (dbo.fn_localizarIdTefImpressao).</summary>
                public List<Tuple<Guid, int>> Registro_LocalizarIdTefImpressao(Guid? xIdMov)
                {
                    return Procedimentos.Consultar(this, db => db.fn_localizarIdTefImpressao(xIdMov).ToList()
                                                                 .Select(tb => Tuple.Create(tb.fat_idFaturaTef, tb.mov_nNf)).ToList(), new List<Tuple<Guid, int>>());
                }

                /// <summary>
                /// Transações a estornar no período (dbo.fn_tbEstornoTef); com xIdMov, só as dessa
                /// movimentação. Lista vazia quando a consulta falha.
                /// </summary>
                public List<fn_tbEstornoTefResult> Registro_ListaTefsEstorno(DateTime xDInicial, DateTime xDFinal, Guid? xIdMov)
                {
                    return Procedimentos.Consultar(this, db => db.fn_tbEstornoTef(xIdMov, xDInicial, xDFinal).ToList(), new List<fn_tbEstornoTefResult>());
                }

                /// <summary>Grava a transação (sp_tbMovFaturaTefs, ação 'S'); IdFaturaTef recebe o id gravado.</summary>
                public void Registro_Salvar()
                {
                    Guid? xId = Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                        db.sp_tbMovFaturaTefs('S', IdFaturaTef, IdFaturaPag, TpTransacao, TpComando, IdTef, CodNSU, CodAut, DRetorno, CodControle, MsgOperador,
                                              ViaCliente, ViaEstabelecimento, TpConfirmacao, NumCartao, Bandeira, IndStatus, ArqRetorno, Rede, Financiamento, null,
                                              Id_Master, Id_LojaMaster, ref ret, ref retId));
                    if (RetNumero == 0 && xId.HasValue)
                        IdFaturaTef = xId;
                }

                /// <summary>Marca a transação como ignorada (IndStatus 7), guardando MsgOperador, e grava.</summary>
                public void Registro_Ignorar()
                {
                    IndStatus = 7;
                    Registro_Salvar();
                }

                /// <summary>Exclui a transação IdFaturaTef (sp_tbMovFaturaTefs, ação 'D').</summary>
                public void Registro_Deletar()
                {
                    Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                        db.sp_tbMovFaturaTefs('D', IdFaturaTef, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                                              Id_Master, Id_LojaMaster, ref ret, ref retId));
                }
            }
        }

        /// <summary>
        /// Um pagamento com a sua venda, o destinatário e os itens pagos, como um pedido para as
        /// integrações de pagamento.
        /// </summary>
        public class Movimentacao_PagProds : clPropriedades
        {
            public class Dados
            {
                public Guid IdMov { get; set; }
                public int NroCupom { get; set; }
                public string NomeOperador { get; set; }
            }

            public class Pag
            {
                public Guid IdFaturaPag { get; set; }
                public int QtdParcelas { get; set; }
                public int TpTransacao { get; set; }
                public decimal VParc { get; set; }
            }

            public class Dest
            {
                public Guid? IdDest { get; set; }
                public string Documento { get; set; }
                public string RazaoSocial { get; set; }
            }

            public class Prods
            {
                public Guid IdProd { get; set; }
                public string Codigo { get; set; }
                public string Descricao { get; set; }
                public string UCom { get; set; }
                public decimal QCom { get; set; }
                public decimal VUnCom { get; set; }
                public decimal VOrig { get; set; }
                public decimal VDesc { get; set; }
                public decimal VOutro { get; set; }
            }

            public Dados MovDados { get; set; }
            public Pag MovPag { get; set; }
            public Dest MovDest { get; set; }
            public List<Prods> MovProds { get; set; }

            /// <summary>
            /// O pagamento xIdFaturaPag com a venda, o destinatário e os itens (não cancelados) da
            /// fatura. Null (RetNumero 1) quando o pagamento não é localizado.
            /// </summary>
            public Movimentacao_PagProds Registro_LocalizarPagProds(Guid? xIdFaturaPag)
            {
                Movimentacao_PagProds xRetorno = Procedimentos.Consultar(this, db =>
                {
                    tbMovFaturaPags xPag = db.tbMovFaturaPags.FirstOrDefault(tb => tb.fat_idFaturaPag == xIdFaturaPag);
                    if (xPag == null)
                        return null;
                    tbMovFaturas xFatura = xPag.tbMovFaturas;
                    tbMovDados xMov = xFatura.tbMovDados;
                    tbMovDest xDest = xMov.tbMovDest.FirstOrDefault();
                    return new Movimentacao_PagProds
                    {
                        MovDados = new Dados { IdMov = xMov.mov_idMov, NroCupom = xMov.mov_nNf, NomeOperador = xMov.tbCadastroLogins?.cad_login },
                        MovPag = new Pag { IdFaturaPag = xPag.fat_idFaturaPag, QtdParcelas = xPag.tbMovFaturaParcs.Count, TpTransacao = xPag.tbPagDados.pag_tpTransacao, VParc = xPag.fat_vPago },
                        MovDest = new Dest { IdDest = xDest?.dest_idDest, Documento = xDest?.dest_doc, RazaoSocial = xDest?.dest_xNome },
                        MovProds = xFatura.tbMovFaturaProds.Select(tb => tb.tbMovProd).Where(tb => tb.prod_indStatus != (int)Movimentacao_StatusTipo.Cancelamento)
                            .OrderBy(tb => tb.prod_nItem).Select(tb => new Prods
                            {
                                IdProd = tb.prod_idProd,
                                Codigo = tb.prod_cProd,
                                Descricao = tb.prod_xProd,
                                UCom = tb.prod_uCom,
                                QCom = tb.prod_qCom,
                                VUnCom = tb.prod_vUnCom,
                                VOrig = tb.prod_vOrig,
                                VDesc = tb.prod_vDesc,
                                VOutro = tb.prod_vOutro
                            }).ToList()
                    };
                }, null);
                if (xRetorno == null && RetNumero == 0)
                {
                    RetNumero = 1;
                    RetTexto = "O Registro não existe ou foi deletado";
                }
                return xRetorno;
            }
        }
    }
}
