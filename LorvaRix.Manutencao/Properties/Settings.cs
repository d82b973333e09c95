namespace LorvaRix.Manutencao.Properties
{
    /// <summary>
    /// Configurações do usuário da ferramenta de manutenção do SAT
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Caminho da DLL do SAT escolhida pelo usuário
        /// </summary>
        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string Local_DLL
        {
            get { return (string)this["Local_DLL"]; }
            set { this["Local_DLL"] = value; }
        }
    }
}
