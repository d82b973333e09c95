/*
 * Defines the common contract for payment terminal backends and the data objects that pass through
 * it. A caller fills a DadosVenda or DadosCancelamento, and its getListaParametros builds a PayGo
 * parameter list of the same type that IniciarTransacao takes. A backend reports progress, menus
 * to show and the final outcome by raising its four events, passing a DadosRetornoTransacao for
 * results. DadosTef holds the store and terminal identification inherited by every transaction
 * object, and DadosRecarga and DadosSessaoValores are attached to both the request and the result.
 */
using System;
using System.Collections.Generic;
using ValroLin.Fit.PayGo;
using static ValroLin.Fit.PayGo.CustomObjects;
using System.Xml.Linq;
using static ValroLin.Fit.PayGo.Enums;
using ValroLin.Fit.Dados;

namespace ValroLin.Fit.Modelos
{
    /// <summary>
    /// Contract for every terminal backend. The Iniciar*, Cancelar* and administrative methods
    /// return void, so their outcome reaches the caller only through the events.
    /// </summary>
    public abstract class IComunicacao
    {
        /// <summary>
        /// Status updates carry only a text message, with no code or severity.
        /// </summary>
        public delegate void MudaStatus(string Mensagem);

        public abstract event MudaStatus OnMudaStatus;

        /// <summary>
        /// Asks the caller to present a choice: the parameter type, a title and the options, each a
        /// DadosOpcoesMenu pairing a Valor with its display Texto.
        /// </summary>
        public delegate void AddParametros(TipoParametro tipoParametro, string titulo, List<DadosOpcoesMenu> menu);

        public abstract event AddParametros OnAddParametros;

        /// <summary>
        /// listaParametros defaults to null, so handlers must accept a null list whenever the
        /// raiser leaves it out.
        /// </summary>
        public delegate void Finalizar(int retorno, string mensagem, DadosRetornoTransacao dadosRetorno, List<PW_Parameter> listaParametros = null);

        public abstract event Finalizar OnFinalizar;

        /// <summary>
        /// Carries only the result object, with no return code or message, unlike Finalizar.
        /// </summary>
        public delegate void GravarRetorno(DadosRetornoTransacao dadosRetorno);

        public abstract event GravarRetorno OnGravarRetorno;

        /// <summary>
        /// Both start empty rather than null, so callers can concatenate or compare without a null
        /// check.
        /// </summary>
        public string ParametroTransacao = string.Empty;
        public string TextoPadraoPinPad = string.Empty;

        public abstract void IniciarVenda(DadosVenda dadosVenda);
        public abstract void IniciarCancelamento(DadosCancelamento dadosCancelamento);
        public abstract void VerificaTransacaoPendente(DadosVenda dadosVenda);
        /// <summary>
        /// salvaStatusTransacao defaults to true, so callers that omit it get the status-saving
        /// behaviour.
        /// </summary>
        public abstract void IniciarTransacao(E_PWOPER operacao, List<PW_Parameter> listaParametros, bool salvaStatusTransacao = true);
        public abstract void CancelarTransacaoAtual();
        public abstract bool PermiteDigitacaoPinPad();

        /// <summary>
        /// Returns the result parameters and hands back a message through the out parameter.
        /// </summary>
        public abstract List<PW_Parameter> GetResultadoTransacao(out string mensagem);
        public abstract void MostrarNoPinPad(DadosTef dados, string mensagem = "");
        public abstract string SolicitarDocumento(DadosTef dados);
        public abstract string SolicitarNroCartao(DadosTef dados);
        public abstract string SolicitarSenha(DadosTef dados);
        /// <summary>
        /// ConfirmarTransacao has two overloads: this one takes terminal data and fiscal receipt
        /// fields and returns nothing, while the next takes a confirmation status and parameters
        /// and returns an int. The argument types decide which one is called.
        /// </summary>
        public abstract void ConfirmarTransacao(DadosTef dados, int Confirma, string CupomFiscal, string DataFiscal, string HoraFiscal);
        public abstract int ConfirmarTransacao(E_PWCNF statusTransacao, List<PW_Parameter> parametrosTransacao);
        public abstract void ReimprimirUltimoCupom(DadosVenda dadosVenda);
        public abstract void TransacaoAdministrativa(DadosCancelamento dadosCancelamento);
    }

    /// <summary>
    /// The identification fields here reach both DadosVenda and DadosCancelamento through
    /// DadosTransacao.
    /// </summary>
    public class DadosTef
    {
        public string CNPJ { get; set; }
        public string CNPJSoftwareHouse { get; set; }
        public string IPServer { get; set; }
        public string IdLoja { get; set; }
        public string IdTerminal { get; set; }
        public string Token { get; set; }
        public string CodAtivacao { get; set; }
        public string NomeLoja { get; set; }
    }

