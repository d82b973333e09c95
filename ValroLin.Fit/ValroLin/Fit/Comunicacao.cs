/*
 * Facade that picks one TEF implementation from the requested type and forwards every sale,
 * cancellation, confirmation and pin pad call to it. The constructor creates the implementation
 * and then subscribes the caller's four callbacks to its events, so status changes, added
 * parameters, completion and recorded results reach the caller. All other methods are thin
 * pass-throughs. The only work done locally is formatting the fiscal date and time, and
 * PermiteAborto, which answers from a local field.
 */
using System;
using System.Collections.Generic;
using TorleRix.Util;
using ValroLin.Fit.Aditum;
using ValroLin.Fit.Modelos;
using ValroLin.Fit.PayGo;
using static ValroLin.Fit.PayGo.CustomObjects;
using static ValroLin.Fit.PayGo.Enums;
using ValroLin.Fit.PagSeguro;
using ValroLin.Fit.PayTef;
using ValroLin.Fit.SafrapayTef;
using ValroLin.Fit.SiTef;
namespace ValroLin.Fit
{
    public class Comunicacao
    {
        /// <summary>
        /// The Scope, PayGo_Arquivo and Lynx members have no case of their own in the constructor
        /// and get ComunicacaoPadrao.
        /// </summary>
        public enum TipoTEF
        {
            PayGo,
            SiTef,
            Scope,
            PayGo_Arquivo,
            Lynx,
            PagSeguro,
            SafrapayTef,
            PayTef,
            Aditum
        }
        /// <summary>
        /// Assigned in every branch of the constructor's switch and never reassigned afterwards.
        /// </summary>
        private IComunicacao tef;
        /// <summary>
        /// Reads and writes go straight to the active implementation. The setter does nothing and
        /// the getter yields null if tef is unset.
        /// </summary>
        public string ParametroTransacao
        {
            get
            {
                return tef?.ParametroTransacao;
            }
            set
            {
                if (tef != null)
                    tef.ParametroTransacao = value;
            }
        }
        public string TextoPadraoPinPad
        {
            // The value comes from the active implementation rather than from a field of this
            // class, so it is null if tef is unset.
            get
            {
                // This getter returns the pin pad text written by the setter.
                return tef?.TextoPadraoPinPad;
            }
            set
            {
                if (tef != null)
                    tef.TextoPadraoPinPad = value;
            }
        }
        public Comunicacao(
            IComunicacao.MudaStatus mudaStatus,
            IComunicacao.AddParametros addParametros,
            IComunicacao.Finalizar finalizar,
            IComunicacao.GravarRetorno gravaRetorno,
            TipoTEF tipotef = TipoTEF.PayGo)
        {
            Log.SalvarLogDia("Instanciou comunicação TEF. TipoTEF: " + tipotef.ToString());
            // For example, TipoTEF.Lynx matches no case and falls to default, creating
            // ComunicacaoPadrao. Omitting the argument selects PayGo.
            switch (tipotef)
            {
                case TipoTEF.PayGo:
                    tef = new ComunicacaoPayGo();
                    break;

                case TipoTEF.SiTef:
                    tef = new ComunicacaoSitef();
                    break;
                case TipoTEF.PagSeguro:
                    tef = new ComunicacaoPagSeguro();
                    break;
                case TipoTEF.SafrapayTef:
                    tef = new ComunicacaoSafrapayTef();
                    break;
                case TipoTEF.Aditum:
                    tef = new ComunicacaoAditum();
                    break;
                case TipoTEF.PayTef:
                    tef = new ComunicacaoPayTef();
                    break;

                default:
                    tef = new ComunicacaoPadrao();
                    break;
            }
            // The subscriptions must follow the switch, because tef only exists once a branch has
            // assigned it.
            tef.OnMudaStatus += mudaStatus;
            tef.OnAddParametros += addParametros;
            tef.OnFinalizar += finalizar;
            tef.OnGravarRetorno += gravaRetorno;
        }

        public void IniciarVenda(DadosVenda dadosVenda)
        {
            tef.IniciarVenda(dadosVenda);
        }
        public void IniciarCancelamento(DadosCancelamento dadosCancelamento)
        {
            tef.IniciarCancelamento(dadosCancelamento);
        }
        public void TransacaoAdministrativa(DadosCancelamento dadosCancelamento)
        {
            tef.TransacaoAdministrativa(dadosCancelamento);
        }
        public void IniciarTransacao(E_PWOPER operacao, List<PW_Parameter> listaParametros, bool salvaStatusTransacao = true)
        {
            tef.IniciarTransacao(operacao, listaParametros, salvaStatusTransacao);
        }
        public void VerificaTransacaoPendente(DadosVenda dadosVenda)
        {
            tef.VerificaTransacaoPendente(dadosVenda);
        }
        public void CancelarTransacaoAtual()
        {
            tef.CancelarTransacaoAtual();
        }
        public List<PW_Parameter> GetResultadoTransacao(out string mensagem)
        {
            return tef.GetResultadoTransacao(out mensagem);
        }

        public void MostrarNoPinPad(DadosTef dados, string mensagem = "")
        {
            tef.MostrarNoPinPad(dados, mensagem);
        }

        public string SolicitarDocumento(DadosTef dados)
        {
            return tef.SolicitarDocumento(dados);
        }

        public string SolicitarNroCartao(DadosTef dados)
        {
            return tef.SolicitarNroCartao(dados);
        }
        public string SolicitarSenha(DadosTef dados)
        {
            return tef.SolicitarSenha(dados);
        }

        public int ConfirmarTransacao(E_PWCNF statusTransacao, List<PW_Parameter> parametrosTransacao)
        {
            return tef.ConfirmarTransacao(statusTransacao, parametrosTransacao);
        }
        /// <summary>
        /// Splits the fiscal DateTime into two strings before forwarding: a date as yyyyMMdd and a
        /// time as HHmmss. For example, 9:05:07 becomes 090507.
        /// </summary>
        public void ConfirmarTransacao(DadosTef dados, int Confirma, string CupomFiscal, DateTime DataFiscal)
        {
            tef.ConfirmarTransacao(dados, Confirma, CupomFiscal, DataFiscal.ToString("yyyyMMdd"), DataFiscal.ToString("HHmmss"));
        }
        public void ReimprimirUltimoCupom(DadosVenda dadosVenda)
        {
            tef.ReimprimirUltimoCupom(dadosVenda);
        }
        /// <summary>
        /// Answers from the local field initialized to true and does not consult the TEF
        /// implementation.
        /// </summary>
        public bool PermiteAborto()
        {
            return permiteAborto;
        }
        private bool permiteAborto = true;


        public bool PermiteDigitacaoPinPad()
        {
            return tef.PermiteDigitacaoPinPad();
        }
    }
}
