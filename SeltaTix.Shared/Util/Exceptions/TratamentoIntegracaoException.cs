/*
 * Wraps an integration error and writes a timestamped entry to the daily log as soon as it is
 * built. The constructors accept a plain message, any exception, or a ComunicacaoException. Only
 * the last one sets ErrorComunicaco and chains the original as the inner exception. Each passes
 * its text through Registro_GerarLog to Log.SalvarLog.
 */
using System;

namespace SeltaTix.Shared.Util.Exceptions
{
    public class TratamentoIntegracaoException : Exception
    {
        /// <summary>
        /// Returns the text set by each constructor rather than the base message; the
        /// ComunicacaoException constructor passes an empty string to base.
        /// </summary>
        public override string Message { get; }

        public bool ErrorComunicaco { get; }

        public string InMethod { get; }

        public TratamentoIntegracaoException(string message, string inMethod = "", string sistema = "") : base(message)
        {
            ErrorComunicaco = false;
            Message = message;
            Registro_GerarLog(message, inMethod, sistema);
        }

        public TratamentoIntegracaoException(Exception ex, string inMethod = "", string sistema = "")
        {
            ErrorComunicaco = false;
            Message = ex.Message;
            // Message keeps the original text, while the log gets a wider text naming sistema. The
            // exception given here is not kept as the inner exception.
            var msgText = $"Ocorreu um problema interno ao executar o {sistema}, Detalhes: {ex.Message}";
            Registro_GerarLog(msgText, inMethod, sistema);
        }

        public TratamentoIntegracaoException(ComunicacaoException exception) : base("", exception)
        {
            ErrorComunicaco = true;
            if (Converte.IsNullOrWhiteSpace(exception.Message))
            {
                this.Message = "Erro ao realizar a operação (TratamentoIntegração)";
            }
            else
            {
                Message = exception.Message + " (TratamentoIntegração)";
            }
            // The log entry also includes the response body, which Message leaves out.
            var errorMsgLog = Message + Environment.NewLine + " Response: " + exception.MessageResponse;
            Registro_GerarLog(errorMsgLog,
                                exception.InMethod,
                                exception.Sistema);
        }

        private void Registro_GerarLog(string message, string method, string sistema)
        {
            // Logging failures are swallowed so that building the exception cannot throw from
            // here.
            try
            {
                Log.SalvarLog(
                    $"{Environment.NewLine}{Environment.NewLine}{Converte.ToDateTimeUTCBR(DateTime.Now):dd/MM/yyyy HH:mm:ss} Erro Execução: {method} {Environment.NewLine}{message}");
            }
            catch (Exception)
            {
            }
        }
    }
}
