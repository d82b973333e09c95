/*
 * Holds one row of a query result with two nullable integer columns, totRegistros and idProduto.
 * LINQ to SQL fills them through the private fields named in each ColumnAttribute's Storage. Both
 * columns allow NULL, so either value may be absent and callers should check HasValue before
 * reading Value.
 */
namespace JalviVan.Fit.Classe.linq
{
    using System;
    using System.Data.Linq.Mapping;
    
    
    public class fn_retIdProdutosResult
    {
        
        private System.Nullable<int> _totRegistros;
        
        private System.Nullable<int> _idProduto;
        
        public fn_retIdProdutosResult()
        {
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totRegistros", DbType="Int")]
        public System.Nullable<int> totRegistros
        {
            get
            {
                return this._totRegistros;
            }
            set
            {
                // Lifted != skips null over null but stores null over 5, clearing the value.
                if ((this._totRegistros != value))
                {
                    this._totRegistros = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProduto", DbType="Int")]
        public System.Nullable<int> idProduto
        {
            get
            {
                return this._idProduto;
            }
            set
            {
                if ((this._idProduto != value))
                {
                    this._idProduto = value;
                }
            }
        }
    }
}
