/*
 * Plain data holder of six settable properties, with no logic or validation of its own.
 */
namespace JalviVan.Fit.Controls
{
    public class ValeTrocaPendente
    {
        #region Propriedades
        public string NroVale { get; set; }
        /// <summary>
        /// Starts false, and IdCadastro starts at zero, until a caller sets them; the string
        /// properties start null.
        /// </summary>
        public bool InserirValeTroca { get; set; } = false;
        public int IdCadastro { get; set; } = 0;
        public string Documento { get; set; }
        public string Nome { get; set; }
        public decimal Valor { get; set; } 

        #endregion
    }
}
