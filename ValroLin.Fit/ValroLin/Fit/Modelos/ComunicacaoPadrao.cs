/*
 * Implements every member of the IComunicacao base as a no-op. Void methods have empty bodies, the
 * int ConfirmarTransacao returns 0, PermiteDigitacaoPinPad returns false, and
 * GetResultadoTransacao and the three Solicitar methods return null. Because the members are
 * marked override, IComunicacao is a class with virtual or abstract members, not an interface.
 */
using System.Collections.Generic;
using ValroLin.Fit.PagSeguro;
using ValroLin.Fit.PayGo;
using static ValroLin.Fit.PayGo.Enums;
using static ValroLin.Fit.PayGo.CustomObjects;
using ValroLin.Fit.Dados;

namespace ValroLin.Fit.Modelos
{
    public class ComunicacaoPadrao : IComunicacao
    {
        /// <summary>
        /// The four events are overridden but never raised here, so handlers attached to them are
        /// never called.
        /// </summary>
        public override event MudaStatus OnMudaStatus;
        public override event AddParametros OnAddParametros;
        public override event Finalizar OnFinalizar;
        public override event GravarRetorno OnGravarRetorno;

        public override void CancelarTransacaoAtual()
        {
        }

        public override void ConfirmarTransacao(DadosTef dados, int Confirma, string CupomFiscal, string DataFiscal, string HoraFiscal)
        {
        }

        public override int ConfirmarTransacao(E_PWCNF statusTransacao, List<PW_Parameter> parametrosTransacao)
        {
            return 0;
        }

        /// <summary>
        /// Callers get a null list, not an empty one, so iterating the result without a check
        /// throws.
        /// </summary>
        public override List<PW_Parameter> GetResultadoTransacao(out string mensagem)
        {
            mensagem = null;
            return null;
        }

        public override void IniciarCancelamento(DadosCancelamento dadosCancelamento)
        {
        }

        public override void IniciarTransacao(E_PWOPER operacao, List<PW_Parameter> listaParametros, bool salvaStatusTransacao = true)
        {
        }

        public override void IniciarVenda(DadosVenda dadosVenda)
        {
        }

        public override void MostrarNoPinPad(DadosTef dados, string mensagem = "")
        {
        }

        public override bool PermiteDigitacaoPinPad()
        {
            return false;
        }

        public override void ReimprimirUltimoCupom(DadosVenda dadosVenda)
        {
        }

        /// <summary>
        /// A null string comes back instead of a captured value, so callers must check before use.
        /// </summary>
        public override string SolicitarDocumento(DadosTef dados)
        {
            return null;
        }

        public override string SolicitarNroCartao(DadosTef dados)
        {
            return null;
        }

        public override string SolicitarSenha(DadosTef dados)
        {
            return null;
        }

        public override void TransacaoAdministrativa(DadosCancelamento dadosCancelamento)
        {
        }

        public override void VerificaTransacaoPendente(DadosVenda dadosVenda)
        {
        }
    }
}
