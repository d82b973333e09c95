namespace JalviVan.Fit.Code
{
    /// <summary>
    /// Text helpers of the order screens.
    /// </summary>
    public static class TrartarString
    {
        /// <summary>
        /// Null for an empty or blank text, so that a fallback can follow with ??.
        /// </summary>
        public static string NullIfDefault(string xTexto)
        {
            return string.IsNullOrWhiteSpace(xTexto) ? null : xTexto;
        }

        /// <summary>
        /// The tab number without the terminal server's tab prefix, by the terminal server's own rule.
        /// </summary>
        public static string RemoverPrefixoComanda(string xComanda, string xPrefixo)
        {
            return TelriZo.TerminalServer.Classe.code.clUtil.RemoverPrefixoComanda(xComanda, xPrefixo);
        }
    }
}
