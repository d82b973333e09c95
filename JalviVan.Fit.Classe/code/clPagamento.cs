using TorleRix.Util;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using JalviVan.Fit.Classe.linq;

namespace JalviVan.Fit.Classe.code
{
    /// <summary>
    /// Formas de pagamento da loja (tbPagDados) e seus planos (tbPagPlanos).
    /// </summary>
    public class clPagamento
    {
        public class Pagamento_Dados : clPropriedades
        {
            /// <summary>
            /// Modalidade da forma de pagamento (pag_tpMod). Onde o nome é um meio da NF-e, o valor é o
            /// código tPag dele (1 dinheiro, 2 cheque, 3 crédito, 4 débito, 17 PIX...), que é o que a
            /// nota recebe; as demais modalidades têm códigos a partir de 30.
            /// </summary>
            public enum tpMod
            {
                Dinheiro = 1,
                CHEQUE = 2,
                CARTAO_CREDITO = 3,
                DEBITO = 4,
                Crédito_Loja = 5,
                ALELO = 10,
                TICKET = 11,
                Boleto_Registrado = 15,
                Depósito_em_Conta = 16,
                PIX_Dinâmico = 17,
                Carteira = 18,
                Cashback = 19,
                Pix = 20,
                SUPLEMENTAR = 30,
                CACOM = 31,
                CARTAO_TRANSPORTE = 32,
                Boleto_Sem_Registro = 33,
                Boleto_Local = 34,
                Cheque_Pré = 35,
                Débito_em_Conta = 36,
                Cartão_de_Crédito_Próprio = 37,
                Cartão_de_Crédito__Manual = 38,
                Cartão_de_Débito__Manual = 39,
                PIX_QRCODE = 40,
                PIX_WHATSAPP = 41,
                SP = 42,
                haNaoFiscal = 43,
                haQRCode = 44,
                Outros = 99
            }

            /// <summary>
            /// Como a forma de pagamento é processada (pag_tpTransacao). Os códigos das integrações
            /// são os que S2PayHelper.ConverteFPagParaTEF lê (1 TEF, 5 vale-troca, 7 PicPay,
            /// 10 Mercado Livre, 17 Safra); 0 é o pagamento sem integração.
            /// </summary>
            public enum tpTransacao
            {
                PagamentoDinheiro = 0,
                SITEF = 1,
                Vale_Troca = 5,
                Gerar_QrCode_PicPay = 7,
                PagamentoMercadoLivre = 10,
                PIX_MP = 12,
                MANUAL_SAFRA = 16,
                PIX_SAFRA = 17,
                Pagamento_Manual = 20,
                Financiado_Manual = 21,
                Recebimento_de_Parcela = 22,
                Pagamento_Credito_Proprio = 23,
                Cashback = 24,
                Recarga = 25,
                PIX_Dinamico = 26,
                Pagamento_Instantâneo = 27,
                Devolução_Pix = 28,
                Cancelamento_de_Pagamento = 29
            }

            public int IdPag { get; set; }
            public string DescPag { get; set; }
            public int TpMod { get; set; }
            public int TpTransacao { get; set; }
            public int ParcMax { get; set; }
            public string RedeCredenciadora { get; set; }

            /// <summary>Carrega a forma de pagamento IdPag; sem ela, RetNumero 1.</summary>
            public void Registro_LocalizarID()
            {
                Procedimentos.Localizar(this, db => db.tbPagDados.FirstOrDefault(tb => tb.pag_idPag == this.IdPag), xret =>
                {
                    IdPag = xret.pag_idPag;
                    DescPag = xret.pag_descPag;
                    TpMod = xret.pag_tpMod;
                    TpTransacao = xret.pag_tpTransacao;
                    ParcMax = xret.pag_parcMax;
                    RedeCredenciadora = xret.pag_redeCredenciadora;
                });
            }

