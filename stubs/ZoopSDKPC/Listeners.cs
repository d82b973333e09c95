// Stand-in for the Zoop payment SDK for PC (ZoopSDKPC): the listener interfaces that a payment screen
// implements, with the members the screens of prjLibMELRADEX provide.
namespace ZoopSDKPC
{
    public enum TerminalMessageType
    {
    }

    public interface ApplicationDisplayListener
    {
        void showMessage(string sMessage, TerminalMessageType messageType);
        void showMessage(string sMessage, TerminalMessageType messageType, string messageExplanation);
    }

    public interface DeviceSelectionListener
    {
        void showDeviceListForUserSelection(object vectorZoopTerminals);
        void updateDeviceListForUserSelecion(object terminalNamesToAdd);
    }

    public interface ExtraCardInformationListener
    {
        void cardLast4DigitsRequested();
        void cardExpirationDateRequested();
        void cardCVCRequested();
    }

    public interface TransactionEventsListener
    {
        void onStartTransaction(string psClientTransaactionId);
    }

    public interface TerminalPaymentListener
    {
        void paymentSuccessful(string sjoResponse);
        void paymentFailed(string sjoResponse);
        void paymentAborted();
        void cardholderSignatureRequested();
        void currentChargeCanBeAbortedByUser(bool canAbortCurrentCharge);
        void signatureResult(int result);
        void endOfTransaction();
    }

    public interface VoidTransactionListener
    {
        void voidTransactionFailed(string sjoResponse);
        void voidTransactionSuccessful(string sjoResponse);
        void currentVoidTransactionCanBeAbortedByUser(bool canAbortCurrentCharge);
    }
}
