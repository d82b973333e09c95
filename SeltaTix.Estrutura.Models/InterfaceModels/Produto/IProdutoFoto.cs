namespace SeltaTix.Estrutura.Models.InterfaceModels.Produto
{
    /// <summary>
    /// Product photo with type, address and active flag.
    /// </summary>
    public interface IProdutoFoto
    {
        // Tipo da Foto 1 - Normal / 2 - Capa
        int TpFoto { get; set; }
        // Endereço da Foto (url)
        string Url { get; set; }
        // Informação adicional da foto
        string InfAdic { get; set; }
        // Se trata do tipo de foto ativo ou não
        bool Ativo { get; set; }
    }
}