    /// <summary>
    /// Recarga and SessaoValores start as new instances, so their members can be set without a null
    /// check. IdFaturaTef and IdFaturaPag stay null until assigned.
    /// </summary>
    public class DadosTransacao : DadosTef
    {
        public Guid? IdFaturaTef { get; set; }
        public Guid? IdFaturaPag { get; set; }
        public bool ModuloRede { get; set; }
        /// <summary>
        /// Rede is a public field, unlike its neighbours, so code that reflects over properties
        /// only will not see it.
        /// </summary>
        public string Rede = string.Empty;
        public string NroCupom { get; set; }
        public decimal ValorTotal { get; set; }
        public int NumeroParcelas { get; set; }
        public DadosRecarga Recarga { get; set; } = new DadosRecarga();
        public TipoFinanciamento Financiamento { get; set; }
        public DateTime DataTransacao { get; set; }
        public string Operador { get; set; }
        public TipoCartao CartaoTipo { get; set; }
        public bool CarteiraDigitalPix { get; set; }
        public DadosSessaoValores SessaoValores { get; set; } = new DadosSessaoValores();
    }

    public class DadosVenda : DadosTransacao
    {
        public int NumeroTef { get; set; }

        /// <summary>
        /// Starts from the mandatory parameters and appends to them. The amount is
        /// ValorTotal.ToString("F2") with commas and dots stripped, so 12.50 becomes "1250" in any
        /// culture.
        /// </summary>
        internal List<PW_Parameter> getListaParametros()
        {
            List<PW_Parameter> listaParametros = CustomObjects.getParametrosObrigatorios();

            // 986 is the ISO 4217 numeric code for the Brazilian real. Exponent 2 marks two
            // implied decimal places, which matches the F2 amount on the next line.
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_CURRENCY.ToString(), (ushort)E_PWINFO.PWINFO_CURRENCY, "986"));
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_CURREXP.ToString(), (ushort)E_PWINFO.PWINFO_CURREXP, "2"));
            // F2 adds no group separators, so only the decimal separator is removed: 1234.5
            // becomes "1234.50" and then "123450".
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_TOTAMNT.ToString(), (ushort)E_PWINFO.PWINFO_TOTAMNT, ValorTotal.ToString("F2").Replace(",", "").Replace(".", "")));
            // Sent as the enum's underlying integer, so renumbering TipoFinanciamento changes the
            // value that is sent.
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_FINTYPE.ToString(), (ushort)E_PWINFO.PWINFO_FINTYPE, ((int)Financiamento).ToString()));

            // A vista always sends "1", whatever NumeroParcelas holds.
            if (Financiamento == TipoFinanciamento.AVista)
            {
                listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_INSTALLMENTS.ToString(), (ushort)E_PWINFO.PWINFO_INSTALLMENTS, "1"));
            }
            else
            {
                listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_INSTALLMENTS.ToString(), (ushort)E_PWINFO.PWINFO_INSTALLMENTS, NumeroParcelas.ToString()));
            }

            if (this.CartaoTipo != TipoCartao.Todos)
            {
                listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_CARDTYPE.ToString(), (ushort)E_PWINFO.PWINFO_CARDTYPE, ((int)this.CartaoTipo).ToString()));
            }
            return listaParametros;
        }
    }

    public class DadosCancelamento : DadosTransacao
    {
        public string NsuOriginal { get; set; }
        public string CodigoControle { get; set; }
        public string CodigoAutorizacao { get; set; }
        public int CupomFiscal { get; set; }

        /// <summary>
        /// Both total and original amount come from ValorTotal, so they are always equal. Original
        /// date and time both come from DataTransacao: "ddMMyy" gives day, month and two-digit
        /// year, and 14:05:09 gives "140509". NsuOriginal and CodigoAutorizacao are passed as they
        /// stand.
        /// </summary>
        internal List<PW_Parameter> getListaParametros()
        {
            List<PW_Parameter> listaParametros = CustomObjects.getParametrosObrigatorios();

            // Currency and exponent match the sale list, so cancellation amounts use the same
            // two-decimal encoding.
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_CURRENCY.ToString(), (ushort)E_PWINFO.PWINFO_CURRENCY, "986"));
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_CURREXP.ToString(), (ushort)E_PWINFO.PWINFO_CURREXP, "2"));
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_TOTAMNT.ToString(), (ushort)E_PWINFO.PWINFO_TOTAMNT, ValorTotal.ToString("F2").Replace(",", "").Replace(".", "")));
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_TRNORIGDATE.ToString(), (ushort)E_PWINFO.PWINFO_TRNORIGDATE, DataTransacao.ToString("ddMMyy")));
            // A null NsuOriginal is placed into the parameter unchanged.
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_TRNORIGNSU.ToString(), (ushort)E_PWINFO.PWINFO_TRNORIGNSU, this.NsuOriginal));
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_TRNORIGAMNT.ToString(), (ushort)E_PWINFO.PWINFO_TRNORIGAMNT, this.ValorTotal.ToString("F2").Replace(",", "").Replace(".", "")));
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_TRNORIGAUTH.ToString(), (ushort)E_PWINFO.PWINFO_TRNORIGAUTH, this.CodigoAutorizacao));
            listaParametros.Add(new PW_Parameter(E_PWINFO.PWINFO_TRNORIGTIME.ToString(), (ushort)E_PWINFO.PWINFO_TRNORIGTIME, DataTransacao.ToString("HHmmss")));

            return listaParametros;
        }
    }

    /// <summary>
    /// The result object handed to the Finalizar and GravarRetorno event signatures. Both request
    /// and result hold Recarga and SessaoValores objects, which start as new instances.
    /// </summary>
    public class DadosRetornoTransacao
    {

        /// <summary>
        /// Values are explicit, so keep them unchanged wherever they are stored or compared as
        /// numbers.
        /// </summary>
        public enum TpComunicacao
        {
            Venda = 0,
            Cancelamento = 1,
            Administrativo = 2
        }

        public Guid? IdFaturaTef { get; set; }
        public Guid? IdFaturaPag { get; set; }
        public string Identificacao { get; set; }
        public string NSU { get; set; }
        public string CodigoControle { get; set; }
        public string CodigoAutorizacao { get; set; }
        public DateTime DataAutorizacao { get; set; }
        public string ReciboCliente { get; set; }
        public string ReciboEstabelecimento { get; set; }
        public string Bandeira { get; set; }
        public string Financiamento { get; set; }
        public string NumeroCartao { get; set; }
        public string Rede { get; set; }
        /// <summary>
        /// Shows which kind of operation produced this result, using the explicit values of
        /// TpComunicacao.
        /// </summary>
        public TpComunicacao TipoComunicacao { get; set; }
        public DadosRecarga Recarga { get; set; } = new DadosRecarga();
        public DadosSessaoValores SessaoValores { get; set; } = new DadosSessaoValores();
        public StatusTransacao statusTransacao { get; set; }
        /// <summary>
        /// StatusConf is a plain int, separate from the statusTransacao enum property.
        /// </summary>
        public int StatusConf { get; set; }
        public int QuantidadeTransacoesPendentes { get; set; }
        /// <summary>
        /// These three lists are not initialised and are null until an implementation fills them.
        /// </summary>
        public List<string> CupomTransacoesAbertas { get; set; }
        public List<string> DataTransacoesAbertas { get; set; }
        public List<string> HoraTransacoesAbertas { get; set; }
        public bool ExibirMensagem { get; set; }
        /// <summary>
        /// Xml is null until it is assigned.
        /// </summary>
        public XElement Xml { get; set; }
    }

    /// <summary>
    /// NumeroTelefone is a long, so any leading zeros in a phone number are lost.
    /// </summary>
    public class DadosRecarga
    {
        public long NumeroTelefone { get; set; }
        public string NomeCliente { get; set; }
        /// <summary>
        /// Valor is a decimal amount, not the digit string used in the parameter lists.
        /// </summary>
        public decimal Valor { get; set; }
        public int tpPagamento { get; set; }
        public string Operadora { get; set; }
    }

    /// <summary>
    /// One option in the list passed through AddParametros. Valor holds the value behind the option
    /// and Texto holds what is shown.
    /// </summary>
    public class DadosOpcoesMenu
    {
        public string Valor { get; set; }
        public string Texto { get; set; }
    }

    /// <summary>
    /// Payment session values. The decimal amounts Multa, Juros, VTotal and ValorFaturas are stored
    /// independently, and nothing here keeps them consistent with each other.
    /// </summary>
    public class DadosSessaoValores
    {
        public int IdPag { get; set; }
        public string DescrPag { get; set; }
        public string Doc { get; set; }
        public string NumDoc { get; set; }
        public string Historico { get; set; }
        public DateTime DataPag { get; set; }
        public int QParc { get; set; }
        public decimal VTotal { get; set; }
        public decimal Multa { get; set; }
        public decimal Juros { get; set; }
        public decimal ValorFaturas { get; set; }
        public int IdResponsavel { get; set; }
        public int IdOperador { get; set; }
        /// <summary>
        /// XmlFinanceiro is null until it is assigned.
        /// </summary>
        public XElement XmlFinanceiro { get; set; }
    }
}
