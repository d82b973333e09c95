namespace ValroLin.Fit.PayGo
{
    /// <summary>
    /// Kinds of data that PW_iExecTransac asks for (PW_GetData.bTipoDeDado) and buffer sizes.
    /// Kind 12 is typed text and 0 ends the list; both are used as numbers by the callers.
    /// </summary>
    public static class Constants
    {
        public const int MAX_LEN_DADOS = 1024;

        public const byte PWDAT_MENU = 1;
        public const byte PWDAT_PRINT = 2;
        public const byte PWDAT_PRINTLAST = 3;
        public const byte PWDAT_PRINTIMAGE = 4;
        public const byte PWDAT_PRINTQR = 5;
        public const byte PWDAT_CARDFULL = 6;
        public const byte PWDAT_CHIPSTEP2 = 7;
        public const byte PWDAT_CHIPSTEP4 = 8;
        public const byte PWDAT_CMC7 = 9;
        public const byte PWDAT_CONFIRM_DATA = 10;
        public const byte PWDAT_PPENTRY = 11;
        public const byte PWDAT_PPENTRY_CHECKOK = 13;
        public const byte PWDAT_RMCARD = 14;
        public const byte PWDAT_DSPMSG = 15;
        public const byte PWDAT_USERDATA_MESSAGE = 16;
    }
}
