/*
 * Gives derived service classes a TerminalClient for the terminal server's HTTP endpoint. The
 * client is created once in the constructor and kept in a read-only field. The host is read from
 * the configured TerminalServer at construction, so later configuration changes reach only helpers
 * built afterwards. The port 8844 and the path /terminal are fixed.
 */
using JalviVan.Ecommerce.Controls.Session;
using JalviVan.Ecommerce.Controls.TerminalServerConnection;
using System;
using System.ServiceModel;

namespace JalviVan.Ecommerce.Controls.Interfaces
{
    public abstract class ServiceHelper
    {
        private protected readonly TerminalClient _terminalClient;

        protected internal ServiceHelper()
        {
            _terminalClient = GetTerminalClient();
        }


        /// <param name="span">valor do timeout</param>
        protected internal ServiceHelper(TimeSpan span)
        {
            _terminalClient = GetTerminalClient(span);
        }

        private TerminalClient GetTerminalClient()
        {
           
            // Both message limits are int.MaxValue. Under the binding's default buffered transfer
            // mode, MaxBufferSize and MaxReceivedMessageSize must stay equal, or WCF rejects the
            // binding.
            BasicHttpBinding binding = new BasicHttpBinding
            {
                SendTimeout = new TimeSpan(1, 0, 0), // 1h de timeout
                ReceiveTimeout = new TimeSpan(1, 0, 0),
                MaxReceivedMessageSize = 2147483647,
                MaxBufferSize = int.MaxValue
            };
            EndpointAddress endpoint = new EndpointAddress("http://" + clConfiguracoes.Configuracoes.TerminalServer + ":8844/terminal");
            
            return new TerminalClient(binding, endpoint);
        }

        /// <summary>
        /// Builds the same binding as the parameterless overload, except that span replaces the
        /// one-hour send and receive timeouts.
        /// </summary>
        private TerminalClient GetTerminalClient(TimeSpan span)
        {

            BasicHttpBinding binding = new BasicHttpBinding
            {
                SendTimeout = span,
                ReceiveTimeout = span,
                MaxReceivedMessageSize = 2147483647,
                MaxBufferSize = int.MaxValue
            };
            // EndpointAddress needs an absolute URI, so this overload builds it around
            // TerminalServer the same way the other constructor does.
            EndpointAddress endpoint = new EndpointAddress("http://" + clConfiguracoes.Configuracoes.TerminalServer + ":8844/terminal");
            
            return new TerminalClient(binding, endpoint);
        }
    }
}
