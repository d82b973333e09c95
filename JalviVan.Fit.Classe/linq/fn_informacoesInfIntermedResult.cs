/*
 * Maps one result row made of a nullable GUID and two nullable strings, all filled by LINQ to SQL
 * through the fields named in Storage. Because no column is NOT NULL, every property may come back
 * null.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System;



	public class fn_informacoesInfIntermedResult
	{

		private System.Nullable<System.Guid> _idMov;

		private string _CNPJ;

		private string _idCadIntTran;

		public fn_informacoesInfIntermedResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idMov", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idMov
		{
			get
			{
				return this._idMov;
			}
			set
			{
				// Nullable<Guid> uses the lifted != operator. Null versus a GUID counts as
				// different, so assigning null over a value, or a value over null, updates the
				// field.
				if ((this._idMov != value))
				{
					this._idMov = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(14) declares the column fourteen characters wide.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CNPJ", DbType="NVarChar(14)")]
		public string CNPJ
		{
			get
			{
				return this._CNPJ;
			}
			set
			{
				if ((this._CNPJ != value))
				{
					this._CNPJ = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCadIntTran", DbType="NVarChar(60)")]
		public string idCadIntTran
		{
			get
			{
				return this._idCadIntTran;
			}
			set
			{
				if ((this._idCadIntTran != value))
				{
					this._idCadIntTran = value;
				}
			}
		}
	}
}
