using System.ComponentModel;
using System.Data;

namespace JalviVan.Fit
{
    /// <summary>
    /// The data set that EdicaoContingencia's designer binds tbMovDadosBindingSource to: the one
    /// table tbMovDados. The form fills its grids from its own queries.
    /// </summary>
    public class tbMovDadosAppData : DataSet
    {
        public tbMovDadosAppData()
        {
            Tables.Add("tbMovDados");
        }
    }
}

namespace JalviVan.Fit.tbMovDadosAppDataTableAdapters
{
    /// <summary>
    /// The table adapter the designer places beside tbMovDadosAppData.
    /// </summary>
    public class tbMovDadosTableAdapter : Component
    {
        public bool ClearBeforeFill { get; set; }
    }
}
