// Stand-in for the Zoop payment SDK for PC (ZoopSDKPC): a charge looks for the pinpad on the serial port
// that was set and, with no Zoop pinpad library here, ends as "pinpad not found" through the listeners,
// as the SDK reports it; a reversal answers that the Zoop service cannot be reached.
using System;
using System.IO.Ports;
using System.Linq;

namespace ZoopSDKPC
{
    public class ZoopTerminalPayment
    {
        private ApplicationDisplayListener display;
        private ExtraCardInformationListener extraCard;
        private TerminalPaymentListener payment;
        private TransactionEventsListener events;
        private string serialPort;

        public void setApplicationDisplayListener(ApplicationDisplayListener listener) { display = listener; }
        public void setExtraCardInformationListener(ExtraCardInformationListener listener) { extraCard = listener; }
        public void setTerminalPaymentListener(TerminalPaymentListener listener) { payment = listener; }
        public void setTransactionEventsListener(TransactionEventsListener listener) { events = listener; }
        public void setSerialPort(string port) { serialPort = port; }

        public void charge(decimal value, int paymentOption, int installments)
        {
            if (value <= 0)
            {
                throw new ArgumentException("Valor inválido para cobrança.");
            }

            events?.onStartTransaction(Guid.NewGuid().ToString("N"));
            string porta = serialPort ?? "(porta não definida)";
            bool existe = serialPort != null && SerialPort.GetPortNames().Contains(serialPort, StringComparer.OrdinalIgnoreCase);
            string mensagem = existe ? "Pinpad em " + porta + " não respondeu." : "Pinpad não encontrado em " + porta + ".";

            display?.showMessage(mensagem, default(TerminalMessageType));
            payment?.paymentFailed("{\"errorCode\":\"8781037\",\"message\":\"" + mensagem + "\"}");
            payment?.endOfTransaction();
        }

        public void addCardLast4Digits(string digits)
        {
        }

        public void addCardExpirationDate(string expirationDate)
        {
        }

        public void addCardCVC(string cvc)
        {
        }

        public string getTransactionMerchantReceipt()
        {
            return string.Empty;
        }

        public string getTransactionCardholderReceipt()
        {
            return string.Empty;
        }

        public string getReceiptJSONString()
        {
            return "{}";
        }

        public static string requestTransactionReversalByClientTransactionId(string marketplaceId, string publishableKey, string clientTransactionId)
        {
            return "{\"error\":{\"status_code\":503,\"message\":\"Serviço Zoop indisponível.\"}}";
        }
    }
}
