// Stand-in for the Zoop payment SDK for PC (ZoopSDKPC): keeps the marketplace keys and the pinpad idle
// message. There is no Zoop pinpad library here, so no pinpad is reported as compatible.
namespace ZoopSDKPC
{
    public static class ZoopAPI
    {
        internal static string MarketplaceId;
        internal static string SellerId;
        internal static string PublishableKey;
        internal static string IdleMessage = string.Empty;
        internal static int IdleSeconds;

        public static void initialize(string marketplaceId, string sellerId, string publishableKey)
        {
            MarketplaceId = marketplaceId;
            SellerId = sellerId;
            PublishableKey = publishableKey;
        }

        public static bool checkPinpadCompatibility()
        {
            return false;
        }

        public static void setIdleMessage(string line1, string line2)
        {
            IdleMessage = (line1 ?? string.Empty) + "\n" + (line2 ?? string.Empty);
        }

        public static void setTimeToDisplayIdleMessageInSeconds(int seconds)
        {
            IdleSeconds = seconds;
        }
    }
}
