/*
 * Holds one process-wide static list of terminal settings (an IP, an optional Guid and two flags)
 * that callers fill and share; nothing here locks it.
 */
using System;
using System.Collections.Generic;

namespace TelriZo.TerminalServer.Microterminal.code;

public static class GlobalData
{
    public static List<TerminalConfig> ListaTerminais { get; } = new List<TerminalConfig>();

    public class TerminalConfig
    {
        public string Ip { get; set; }

        public Guid? Guid { get; set; }

        public bool NaoImprimir { get; set; }

        public bool ValidarPrefixo { get; set; }
    }
}
