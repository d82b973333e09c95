/*
 * Holds a MAC address and an IP address as a pair of strings, set together by the constructor and
 * changeable afterward through the properties.
 */
namespace JalviVan.Fit.Code
{
    public class IPInfo
    {
        private string _macAddress;
        public string IpAddress
        {
            get => _ipAddress;
            set => _ipAddress = value;
        }
        public string MacAddress
        {
            get => _macAddress;
            set => _macAddress = value;
        }
        private string _ipAddress;
        public IPInfo(string pmacAddress, string pipAddress)
        {
            MacAddress = pmacAddress;
            IpAddress = pipAddress;
        }
    }
}
