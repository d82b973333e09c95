namespace ValroLin.Fit
{
    /// <summary>
    /// What the POS capture screens ask the operator or the pin pad for in a PayGo step. Each kind
    /// that PW_iExecTransac reports carries its Constants.PWDAT_* number, so a step's
    /// PW_GetData.bTipoDeDado converts straight to it.
    /// </summary>
    public static class Objetos
    {
        public enum tpCaptura
        {
            PW_RFU_TIPO_CAPTURA_NENHUM = 0,
            PW_RFU_TIPO_CAPTURA_MENU = PayGo.Constants.PWDAT_MENU,
            PW_RFU_TIPO_CAPTURA_LEITURA_CARTAO = PayGo.Constants.PWDAT_CARDFULL,
            PW_RFU_TIPO_CAPTURA_REALIZAR_CHIP = PayGo.Constants.PWDAT_CHIPSTEP2,
            PW_RFU_TIPO_CAPTURA_FINALIZAR_CHIP = PayGo.Constants.PWDAT_CHIPSTEP4,
            PW_RFU_TIPO_CAPTURA_CODIGO_DE_BARRAS = PayGo.Constants.PWDAT_CMC7,
            PW_RFU_TIPO_CAPTURA_CONFIRMAR_DADO = PayGo.Constants.PWDAT_CONFIRM_DATA,
            PW_RFU_TIPO_CAPTURA_DADO_AUTORIZACAO = PayGo.Constants.PWDAT_PPENTRY,
            PW_RFU_TIPO_CAPTURA_ENTRADA_DIGITADA = 12,
            PW_RFU_TIPO_CAPTURA_VISUALIZAR_SENHA = PayGo.Constants.PWDAT_PPENTRY_CHECKOK,
            PW_RFU_TIPO_CAPTURA_REMOVER_CARTAO = PayGo.Constants.PWDAT_RMCARD,
            PW_RFU_TIPO_CAPTURA_SENHA_TECNICA = PayGo.Constants.PWDAT_USERDATA_MESSAGE,
            // The operator's own cancel: no PayGo step has this kind.
            PW_RFU_TIPO_CAPTURA_CANCELAR = 255
        }

        /// <summary>
        /// Pin-pad password prompts, read from PW_GetData.wIdentificador; they follow the last
        /// E_PWINFO field.
        /// </summary>
        public enum tpParametros
        {
            PW_pinpadSenhaOperador = 124,
            PW_pinpadSenhaTecnica = 125
        }
    }
}
