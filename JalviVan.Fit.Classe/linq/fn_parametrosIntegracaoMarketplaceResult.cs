/*
 * Maps a result row with a nullable integer and two nullable strings. LINQ to SQL writes each
 * column into its Storage field, and any of the three may be null when the column is NULL.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System;


	public class fn_parametrosIntegracaoMarketplaceResult
	{

		/// <summary>
		/// A nullable int, so a NULL column gives null rather than 0.
		/// </summary>
		private System.Nullable<int> _tpIntegracao;

		private string _documento;

		private string _descricao;

		public fn_parametrosIntegracaoMarketplaceResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpIntegracao", DbType="Int")]
		public System.Nullable<int> tpIntegracao
		{
			get
			{
				return this._tpIntegracao;
			}
			set
			{
				if ((this._tpIntegracao != value))
				{
					this._tpIntegracao = value;
				}
			}
		}

		/// <summary>
		/// Declared fourteen characters wide. Only equality is checked on assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_documento", DbType="NVarChar(14)")]
		public string documento
		{
			get
			{
				return this._documento;
			}
			set
			{
				if ((this._documento != value))
				{
					this._documento = value;
				}
			}
		}

		/// <summary>
		/// Declared NVarChar(60), matching the width used for other description columns in this
		/// namespace.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descricao", DbType="NVarChar(60)")]
		public string descricao
		{
			get
			{
				return this._descricao;
			}
			set
			{
				if ((this._descricao != value))
				{
					this._descricao = value;
				}
			}
		}
	}
}
