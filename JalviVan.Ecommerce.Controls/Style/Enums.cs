/*
 * Declares the mask and entry-type options used by styled controls. In TextTpEntrada, AlfaNumerico
 * (3) equals Numerico | Alfabetico in bits.
 */
namespace JalviVan.Ecommerce.Controls.Style
{
    public enum TextBoxMask
    {
        CEP,
        CpfCnpj, 
        CNPJ, 
        Data,
        DDMMAA,
        MesAno,
        DataHora,
        HHMM,
        Telefone,
        Numero,
        IP,
        Nenhum,
        Personalizado
    }
    public enum DatePickerMask
    {
        Data,
        DataHora
    }

    public enum TextTpEntrada
    {
        Numerico = 1, 
        Alfabetico = 2, 
        AlfaNumerico = 3, 
        Todos = 7
    }
}
