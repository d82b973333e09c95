using System.Collections.Generic;
using Newtonsoft.Json;
using TelriZo.TerminalServer.Microterminal.Properties;

namespace TelriZo.TerminalServer.Microterminal.code;

/// <summary>
/// Per-terminal options, kept as a JSON list in the configuracao_terminal setting, for example
/// [{"Ip":"192.168.0.21","NaoImprimir":true,"ValidarPrefixo":false}].
/// </summary>
public static class ConfigTerminais
{
    /// <summary>
    /// Read from the setting on every access, so an edit applies to the next key. Null while the
    /// setting is empty.
    /// </summary>
    public static List<ConfiguracaoTerminal> ConfiguracoesTerminais
    {
        get
        {
            string xJson = Settings.Default.configuracao_terminal;
            if (string.IsNullOrEmpty(xJson))
                return null;
            return JsonConvert.DeserializeObject<List<ConfiguracaoTerminal>>(xJson);
        }
    }

    public class ConfiguracaoTerminal
    {
        public string Ip { get; set; }

        /// <summary>Confirms the order's items without sending them to the sector printers.</summary>
        public bool NaoImprimir { get; set; }

        /// <summary>Ignores keys until the tab prefix is typed or a tab is open.</summary>
        public bool ValidarPrefixo { get; set; }
    }
}
