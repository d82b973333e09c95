/*
 * Enums choosing text-box masks, accepted input kinds and date-picker formats.
 */
namespace JalviVan.Fit.Style
{
    /// <summary>
    /// Tipos de Mascaras
    /// </summary>
    public enum TextBoxMask
    {
        /// <summary>
        /// Nenhum is 11, so a default or zero TextBoxMask means CEP, not no mask.
        /// </summary>
        CEP = 0,
        CpfCnpj = 1,
        CNPJ = 2,
        Data = 3,
        DDMMAA = 4,
        MesAno = 5,
        DataHora = 6,
        HHMM = 7,
        Telefone = 8,
        Numero = 9,
        IP = 10,
        Nenhum = 11,
        Personalizado = 12
    }
    /// <summary>
    /// Tipo de Entrada
    /// </summary>
    public enum TextTpEntrada
    {
        Numerico = 1,
        Alfabetico = 2,
        AlfaNumerico = 3,
        Todos = 7
    }

    public enum DatePickerMask
    {
        Data = 0,
        DataHora = 1
    }
}
