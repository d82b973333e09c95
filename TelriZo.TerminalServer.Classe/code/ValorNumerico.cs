namespace TelriZo.TerminalServer.Classe.code
{
    /// <summary>
    /// Named numbers the sector tickets compare lengths with.
    /// </summary>
    public static class ValorNumerico
    {
        public const int Cero = 0;
    }
}
