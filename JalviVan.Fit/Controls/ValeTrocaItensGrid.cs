/*
 * Adds two decimal quantities and one integer count to the inherited ValeTrocaItens fields, each
 * starting at zero until a caller sets it.
 */
using System.Windows.Threading;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Controls.Primitives;
using JalviVan.Fit.Classe;
using JalviVan.Fit;
using System.Windows.Media.Animation;

namespace JalviVan.Fit.Controls
{
    public class ValeTrocaItensGrid : JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels.ValeTrocaItens
    {
        public decimal QtdeMov { get; set; } = 0;
        public decimal QtdeTrocado { get; set; } = 0;
        public int VezesTrocada { get; set; } = 0;
    }
}
