using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Classe.code.touchone.promocoes.Models
{
    /// <summary>
    /// Simplified sale header sent alongside the lines for promotion evaluation.
    /// </summary>
    public class clTouchoneMovDadosSimplificado
    {
        /// <summary>
        /// Id da movimentação
        /// </summary>
        public Guid? Id { get; set; }
        /// <summary>
        /// ContratoId (TenandId)
        /// </summary>
        public Guid ContratoId { get; set; }
        /// <summary>
        /// Id da empresa
        /// </summary>
        public Guid EmpresaId { get; set; }
        /// <summary>
        /// Id da sessão que originou a venda
        /// </summary>
        public Guid? SessaoId { get; set; }
        /// <summary>
        /// Número do caixa
        /// </summary>
        public int NumCaixa { get; set; }
        /// <summary>
        /// Série da NFC-e
        /// </summary>
        public int Serie { get; set; }
        /// <summary>
        /// Info
        /// <br />
        /// Chave de acesso da NFC-e
        /// </summary>
        public string IdNFe { get; set; }
        /// <summary>
        /// Status code of the movement.
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// MOD => Modelo do documento
        /// </summary>
        public ModEnum Mod { get; set; }
        /// <summary>
        /// NNF => Número do documento
        /// </summary>
        public long NNf { get; set; }
        /// <summary>
        /// Nnf => Apenas para manter compatibilidade com dados anteriores
        /// </summary>
        public long Nnf
        {
            get { return NNf; }
        }
        /// <summary>
        /// Identificação do ambiente => 1 - Produção | 2 - homologação
        /// </summary>
        public TipoAmbEnum TpAmb { get; set; }
        /// <summary>
        /// Data de entrada/saída
        /// </summary>
        public DateTime? DhSaiEnt { get; set; }
        /// <summary>
        /// Data de emissão
        /// </summary>
        public DateTime? DhEmi { get; set; }
        /// <summary>
        /// Emitente
        /// </summary>
        public MovEmitResumidoResponse Emit { get; set; }
        /// <summary>
        /// Destinatário
        /// </summary>
        public MovDestResponse Dest { get; set; }
        /// <summary>
        /// Totais
        /// </summary>
        public MovTotalResponse Total { get; set; }
        /// <summary>
        /// Finalizadoras utilizadas na venda
        /// </summary>
        public List<MovPagResponse> Pags { get; set; }
    }

    /// <summary>
    /// Issuer summary with the identifier, document, names and phone.
    /// </summary>
    public class MovEmitResumidoResponse
    {
        public Guid Id { get; set; }
        public string Documento { get; set; }
        public string XNome { get; set; }
        public string Fant { get; set; }
        public string Fone { get; set; }
    }

    /// <summary>
    /// Customer (destinatário) data, including address and tax registrations.
    /// </summary>
    public class MovDestResponse
    {
        /// <summary>
        /// Id => Chave da tabela
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// PessoaId
        /// </summary>
        public Guid PessoaId { get; set; }
        /// <summary>
        /// CPF/CNPJ
        /// </summary>
        public string Documento { get; set; }
        /// <summary>
        /// Razão Social ou Nome
        /// </summary>
        public string XNome { get; set; }
        /// <summary>
        /// Indicador da IE do Destinatário
        /// 1=Contribuinte ICMS (informar a IE do destinatário);
        /// 2=Contribuinte isento de Inscrição no cadastro de Contribuintes do ICMS;
        /// 9=Não Contribuinte, que pode ou não possuir Inscrição Estadual no Cadastro de Contribuintes do ICMS.
        /// </summary>
        public indIEDestEnum indIEDest { get; set; }
        /// <summary>
        /// IE
        /// Inscrição Estadual
        /// (Informar a IE do tomador/destinatário)
        /// </summary>
        public string IE { get; set; }
        /// <summary>
        /// ISUF
        /// Inscrição na Suframa
        /// </summary>
        public string ISUF { get; set; }
        /// <summary>
        /// IM
        /// Inscrição Municipal
        /// </summary>
        public string IM { get; set; }
        /// <summary>
        /// Email
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Logradouro
        /// </summary>
        public string XLgr { get; set; }
        /// <summary>
        /// Número
        /// </summary>
        public string Nro { get; set; }
        /// <summary>
        /// Complemento
        /// </summary>
        public string XCpl { get; set; }
        /// <summary>
        /// Bairro
        /// </summary>
        public string XBairro { get; set; }
        /// <summary>
        /// CMun
        /// </summary>
        public int CMun { get; set; }
        /// <summary>
        /// Nome do xMun
        /// </summary>
        public string XMun { get; set; }
        /// <summary>
        /// UF
        /// </summary>
        public string UF { get; set; }
        /// <summary>
        /// CEP
        /// </summary>
        public string Cep { get; set; }
        /// <summary>
        /// Código do país
        /// </summary>
        public int CPais { get; set; }
        /// <summary>
        /// Nome do país
        /// </summary>
        public string XPais { get; set; }
        /// <summary>
        /// Fone
        /// </summary>
        public string Fone { get; set; }
    }

    /// <summary>
    /// Sale totals. The non-nullable values serialize as 0 when not set, while the nullable ones
    /// may be null.
    /// </summary>
    public class MovTotalResponse
    {
        /// <summary>
        /// Id => Chave da tabela
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Quantidade de itens da venda
        /// </summary>
        public int QItens { get; set; }
        /// <summary>
        /// Quantidade comercializada
        /// </summary>
        public decimal QCom { get; set; }
        /// <summary>
        /// Valor total dos produtos e serviços
        /// </summary>
        public decimal VProd { get; set; }
        /// <summary>
        /// Valor total do frete
        /// </summary>
        public decimal VFrete { get; set; }
        /// <summary>
        /// Valor do seguro
        /// </summary>
        public decimal VSeg { get; set; }
        /// <summary>
        /// Valor total dos descontos
        /// </summary>
        public decimal VDesc { get; set; }
        /// <summary>
        /// Valor das despesas acessórias
        /// </summary>
        public decimal VOutro { get; set; }
        /// <summary>
        /// Valor líquido da nfe
        /// </summary>
        public decimal? VNf { get; set; }
        /// <summary>
        /// Valor da BC do ICMS
        /// </summary>
        public decimal vBC { get; set; }
        /// <summary>
        /// Valor total do ICMS
        /// </summary>
        public decimal vICMS { get; set; }
        /// <summary>
        /// Total do ICMS desonerado
        /// </summary>
        public decimal? vICMSDeson { get; set; }
        /// <summary>
        /// Valor total do fundo de combate a pobreza da CST da UF destino
        /// </summary>
        public decimal? vFCPUFDest { get; set; }
        /// <summary>
        /// Valor total do ICMS UF Destino
        /// </summary>
        public decimal? vICMSUFDest { get; set; }
        /// <summary>
        /// Valor total do ICMS Remetente
        /// </summary>
        public decimal? vICMSUFRemet { get; set; }
        /// <summary>
        /// Valor do fundo de combate a pobreza
        /// </summary>
        public decimal? vFCP { get; set; }
        /// <summary>
        /// Valor da BC do ICMS ST
        /// </summary>
        public decimal vBCST { get; set; }
        /// <summary>
        /// Valor do ICMS ST
        /// </summary>
        public decimal vST { get; set; }
        /// <summary>
        /// Valor do fundo de combate a pobreza da substituição tributaria
        /// </summary>
        public decimal? vFCPST { get; set; }
        /// <summary>
        /// Valor do fundo de combate a pobreza da substituição tributaria retido
        /// </summary>
        public decimal? vFCPSTRet { get; set; }
        /// <summary>
        /// Valor total do II
        /// </summary>
        public decimal vII { get; set; }
        /// <summary>
        /// Valor total do IPI
        /// </summary>
        public decimal vIPI { get; set; }
        /// <summary>
        /// Valor de IPI Devolvido
        /// </summary>
        public decimal? vIPIDevol { get; set; }
        /// <summary>
        /// Valor do PIS
        /// </summary>
        public decimal vPIS { get; set; }
        /// <summary>
        /// Valor do COFINS
        /// </summary>
        public decimal vCOFINS { get; set; }
        /// <summary>
        /// Valor aproximado dos impostos
        /// </summary>
        public decimal vTotTrib { get; set; }
    }

    /// <summary>
    /// One payment of the sale, including TEF card transaction details when present.
    /// </summary>
    public class MovPagResponse
    {
        /// <summary>
        /// Id => Chave da tabela
        /// <br /> Proibido editar (exceto na geração do pedido)
        /// </summary>
        public Guid? Id { get; set; }
        /// <summary>
        /// Id da nova tabela Pagamento
        /// </summary>
        public Guid PagamentoId { get; set; }
        /// <summary>
        /// Valor do troco
        /// </summary>
        public decimal VTroco { get; set; }
        /// <summary>
        /// Tipo do do troco
        /// <br/>
        /// 0 - anterior (informar valor de vPag), 1 - posterior(informar valor total pago com todas as finalizadoras)
        /// </summary>
        public TipoTrocoEnum? TpTroco { get; set; }
        /// <summary>
        /// Status do pagamento Flag.
        /// <br/>
        /// Informar status do pagamento quando tratado o status asincrono (Aprovada, Pendente, Negada, Cancelada) 
        /// <br/> TP - Aprovada | 
        /// <br/> PE - Pendente  | 
        /// <br/> NG - Negada  |   
        /// <br/> CA - Cancelada  | 
        /// <br/> SA - Sincrona Aprovada  | 
        /// <br/> SN - Sincrona Negada | 
        /// <br/> EX - Expirada
        /// </summary>
        public TipoStatusPagamentoEnum Status { get; set; }
        /// <summary>
        /// Forma de pagamento => Campo tPag (01 - Dinheiro, 02 - Cheque, etc...)
        /// </summary>
        public PagEnum TPag { get; set; }
        /// <summary>
        /// Tipo da transação (credito, debito, saque, refund, comprovante)
        /// </summary>
        public TipoTransacaoEnum TpTransacao { get; set; }
        /// <summary>
        /// Valor do pagamento
        /// </summary>
        public decimal? VPag { get; set; }
        /// <summary>
        /// Observação (Cartão, cheque, etc...)
        /// </summary>
        public string Descricao { get; set; }
        /// <summary>
        /// Cancelado (Ao cancelar a venda marcar a flag a true)
        /// </summary>
        public bool Cancelado { get; set; }
        /// <summary>
        /// CNPJ
        /// </summary>
        public string Cnpj { get; set; }
        /// <summary>
        /// Mensagem TEF
        /// </summary>
        public string Mensagem { get; set; }
        /// <summary>
        /// Via do comprovante que fica com o consumidor
        /// </summary>
        public string ViaConsumidor { get; set; }
        /// <summary>
        /// Via do comprovante que fica no estabelecimento
        /// </summary>
        public string ViaEstabelecimento { get; set; }
        /// <summary>
        /// CAut (Código de Autorização da Operação)
        /// </summary>
        public string CAut { get; set; }
        /// <summary>
        /// Nsu
        /// </summary>
        public string Nsu { get; set; }
        /// <summary>
        /// Número do Cartão
        /// </summary>
        public string NroCartao { get; set; }
        /// <summary>
        /// Nome que aparece no cartão
        /// </summary>
        public string NomeCartao { get; set; }
        /// <summary>
        /// Bandeira do Cartão
        /// </summary>
        public string Bandeira { get; set; }
        /// <summary>
        /// FaturaTefId
        /// </summary>
        public Guid? FaturaTefId { get; set; }
        /// <summary>
        /// Identificador da transação TEF
        /// </summary>
        public string TefId { get; set; }
        /// <summary>
        /// Data retorno
        /// </summary>
        public DateTime? DataRetorno { get; set; }
        /// <summary>
        /// CodControle (Codigo de identificação da transação)
        /// </summary>
        public string CodControle { get; set; }
        /// <summary>
        /// Rede
        /// </summary>
        public string Rede { get; set; }
        /// <summary>
        /// Financiamento
        /// </summary>
        public string Financiamento { get; set; }
        /// <summary>
        /// Número da transação TEF
        /// </summary>
        public int? NumeroTef { get; set; }
        /// <summary>
        /// Tipo de confirmação do TEF
        /// </summary>
        public int? TpConfirmacao { get; set; }
        /// <summary>
        /// Arquivo de retorno
        /// </summary>
        public string ArqRetorno { get; set; }
        /// <summary>
        /// Quantidade de parcelas
        /// </summary>
        public int? QtdeParcela { get; set; }

    }
}
