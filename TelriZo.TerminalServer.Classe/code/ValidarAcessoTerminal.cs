/*
 * Plain holder for an IP address, port and access time. Each property only stores and returns its
 * backing field with no validation, so Ip may be null and Porta may hold any int.
 */
using System;
using Newtonsoft.Json;

namespace TelriZo.TerminalServer.Classe.code
{
    class ValidarAcessoTerminal
    {
        private string xIp;
        
        public string Ip
        {
            set {
                xIp = value;
            }
            get {
                return xIp;
            }
        }

        private int xPorta;
        public int Porta
        {
            set
            {
                xPorta = value;
            }

            get
            {
                return xPorta;
            }
        }
        private DateTime xDateAcesso;
        public DateTime DateAcesso
        {
            set
            {
                xDateAcesso = value;
            }

            get
            {
                return xDateAcesso;
            }
        }
    }
}
