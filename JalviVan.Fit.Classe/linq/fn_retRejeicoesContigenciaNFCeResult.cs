/*
 * Holds the single nullable Int column of a database function row. LINQ to SQL writes it into
 * _codRejeicao through Storage, and a NULL reads back as null.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	public class fn_retRejeicoesContigenciaNFCeResult
	{
		
		private System.Nullable<int> _codRejeicao;

    public fn_retRejeicoesContigenciaNFCeResult()
		{
    }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codRejeicao", DbType="Int")]
		public System.Nullable<int> codRejeicao
		{
			get
			{
				return this._codRejeicao;
			}
			set
			{
				if ((this._codRejeicao != value))
				{
					this._codRejeicao = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
