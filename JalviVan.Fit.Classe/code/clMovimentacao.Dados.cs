using TorleRix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    public partial class clMovimentacao
    {
        /// <summary>Os registros MovimentacaoDados, MovimentacaoProd e MovitacaoStatus já com a conexão e a loja.</summary>
        public clMovimentacao(string xStringConexao, int xId_Master, int xId_LojaMaster)
        {
            MovimentacaoDados = new Movimentacao_Dados { StringConexao = xStringConexao, Id_Master = xId_Master, Id_LojaMaster = xId_LojaMaster };
            MovimentacaoProd = new Movimentacao_Prod { StringConexao = xStringConexao, Id_Master = xId_Master, Id_LojaMaster = xId_LojaMaster };
            MovitacaoStatus = new Movimentacao_Status { StringConexao = xStringConexao, Id_Master = xId_Master, Id_LojaMaster = xId_LojaMaster };
        }

        public Movimentacao_Dados MovimentacaoDados { get; }
        public Movimentacao_Prod MovimentacaoProd { get; }
        public Movimentacao_Status MovitacaoStatus { get; }

        /// <summary>Como a busca de vendas pesquisa: numCupom lista as vendas finalizadas (mov_indStatus 2) para localizar pelo número.</summary>
        public enum TipoPesquisaVenda
        {
            numCupom = 2
        }

        /// <summary>
        /// Descrição do tipo de movimentação (mov_tpMov): 10 NF-e, 20 NFC-e, 40 orçamento, 70 SAT,
        /// 80 cupom fiscal (ECF), 91 venda. Com xMaiusculo em maiúsculas; com xSemAcentos sem acentos
        /// (para nomes de pasta); sem "semPrefixo" em xPrefixo, precedida do código ("20 - NFC-e").
        /// </summary>
        public static string RetornaDescricaoTipo(int xTpMov, bool xMaiusculo = false, bool xSemAcentos = false, string xPrefixo = "")
        {
            string xDescricao;
            switch (xTpMov)
            {
                case 10: xDescricao = "NF-e"; break;
                case 20: xDescricao = "NFC-e"; break;
                case 40: xDescricao = "Orçamento"; break;
                case 70: xDescricao = "CF-e SAT"; break;
                case 80: xDescricao = "Cupom Fiscal"; break;
                case 91: xDescricao = "Venda"; break;
                default: xDescricao = "Movimentação " + xTpMov; break;
            }
            if (xSemAcentos)
            {
                string xDecomposta = xDescricao.Normalize(NormalizationForm.FormD);
                xDescricao = new string(xDecomposta.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray()).Normalize(NormalizationForm.FormC);
            }
            if (xMaiusculo)
                xDescricao = xDescricao.ToUpper();
            return xPrefixo == "semPrefixo" ? xDescricao : xTpMov + " - " + xDescricao;
        }

        /// <summary>Tipos e situações da movimentação usados na finalização.</summary>
        public class Movimentacao
        {
            public enum TpMovimentacao
            {
                PreVenda = 40,
                CupomFiscal = 80
            }

            /// <summary>Situação (mov_tpStatus) enquanto a movimentação é finalizada: o código xx21 do tipo.</summary>
            public enum TpStatus
            {
                Nenhum = 0,
                FinalizandoVenda = 4021,
                FinalizandoCupomFiscal = 8021
            }
        }

        public partial class Movimentacao_Dados
        {
            public int Serie { get; set; }
            public string Versao { get; set; }
            public string NroIdentificacao { get; set; }

            /// <summary>Uma movimentação da busca de vendas (dbo.fn_tbMovDados).</summary>
            public class PesquisaDados
            {
                public Guid? IdMov { get; set; }
                public int TpMov { get; set; }
                public int NNf { get; set; }
                public DateTime DhEmi { get; set; }
                public int IdTransp { get; set; }
                public int IdDest { get; set; }
                public string Doc { get; set; }
                public string DestRazao { get; set; }
                public int QtdItens { get; set; }
                public decimal VTot { get; set; }
                public int IndStatus { get; set; }
                public string DescIndStatus { get; set; }
            }

            /// <summary>Uma NFC-e pendente de emissão (dbo.fn_tbMovDadosNFCeContingencia).</summary>
            public class PesquisaDadosContingencia
            {
                public Guid? IdMov { get; set; }
                public string DescTpMov { get; set; }
                public int NumCaixa { get; set; }
                public int NNf { get; set; }
                public DateTime DhEmi { get; set; }
                public string Doc { get; set; }
                public string DestRazao { get; set; }
                public int QtdItens { get; set; }
                public decimal VTot { get; set; }
                public int IndStatus { get; set; }
                public int IndStatusEmi { get; set; }
                public string DescIndStatusEmi { get; set; }
                public string MotRejeicao { get; set; }
            }

            /// <summary>
            /// Movimentações com os filtros preenchidos (IdSessao, IdMov, TpMov, NNf quando &gt; 0), as
            /// mais recentes primeiro (dbo.fn_tbMovDados). doc é o documento do destinatário e busca o
            /// nome (padrão LIKE); pesquisarPor é a situação (mov_indStatus), -1 qualquer; tpMov
            /// substitui TpMov. No máximo xQtdRegistros linhas; null quando a consulta falha.
            /// </summary>
            public List<PesquisaDados> Registro_LocalizarListDados(string doc = null, string busca = null, int pesquisarPor = -1, DateTime? dtInicial = null, DateTime? dtFinal = null, int xQtdRegistros = int.MaxValue, int? tpMov = null)
            {
                int? xTpMov = tpMov ?? (TpMov > 0 ? TpMov : (int?)null);
                return Procedimentos.Consultar(this, db => db.fn_tbMovDados(IdSessao, IdMov, xTpMov, NNf > 0 ? NNf : (int?)null, pesquisarPor >= 0 ? pesquisarPor : (int?)null,
                                                                              dtInicial, dtFinal, string.IsNullOrWhiteSpace(doc) ? null : doc, string.IsNullOrWhiteSpace(busca) ? null : busca)
                    .OrderByDescending(tb => tb.mov_dhEmi).Take(xQtdRegistros).ToList()
                    .Select(tb => new PesquisaDados
                    {
                        IdMov = tb.mov_idMov,
                        TpMov = tb.mov_tpMov,
                        NNf = tb.mov_nNf,
                        DhEmi = tb.mov_dhEmi,
                        IdTransp = Converte.CInt(tb.mov_idTransp),
                        IdDest = tb.mov_idDest,
                        Doc = tb.mov_docDest,
                        DestRazao = tb.mov_xNome,
                        QtdItens = tb.mov_totItens,
                        VTot = tb.mov_vTot,
                        IndStatus = tb.mov_indStatus,
                        DescIndStatus = tb.mov_xIndStatus
                    }).ToList(), null);
            }

            /// <summary>
            /// NFC-e pendentes de emissão (dbo.fn_tbMovDadosNFCeContingencia): por documento ou nome,
            /// número (xNNf; sem ele, NNf quando &gt; 0), situação da emissão (-1 rejeitadas, 0 pendentes, 1 em contingência, null todas),
            /// período e formas de pagamento (xmlIdPag). Null quando a consulta falha.
            /// </summary>
            public List<PesquisaDadosContingencia> Registro_LocalizarListPendenciasNFCe(string xDoc, string xNome, int? xNNf, int? xIndStatusEmi, DateTime? xDInicial, DateTime? xDFinal, XElement xIdPag)
            {
                return Procedimentos.Consultar(this, db => db.fn_tbMovDadosNFCeContingencia(null, xIndStatusEmi, xNNf ?? (NNf > 0 ? NNf : (int?)null), xDInicial, xDFinal, string.IsNullOrEmpty(xDoc) ? 0 : 1, xDoc, xNome, xIdPag)
                    .OrderBy(tb => tb.mov_dhEmi).ToList()
                    .Select(tb => new PesquisaDadosContingencia
                    {
                        IdMov = tb.mov_idMov,
                        DescTpMov = tb.mov_tpMovDesc,
                        NumCaixa = tb.mov_nCaixa,
                        NNf = tb.mov_nNf,
                        DhEmi = tb.mov_dhEmi,
                        Doc = tb.mov_docDest,
                        DestRazao = tb.mov_xNome,
                        QtdItens = tb.mov_totItens,
                        VTot = tb.mov_vTot,
                        IndStatus = tb.mov_indStatus,
                        IndStatusEmi = tb.mov_indStatusEmi,
                        DescIndStatusEmi = tb.mov_xIndStatusEmi,
                        MotRejeicao = tb.mov_motRejeicao
                    }).ToList(), null);
            }

            /// <summary>Quantas NFC-e estão pendentes de emissão e a emissão mais antiga delas; (null, null) quando a consulta falha.</summary>
            public (int? Quantidade, DateTime? DhEmiMaisAntiga) Registro_LocalizarCountPendenciasNFCe()
            {
                return Procedimentos.Consultar(this, db =>
                {
                    var xPendentes = db.fn_tbMovDadosNFCeContingencia(null, 0, null, null, null, 0, null, null, null);
                    return ((int?)xPendentes.Count(), xPendentes.Min(tb => (DateTime?)tb.mov_dhEmi));
                }, ((int?)null, (DateTime?)null));
            }

            /// <summary>A movimentação aberta (em manuseio, mov_indStatus 1) da sessão IdSessao; null quando não há.</summary>
            public Guid? Registro_LocalizarMovEmAberto()
            {
                return Procedimentos.Consultar(this, db => db.tbMovDados.Where(tb => tb.mov_idSessao == this.IdSessao && tb.mov_indStatus == (int)Movimentacao_StatusTipo.Manuseio)
                                                             .OrderByDescending(tb => tb.mov_dhEmi).Select(tb => (Guid?)tb.mov_idMov).FirstOrDefault(), null);
            }

            /// <summary>Se há alguma movimentação do tipo TpMov.</summary>
            public bool Registro_VerificaExisteTpMov()
            {
                return Procedimentos.Consultar(this, db => db.tbMovDados.Any(tb => tb.mov_tpMov == this.TpMov), false);
            }

            /// <summary>O indImposto das faturas da movimentação IdMov (o da primeira); 0 quando não há fatura.</summary>
            public int Registro_LocalizarIndImposto()
            {
                return Procedimentos.Consultar(this, db => db.tbMovFaturas.Where(tb => tb.fat_idMov == this.IdMov).Select(tb => tb.fat_indImposto).FirstOrDefault().GetValueOrDefault(), 0);
            }

            /// <summary>Se a movimentação IdMov tem fatura de serviço (sem imposto, indImposto 0).</summary>
            public bool Registro_TemFaturasDeServico()
            {
                return Procedimentos.Consultar(this, db => db.tbMovFaturas.Any(tb => tb.fat_idMov == this.IdMov && (tb.fat_indImposto ?? 0) == 0), false);
            }

            /// <summary>
            /// As faturas da movimentação que recebeu o pagamento xIdFaturaPag numa forma de transação
            /// xTpTransacao; null quando a consulta falha.
            /// </summary>
            public List<tbMovFaturas> Registro_LocalizarTbMovFaturas(clPagamento.Pagamento_Dados.tpTransacao xTpTransacao, Guid xIdFaturaPag)
            {
                return Procedimentos.Consultar(this, db => (from p in db.tbMovFaturaPags
                                                            join d in db.tbPagDados on p.fat_idPag equals d.pag_idPag
                                                            join f in db.tbMovFaturas on p.fat_idFatura equals f.fat_idFatura
                                                            where p.fat_idFaturaPag == xIdFaturaPag && d.pag_tpTransacao == (int)xTpTransacao
                                                            select f).ToList(), null);
            }

            /// <summary>Grava a transportadora, as informações complementares e a identificação da movimentação IdMov (sp_tbMovDados).</summary>
            public void Registro_Alterar()
            {
                Registro_AlterarDados(IdTransp, InfCpl, InfAdFisco, NroIdentificacao);
            }

            /// <summary>
            /// Passa a movimentação IdMov para o tipo xTpMov (sp_evMovAtTpMov); com xNNf &gt; 0 ela recebe
            /// esse número, com 0 fica com o que tem.
            /// </summary>
            public void Registro_AlterarTpMov(int xTpMov, int xNNf)
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_evMovAtTpMov(IdMov, xTpMov, xNNf > 0 ? xNNf : (int?)null, null, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>Grava só NroIdentificacao na movimentação IdMov.</summary>
            public void Registro_Salvar_NroIdentificacao()
            {
                Registro_AlterarDados(null, null, null, NroIdentificacao);
            }

            /// <summary>sp_tbMovDados altera só os campos informados (os nulos ficam como estão).</summary>
            private void Registro_AlterarDados(int? xIdTransp, string xInfCpl, string xInfAdFisco, string xNroIdentificacao)
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbMovDados(IdMov, xIdTransp, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                                     null, null, null, null, xInfCpl, xInfAdFisco, null, null, null, xNroIdentificacao, null, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>Grava InfCpl na movimentação IdMov (sp_evMovInfCpl, ação 'S').</summary>
            public void Registro_Salvar_InfCpl()
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_evMovInfCpl('S', IdMov, InfCpl, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>A base refaz as informações complementares da movimentação IdMov (sp_evMovInfCpl, ação 'A').</summary>
            public void Registro_Recarregar_InfCpl()
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_evMovInfCpl('A', IdMov, null, Id_Master, Id_LojaMaster, ref ret, ref retId));
            }
        }

        public partial class Movimentacao_Dest
        {
            public int? IdRegime { get; set; }
            public int IndIEDest { get; set; }
            public string Ie { get; set; }
            public string Fone { get; set; }
            public string Email { get; set; }
            public string Referencia { get; set; }
            public int? CMun { get; set; }
            public int? CPais { get; set; }
            public string XPais { get; set; }
            public DateTime? DtNasc { get; set; }

            /// <summary>Grava o destinatário da movimentação IdMov (sp_tbMovDest).</summary>
            public void Registro_AlterarDestinatario()
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbMovDest(IdMov, IdCadastro, IdRegime, Doc, IndIEDest, Ie, XNome, Fone, Email, Cep, XLgr, Nro, XCpl, Referencia, XBairro, CMun, XMun, Uf, CPais, XPais, DtNasc,
                                    Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>Grava o destinatário carregado com o e-mail e o telefone alterados.</summary>
            public void Registro_AlterarEmailTelefone()
            {
                Registro_AlterarDestinatario();
            }

            /// <summary>
            /// Preenche o destinatário da movimentação xIdMov com o cadastro xIdCadastro; xDoc, quando
            /// informado, é o documento que vai no cupom. False (RetNumero 1) sem o cadastro.
            /// </summary>
            public bool Registro_PreencherDoCadastroId(int xIdCadastro, Guid? xIdMov, string xDoc)
            {
                return Procedimentos.Localizar(this, db => db.tbCadastroDados.FirstOrDefault(tb => tb.cad_idCadastro == xIdCadastro), xret =>
                {
                    IdMov = xIdMov;
                    IdCadastro = xret.cad_idCadastro;
                    IdRegime = xret.cad_idRegime;
                    Doc = string.IsNullOrWhiteSpace(xDoc) ? xret.cad_doc : xDoc;
                    IndIEDest = xret.cad_indIEDest;
                    Ie = xret.cad_ie;
                    XNome = xret.cad_xNome;
                    Fone = xret.cad_tel;
                    Email = xret.cad_email;
                    Cep = xret.cad_cep;
                    XLgr = xret.cad_xLgr;
                    Nro = xret.cad_nro;
                    XCpl = xret.cad_xCpl;
                    Referencia = xret.cad_referencia;
                    XBairro = xret.cad_xBairro;
                    CMun = xret.cad_cMun;
                    XMun = xret.cad_xMun;
                    Uf = xret.cad_uf;
                    DtNasc = xret.cad_dtNasc;
                });
            }
        }

        public partial class Movimentacao_Prod
        {
            public Guid? IdProd { get; set; }
            public Guid? IdSessao { get; set; }
            public int IdProduto { get; set; }
            public int IdOperador { get; set; }
            public int IdVendedor { get; set; }
            public int IdTabPreco { get; set; }
            public int IdTransp { get; set; }
            public int IdDest { get; set; }
            public string DocDest { get; set; }
            public string CProd { get; set; }
            public string XProd { get; set; }
            public decimal? QCom { get; set; }
            public decimal VUnCom { get; set; }
            public decimal VOrig { get; set; }
            public decimal VProd { get; set; }
            public decimal? VDesc { get; set; }
            public decimal? VOutro { get; set; }
            public decimal? PDesc { get; set; }
            public decimal? POutro { get; set; }
            public string InfAdProd { get; set; }
            /// <summary>O XML que a base devolve depois de gravar ou cancelar itens (os itens da venda).</summary>
            public XElement XmlRetorno { get; set; }

            /// <summary>Carrega o item IdProd; sem ele, RetNumero 1.</summary>
            public void Registro_LocalizarID()
            {
                Procedimentos.Localizar(this, db => db.tbMovProd.FirstOrDefault(tb => tb.prod_idProd == this.IdProd), xret =>
                {
                    IdMov = xret.prod_idMov;
                    IdProduto = xret.prod_idProduto;
                    IdOperador = xret.prod_idOperador;
                    IdVendedor = xret.prod_idVendedor;
                    IdTabPreco = Converte.CInt(xret.prod_idTabPreco);
                    CProd = xret.prod_cProd;
                    XProd = xret.prod_xProd;
                    QCom = xret.prod_qCom;
                    VUnCom = xret.prod_vUnCom;
                    VOrig = xret.prod_vOrig;
                    VProd = xret.prod_vProd;
                    VDesc = xret.prod_vDesc;
                    VOutro = xret.prod_vOutro;
                    InfAdProd = xret.prod_infAdProd;
                });
            }

            /// <summary>
            /// Grava o item. Sem IdMov, abre a movimentação da sessão IdSessao com ele
            /// (sp_tbMovDadosInserir) e IdMov recebe o id dela; com IdMov, grava o item IdProd
            /// (sp_tbMovProd, ação 'S'), e preço zerado deixa a base calcular. XmlRetorno recebe os
            /// itens devolvidos.
            /// </summary>
            public void Registro_Salvar()
            {
                XElement xRetorno = null;
                decimal? xVProd = VProd > 0 ? VProd : (decimal?)null;
                if (IdMov == null)
                {
                    Guid? xIdMov = Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                        db.sp_tbMovDadosInserir(IdSessao, IdOperador, IdVendedor, IdDest, DocDest, IdTransp, IdTabPreco, IdProduto, CProd, XProd, QCom, xVProd, VDesc, VOutro, PDesc, POutro,
                                                InfAdProd, Id_Master, Id_LojaMaster, ref xRetorno, ref ret, ref retId));
                    if (RetNumero == 0 && xIdMov.HasValue)
                        IdMov = xIdMov;
                }
                else
                {
                    Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                        db.sp_tbMovProd('S', IdProd, IdMov, IdOperador > 0 ? IdOperador : Id_Master, IdVendedor, IdTabPreco, IdProduto, CProd, XProd, QCom, xVProd, VDesc, VOutro, PDesc, POutro,
                                        InfAdProd, Id_Master, Id_LojaMaster, ref xRetorno, ref ret, ref retId));
                }
                XmlRetorno = xRetorno;
            }

            /// <summary>Cancela o item IdProd da movimentação IdMov (sp_tbMovProd, ação 'C'); XmlRetorno recebe os itens devolvidos.</summary>
            public void Registro_Cancelar()
            {
                XElement xRetorno = null;
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbMovProd('C', IdProd, IdMov, null, null, null, null, null, null, null, null, null, null, null, null, null, Id_Master, Id_LojaMaster, ref xRetorno, ref ret, ref retId));
                XmlRetorno = xRetorno;
            }

            /// <summary>Passa todos os itens da movimentação IdMov para o vendedor IdVendedor (sp_tbMovProdAlterarVendedor).</summary>
            public void Registro_AlterarVendedorTodosProdutos()
            {
                XElement xRetorno = null;
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_tbMovProdAlterarVendedor(IdMov, IdVendedor, Id_Master, Id_LojaMaster, ref xRetorno, ref ret, ref retId));
                XmlRetorno = xRetorno;
            }

            /// <summary>Os itens da movimentação IdMov na ordem de nItem (vwMovProd); null quando a consulta falha.</summary>
            public List<vwMovProd> Registro_Consulta_Completo()
            {
                return Procedimentos.Consultar(this, db => db.vwMovProd.Where(tb => tb.prod_idMov == this.IdMov).OrderBy(tb => tb.prod_nItem).ToList(), null);
            }

            /// <summary>
            /// Acrescenta a xProduto (com idProd) os subitens gravados do item IdProd, um elemento
            /// "subitem" por filho com tpProduto, qtdComp (quantidade) e vOrig, e o devolve.
            /// </summary>
            public XElement Registro_LocalizarProdutosFilho(XElement xProduto)
            {
                List<tbMovProd> xFilhos = Procedimentos.Consultar(this, db => db.tbMovProd.Where(tb => tb.prod_idProdPai == this.IdProd).OrderBy(tb => tb.prod_nItem).ToList(), new List<tbMovProd>());
                if (xProduto.Attribute("idProd") == null)
                    xProduto.Add(new XAttribute("idProd", IdProd));
                foreach (tbMovProd xFilho in xFilhos)
                {
                    xProduto.Add(new XElement("subitem",
                        new XAttribute("idProd", xFilho.prod_idProd),
                        new XAttribute("tpProduto", xFilho.prod_tpProduto),
                        new XAttribute("qtdComp", xFilho.prod_qCom.ToString(CultureInfo.InvariantCulture)),
                        new XAttribute("vOrig", xFilho.prod_vOrig.ToString(CultureInfo.InvariantCulture))));
                }
                return xProduto;
            }

            /// <summary>
            /// As informações adicionais do item xIdProd: o texto do item e os campos informados
            /// (dbo.fn_tbMovProdInfs), um por linha. Vazio quando não há ou a consulta falha.
            /// </summary>
            public string Registro_RetornaInfAdic(Guid? xIdProd)
            {
                return Procedimentos.Consultar(this, db =>
                {
                    List<string> xLinhas = new List<string>();
                    string xInfAdProd = db.tbMovProd.Where(tb => tb.prod_idProd == xIdProd).Select(tb => tb.prod_infAdProd).FirstOrDefault();
                    if (!string.IsNullOrWhiteSpace(xInfAdProd))
                        xLinhas.Add(xInfAdProd);
                    xLinhas.AddRange(db.fn_tbMovProdInfs(IdMov, xIdProd).ToList().Select(tb => tb.prod_descCampo + ": " + tb.prod_vCampo));
                    return string.Join(Environment.NewLine, xLinhas);
                }, string.Empty);
            }

            /// <summary>Os itens da movimentação IdMov com as promoções aplicadas (dbo.fn_retProdPromocoes); lista vazia quando a consulta falha.</summary>
            public List<fn_retProdPromocoesResult> Registro_RetornaProdPromocoes()
            {
                return Procedimentos.Consultar(this, db => db.fn_retProdPromocoes(IdMov).ToList(), new List<fn_retProdPromocoesResult>());
            }

            /// <summary>Grava na movimentação IdMov os descontos de promoção devolvidos pela integração (sp_evPromocoesIntegracao).</summary>
            public void Registro_AdicionarPromocoesIntegracao(XElement xPromocoes)
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                    db.sp_evPromocoesIntegracao(IdMov, xPromocoes, Id_Master, ref ret, ref retId));
            }
        }

        public partial class Movimentacao_Status
        {
            /// <summary>
            /// Situações (mov_tpStatus) dos documentos: NF-e 10xx, NFC-e 20xx e SAT 70xx, os mesmos
            /// códigos de clNFe.tpStatusNFCe e clSat.tpStatusSAT.
            /// </summary>
            public enum TpStatusNFe
            {
                EnvNFe = 1020,
                NFeAut = 1032,
                NFeDen = 1034,
                EnvCanc = 1040,
                CancAut = 1041,
                EnvInut = 1051,
                InutAut = 1052,
                EnvCCe = 1060,
                CCeAut = 1061,
                DigNFCe = 2010,
                EnvNFCe = 2020,
                SolAutNFCe = 2021,
                transNFCe = 2022,
                ArqAssiNFCe = 2023,
                VerSitNFCe = 2031,
                NFCeAut = 2032,
                NFCeRej = 2033,
                NFCeDen = 2034,
                ContAutNFCe = 2035,
                ContAutRejNFCe = 2036,
                ContAutManuNFCe = 2037,
                EnvCancNFCe = 2040,
                CancAutNFCe = 2041,
                ContCancNFCe = 2042,
                RejCancNFCe = 2043,
                ContRejCancNFCe = 2044,
                EnvInutNFCe = 2051,
                InutAutNFCe = 2052,
                ContInutAutNFCe = 2053,
                EnvCCeNFCe = 2060,
                CCeAutNFCe = 2061,
                CCeNegNFCe = 2062,
                CCeErroNFCe = 2063,
                CCeDupNFCe = 2064,
                DigSatCFe = 7010,
                SolAutSatCFe = 7021,
                EnvSatCFe = 7031,
                SatCFeAut = 7032,
                SatCFeRej = 7033,
                EnvCancSatCFe = 7040,
                CancSatCFe = 7041,
                CancIgnoSatCFe = 7042,
                InconsSatCFe = 7096,
                /// <summary>Notas de entrada, separadas das de saída na retirada de documentos.</summary>
                EntradaFiltro = 9000
            }

            /// <summary>Se o documento foi emitido em contingência (o indContingencia de sp_evMovStatus).</summary>
            public int? IndContingencia { get; set; }

            /// <summary>A movimentação volta a ser editada (sp_evMovStatus, ação 'R') e o XML é copiado para o backup.</summary>
            public void Registro_Reabrir(string xLocalBackup, TpBackupVendas xTipoBackup)
            {
                Registro_Evento('R', xLocalBackup, xTipoBackup);
            }

            /// <summary>A movimentação fica em espera (sp_evMovStatus, ação 'B') e o XML é copiado para o backup.</summary>
            public void Registro_Bloquear(string xLocalBackup, TpBackupVendas xTipoBackup)
            {
                Registro_Evento('B', xLocalBackup, xTipoBackup);
            }

            /// <summary>Cancela a movimentação já emitida (sp_evMovStatus, ação 'C') e copia o XML para o backup.</summary>
            public void Registro_Cancelar(string xLocalBackup, TpBackupVendas xTipoBackup)
            {
                Registro_Evento('C', xLocalBackup, xTipoBackup);
            }

            /// <summary>Aborta a movimentação ainda não emitida (sp_evMovStatus, ação 'A') e copia o XML para o backup.</summary>
            public void Registro_Abortar(string xLocalBackup, TpBackupVendas xTipoBackup)
            {
                Registro_Evento('A', xLocalBackup, xTipoBackup);
            }

            /// <summary>
            /// Registra o evento xAcao da movimentação IdMov com ArqXml, o retorno (RetNumeroTb,
            /// RetTextoTb) e IndContingencia (sp_evMovStatus). A base devolve a nova situação, que vai
            /// para TpStatus, e o XML dela, copiado para xLocalBackup.
            /// </summary>
            private void Registro_Evento(char xAcao, string xLocalBackup, TpBackupVendas xTipoBackup)
            {
                XElement xRetXml = null;
                int? xRetTpStatus = null;
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref Guid? retId) =>
                {
                    string retIdNFe = null;
                    XElement xml = string.IsNullOrWhiteSpace(ArqXml) ? null : XElement.Parse(ArqXml);
                    return db.sp_evMovStatus(xAcao, IdMov, xml, RetNumeroTb, RetTextoTb, IndContingencia, IdUsuario > 0 ? IdUsuario : Id_Master, Id_LojaMaster,
                                             ref ret, ref retId, ref retIdNFe, ref xRetTpStatus, ref xRetXml);
                });
                if (RetNumero == 1)
                    return;
                TpStatus = Converte.CInt(xRetTpStatus);
                if (xRetXml != null)
                    ArqXml = xRetXml.ToString(SaveOptions.DisableFormatting);
                Registro_Backup(xLocalBackup, xTipoBackup);
            }

            /// <summary>
            /// A movimentação e a situação do CF-e de chave xChave no SAT xNSerieSat (dbo.fn_tbChavesSAT)
            /// em IdMov e TpStatus; IdMov nulo quando a chave não é desta base.
            /// </summary>
            public void Registro_LocalizarChaveSAT(string xChave, string xNSerieSat)
            {
                IdMov = null;
                fn_tbChavesSATResult xret = Procedimentos.Consultar(this, db => db.fn_tbChavesSAT(xChave, xNSerieSat).FirstOrDefault(), null);
                if (xret == null)
                    return;
                IdMov = xret.mov_idMov;
                TpStatus = Converte.CInt(xret.mov_tpStatus);
            }

            /// <summary>
            /// Registro_Consulta_Docs: Efetua Busca Generica na View [vwConsultaDocs]; xWhere começa por " AND ".
            /// </summary>
            public DataTable Registro_Consulta_Docs(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                return Procedimentos.Consulta(this, "vwConsultaDocs", xWhere, xOrderby, xTopRegistros);
            }

            /// <summary>O XML guardado no status xIdStatus, gravado em xDInsert; null quando não há.</summary>
            public XElement Registro_Consulta_ArqXml(DateTime xDInsert, Guid xIdStatus)
            {
                return Procedimentos.Consultar(this, db => db.tbMovStatus.Where(tb => tb.mov_idStatus == xIdStatus && tb.sys_dInsert == xDInsert)
                                                             .Select(tb => tb.mov_arqXml).FirstOrDefault(), null);
            }

            /// <summary>
            /// O arquivo do Sintegra do período (dbo.ff_retSintegra), uma linha por registro na ordem
            /// devolvida; null quando a consulta falha.
            /// </summary>
            public string Registro_GerarSintegra(DateTime xDInicial, DateTime xDFinal, DateTime? xDInventario, bool xImpostosZerados, bool xOutrosZerados)
            {
                return Procedimentos.Consultar(this, db => string.Join(Environment.NewLine, db.ff_retSintegra(xDInicial, xDFinal, Id_LojaMaster, xDInventario, xImpostosZerados, xOutrosZerados)
                                                                                               .OrderBy(tb => tb.rowNumber).Select(tb => tb.descLinha).ToList()), null);
            }
        }
    }
}