            /// <summary>
            /// Carrega a forma de pagamento IdPag; com xIdPlano, o número máximo de parcelas é o do
            /// plano. Sem a forma (ou o plano), RetNumero 1.
            /// </summary>
            public void Registro_LocalizarPagPlano(int xIdPlano)
            {
                Registro_LocalizarID();
                if (RetNumero == 1 || xIdPlano <= 0)
                    return;
                Procedimentos.Localizar(this, db => db.tbPagPlanos.FirstOrDefault(tb => tb.pag_idPlano == xIdPlano), xret => ParcMax = xret.pag_parcMax);
            }

            /// <summary>
            /// Grava a forma de pagamento (sp_tbPagDados, ação 'S'); IdPag 0 inclui uma nova e recebe o
            /// id gravado. Os campos que esta classe não guarda seguem os da forma gravada.
            /// </summary>
            public void Registro_Salvar()
            {
                int? xId = Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref int? retId) =>
                {
                    tbPagDados xAtual = db.tbPagDados.FirstOrDefault(tb => tb.pag_idPag == this.IdPag) ?? new tbPagDados();
                    return db.sp_tbPagDados('S', IdPag > 0 ? IdPag : (int?)null, DescPag, xAtual.pag_ordem, TpMod, TpTransacao, xAtual.pag_prodVdesc, xAtual.pag_prodPdesc,
                                            xAtual.pag_prodVacresc, xAtual.pag_prodPacresc, xAtual.pag_parcTpJuros, xAtual.pag_parcPjuros, xAtual.pag_parcPrimPerc, ParcMax,
                                            xAtual.pag_parcVmin, xAtual.pag_parcTpVenc, xAtual.pag_parcDia, xAtual.pag_docAdministradora, RedeCredenciadora, xAtual.pag_cnpjPag,
                                            xAtual.pag_ufPag, Id_Master, Id_LojaMaster, ref ret, ref retId);
                });
                if (RetNumero == 0)
                    IdPag = Converte.CInt(xId);
            }

            /// <summary>Exclui a forma de pagamento IdPag (sp_tbPagDados, ação 'D').</summary>
            public void Registro_Deletar()
            {
                Procedimentos.Executar(this, (dbPDVDataContext db, ref string ret, ref int? retId) =>
                    db.sp_tbPagDados('D', IdPag, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null,
                                     Id_Master, Id_LojaMaster, ref ret, ref retId));
            }

            /// <summary>
            /// Registro_Consulta: Efetua Busca Generica na Tabela [tbPagDados]; xWhere começa por " AND ".
            /// </summary>
            public DataTable Registro_Consulta(string xWhere = "", string xOrderby = "", int xTopRegistros = 0)
            {
                return Procedimentos.Consulta(this, "tbPagDados", xWhere, xOrderby, xTopRegistros);
            }

            /// <summary>
            /// As formas de pagamento cujo pag_tpTransacao está em xTpTransacao, na ordem de pag_ordem.
            /// </summary>
            public DataTable Registro_LocalizarFormasPagamentoFidelidade(int[] xTpTransacao)
            {
                return Procedimentos.Consultar(this, db => Procedimentos.Tabela(db, db.tbPagDados.Where(tb => xTpTransacao.Contains(tb.pag_tpTransacao))
                                                                                             .OrderBy(tb => tb.pag_ordem).ThenBy(tb => tb.pag_descPag)), null);
            }

            /// <summary>
            /// Bandeiras que o operador escolhe numa autorização manual de cartão (ban_idBandeira,
            /// ban_descBandeira): os códigos tBand 1 a 8 da NF-e e 9 para as demais ("Outros").
            /// </summary>
            public DataTable Registro_ConsultaBandeira()
            {
                RetNumero = 0;
                RetTexto = string.Empty;
                DataTable xTabela = new DataTable("tbBandeiras");
                xTabela.Columns.Add("ban_idBandeira", typeof(int));
                xTabela.Columns.Add("ban_descBandeira", typeof(string));
                string[] xBandeiras = { "Visa", "Mastercard", "American Express", "Sorocred", "Diners Club", "Elo", "Hipercard", "Aura", "Outros" };
                for (int i = 0; i < xBandeiras.Length; i++)
                    xTabela.Rows.Add(i + 1, xBandeiras[i]);
                return xTabela;
            }
        }
    }
}
