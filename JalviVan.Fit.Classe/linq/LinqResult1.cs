/*
 * Defines the row shapes for eight query results read through LINQ to SQL. Each class pairs
 * private backing fields with public properties, and each property's ColumnAttribute gives the
 * column's name, SQL type and Storage field. When reading, LINQ to SQL creates each instance
 * through the parameterless constructor and writes every column straight into the field named by
 * Storage, so the setters run only when other code assigns a property. The classes share no state
 * and need no call order; every instance is an independent record.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	
	/// <summary>
	/// Row with thirteen columns, all of them nullable: two Guid keys, two text columns, a date, a
	/// two-place decimal amount and several integer codes. Callers must check HasValue before using
	/// any of them.
	/// </summary>
	public class fc_retPagamentoDadosResult
	{
		
		/// <summary>
		/// Named by the Storage setting below, so LINQ to SQL fills this field directly and
		/// bypasses the Id_Mov setter when reading a row.
		/// </summary>
		private System.Nullable<System.Guid> _Id_Mov;
		
		private System.Nullable<System.Guid> _Id_Fatura;
		
		private string _Doc;
		
		private System.Nullable<int> _NNF;
		
		private System.Nullable<System.DateTime> _Data;
		
		private System.Nullable<int> _Serie;
		
		private System.Nullable<int> _indStatus;
		
		private System.Nullable<int> _tpAmb;
		
		private System.Nullable<decimal> _vPago;
		
		private string _Desc_Pag;
		
		private System.Nullable<int> _TpMod;
		
		private System.Nullable<int> _TpTransacao;
		
		private System.Nullable<int> _TParc;
		
		/// <summary>
		/// LINQ to SQL creates each row through this parameterless constructor before filling the
		/// fields, so it must stay public and take no arguments.
		/// </summary>
		public fc_retPagamentoDadosResult()
		{
		}
		
		/// <summary>
		/// The column name contains a space, so it is bracketed and mapped by Name. Renaming the
		/// property leaves the mapping intact, but changing Name breaks it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Id Mov]", Storage="_Id_Mov", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> Id_Mov
		{
			get
			{
				return this._Id_Mov;
			}
			set
			{
				// The lifted != on Nullable<Guid> treats two nulls as equal. Assigning null over
				// null is skipped, while null over a value (or the reverse) is stored. The check
				// only avoids a redundant write and has no other effect.
				if ((this._Id_Mov != value))
				{
					this._Id_Mov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Id Fatura]", Storage="_Id_Fatura", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> Id_Fatura
		{
			get
			{
				return this._Id_Fatura;
			}
			set
			{
				if ((this._Id_Fatura != value))
				{
					this._Id_Fatura = value;
				}
			}
		}
		
		/// <summary>
		/// No Name is given, so the column is matched by the member name Doc. Renaming this
		/// property changes which column it reads.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Doc", DbType="NVarChar(200)")]
		public string Doc
		{
			get
			{
				return this._Doc;
			}
			set
			{
				// String != compares by content, so assigning an equal string held in another
				// instance leaves the field unchanged.
				if ((this._Doc != value))
				{
					this._Doc = value;
				}
			}
		}
		
		/// <summary>
		/// Int without NOT NULL, hence Nullable&lt;int&gt;. A NULL in the result arrives as null,
		/// not as 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NNF", DbType="Int")]
		public System.Nullable<int> NNF
		{
			get
			{
				return this._NNF;
			}
			set
			{
				if ((this._NNF != value))
				{
					this._NNF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Data", DbType="DateTime")]
		public System.Nullable<System.DateTime> Data
		{
			get
			{
				return this._Data;
			}
			set
			{
				if ((this._Data != value))
				{
					this._Data = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Serie", DbType="Int")]
		public System.Nullable<int> Serie
		{
			get
			{
				return this._Serie;
			}
			set
			{
				if ((this._Serie != value))
				{
					this._Serie = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indStatus", DbType="Int")]
		public System.Nullable<int> indStatus
		{
			get
			{
				return this._indStatus;
			}
			set
			{
				if ((this._indStatus != value))
				{
					this._indStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpAmb", DbType="Int")]
		public System.Nullable<int> tpAmb
		{
			get
			{
				return this._tpAmb;
			}
			set
			{
				if ((this._tpAmb != value))
				{
					this._tpAmb = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(15,2) keeps two places after the point and up to thirteen before it. A value
		/// such as 12.5 comes back with scale 2.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vPago", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vPago
		{
			get
			{
				return this._vPago;
			}
			set
			{
				if ((this._vPago != value))
				{
					this._vPago = value;
				}
			}
		}
		
		/// <summary>
		/// Same bracketed-name mapping as Id_Mov. The column is [Desc Pag] and the property is
		/// Desc_Pag.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Desc Pag]", Storage="_Desc_Pag", DbType="NVarChar(200)")]
		public string Desc_Pag
		{
			get
			{
				return this._Desc_Pag;
			}
			set
			{
				if ((this._Desc_Pag != value))
				{
					this._Desc_Pag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TpMod", DbType="Int")]
		public System.Nullable<int> TpMod
		{
			get
			{
				return this._TpMod;
			}
			set
			{
				if ((this._TpMod != value))
				{
					this._TpMod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TpTransacao", DbType="Int")]
		public System.Nullable<int> TpTransacao
		{
			get
			{
				return this._TpTransacao;
			}
			set
			{
				if ((this._TpTransacao != value))
				{
					this._TpTransacao = value;
				}
			}
		}
		
		/// <summary>
		/// Last of the nullable integer codes in this row. Like TpMod and TpTransacao, it yields
		/// null rather than a default when the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TParc", DbType="Int")]
		public System.Nullable<int> TParc
		{
			get
			{
				return this._TParc;
			}
			set
			{
				if ((this._TParc != value))
				{
					this._TParc = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Row with two required columns, an integer and a code string, followed by three nullable
	/// ten-place decimals.
	/// </summary>
	public class fc_retProdutoCodigoPrecoResult
	{
		
		private int _pro_idCodigo;
		
		private string _pro_codProduto;
		
		private System.Nullable<decimal> _pro_percTabela;
		
		private System.Nullable<decimal> _pro_precoFixo;
		
		private System.Nullable<decimal> _pro_fatorVenda;
		
		public fc_retProdutoCodigoPrecoResult()
		{
		}
		
		/// <summary>
		/// Int NOT NULL maps to a non-nullable int. If the query ever returned NULL here, LINQ to
		/// SQL would throw while building the row instead of storing 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idCodigo", DbType="Int NOT NULL")]
		public int pro_idCodigo
		{
			get
			{
				return this._pro_idCodigo;
			}
			set
			{
				if ((this._pro_idCodigo != value))
				{
					this._pro_idCodigo = value;
				}
			}
		}
		
		/// <summary>
		/// The string type itself allows null, so CanBeNull=false is what records the NOT NULL rule
		/// for LINQ to SQL. The code value holds up to 30 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codProduto", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string pro_codProduto
		{
			get
			{
				return this._pro_codProduto;
			}
			set
			{
				if ((this._pro_codProduto != value))
				{
					this._pro_codProduto = value;
				}
			}
		}
		
		/// <summary>
		/// Decimal(21,10) keeps ten places after the point, which is finer than the two-place
		/// amounts in the other rows. Values like 0.1234567891 survive unrounded.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_percTabela", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> pro_percTabela
		{
			get
			{
				return this._pro_percTabela;
			}
			set
			{
				if ((this._pro_percTabela != value))
				{
					this._pro_percTabela = value;
				}
			}
		}
		
		/// <summary>
		/// Same precision as pro_percTabela. Null means the column was NULL, not zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_precoFixo", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> pro_precoFixo
		{
			get
			{
				return this._pro_precoFixo;
			}
			set
			{
				if ((this._pro_precoFixo != value))
				{
					this._pro_precoFixo = value;
				}
			}
		}
		
		/// <summary>
		/// Third ten-place decimal. Arithmetic that mixes it with the two-place columns elsewhere
		/// keeps the larger scale.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_fatorVenda", DbType="Decimal(21,10)")]
		public System.Nullable<decimal> pro_fatorVenda
		{
			get
			{
				return this._pro_fatorVenda;
			}
			set
			{
				if ((this._pro_fatorVenda != value))
				{
					this._pro_fatorVenda = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Row linking two nullable Guid keys to a text of up to 60 characters, an integer kind, two
	/// two-place decimal amounts and a nullable integer.
	/// </summary>
	public class fc_retPromocaoResult
	{
		
		private System.Nullable<System.Guid> _idPromocao;
		
		private System.Nullable<System.Guid> _idProd;
		
		private string _descPromocao;
		
		private System.Nullable<int> _tpPromocao;
		
		private System.Nullable<decimal> _totDesc;
		
		private System.Nullable<decimal> _vDesc;
		
		private System.Nullable<int> _limite;
		
		public fc_retPromocaoResult()
		{
		}
		
		/// <summary>
		/// Nullable even though it is a key, because the column carries no NOT NULL. Rows may come
		/// back without it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPromocao", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idPromocao
		{
			get
			{
				return this._idPromocao;
			}
			set
			{
				if ((this._idPromocao != value))
				{
					this._idPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idProd
		{
			get
			{
				return this._idProd;
			}
			set
			{
				if ((this._idProd != value))
				{
					this._idProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descPromocao", DbType="NVarChar(60)")]
		public string descPromocao
		{
			get
			{
				return this._descPromocao;
			}
			set
			{
				if ((this._descPromocao != value))
				{
					this._descPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpPromocao", DbType="Int")]
		public System.Nullable<int> tpPromocao
		{
			get
			{
				return this._tpPromocao;
			}
			set
			{
				if ((this._tpPromocao != value))
				{
					this._tpPromocao = value;
				}
			}
		}
		
		/// <summary>
		/// totDesc and vDesc share the Decimal(15,2) format, so both hold two places after the
		/// point.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> totDesc
		{
			get
			{
				return this._totDesc;
			}
			set
			{
				if ((this._totDesc != value))
				{
					this._totDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDesc", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vDesc
		{
			get
			{
				return this._vDesc;
			}
			set
			{
				if ((this._vDesc != value))
				{
					this._vDesc = value;
				}
			}
		}
		
		/// <summary>
		/// No NOT NULL on this column, so a missing value reads as null rather than 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_limite", DbType="Int")]
		public System.Nullable<int> limite
		{
			get
			{
				return this._limite;
			}
			set
			{
				if ((this._limite != value))
				{
					this._limite = value;
				}
			}
		}
	}

	/// <summary>
	/// Row of four nullable columns. The Guid, the 60-character text and the integer kind use the
	/// same column types as fc_retPromocaoResult, plus one two-place decimal, vPromocao.
	/// </summary>
	public class fc_retPromocaoDePorCompletoResult
	{
		
		private System.Nullable<System.Guid> _idPromocao;
		
		private System.Nullable<decimal> _vPromocao;
		
		private string _descPromocao;
		
		private System.Nullable<int> _tpPromocao;
		
		public fc_retPromocaoDePorCompletoResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPromocao", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idPromocao
		{
			get
			{
				return this._idPromocao;
			}
			set
			{
				if ((this._idPromocao != value))
				{
					this._idPromocao = value;
				}
			}
		}
		
		/// <summary>
		/// Two-place amount. Null when the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vPromocao", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vPromocao
		{
			get
			{
				return this._vPromocao;
			}
			set
			{
				if ((this._vPromocao != value))
				{
					this._vPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descPromocao", DbType="NVarChar(60)")]
		public string descPromocao
		{
			get
			{
				return this._descPromocao;
			}
			set
			{
				if ((this._descPromocao != value))
				{
					this._descPromocao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpPromocao", DbType="Int")]
		public System.Nullable<int> tpPromocao
		{
			get
			{
				return this._tpPromocao;
			}
			set
			{
				if ((this._tpPromocao != value))
				{
					this._tpPromocao = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Row where only idErro and idRecepcao are required. The error text columns are unbounded
	/// NVarChar(MAX) and may each be null.
	/// </summary>
	public class fc_retRecepcoesErrosResult
	{
		
		private int _idErro;
		
		private System.Guid _idRecepcao;
		
		private System.Nullable<int> _codErro;
		
		private string _descErro;
		
		private string _idValorErro;
		
		private string _valorErro;
		
		private string _indErroXml;
		
		private System.Nullable<int> _tpLancamento;
		
		private string _indAcao;
		
		public fc_retRecepcoesErrosResult()
		{
		}
		
		/// <summary>
		/// IDENTITY with IsDbGenerated marks this value as assigned by the database.
		/// AutoSync.Always tells LINQ to SQL to read it back after inserts and updates, so a value
		/// set in code is not what gets stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idErro", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int idErro
		{
			get
			{
				return this._idErro;
			}
			set
			{
				if ((this._idErro != value))
				{
					this._idErro = value;
				}
			}
		}
		
		/// <summary>
		/// Non-nullable Guid. A NULL in this column would make row creation throw.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idRecepcao", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idRecepcao
		{
			get
			{
				return this._idRecepcao;
			}
			set
			{
				if ((this._idRecepcao != value))
				{
					this._idRecepcao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_codErro", DbType="Int")]
		public System.Nullable<int> codErro
		{
			get
			{
				return this._codErro;
			}
			set
			{
				if ((this._codErro != value))
				{
					this._codErro = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) puts no length limit on the text, so the whole message arrives in one
		/// string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descErro", DbType="NVarChar(MAX)")]
		public string descErro
		{
			get
			{
				return this._descErro;
			}
			set
			{
				if ((this._descErro != value))
				{
					this._descErro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idValorErro", DbType="NVarChar(MAX)")]
		public string idValorErro
		{
			get
			{
				return this._idValorErro;
			}
			set
			{
				if ((this._idValorErro != value))
				{
					this._idValorErro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valorErro", DbType="NVarChar(MAX)")]
		public string valorErro
		{
			get
			{
				return this._valorErro;
			}
			set
			{
				if ((this._valorErro != value))
				{
					this._valorErro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indErroXml", DbType="NVarChar(MAX)")]
		public string indErroXml
		{
			get
			{
				return this._indErroXml;
			}
			set
			{
				if ((this._indErroXml != value))
				{
					this._indErroXml = value;
				}
			}
		}
		
		/// <summary>
		/// The one nullable integer among this row's text columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpLancamento", DbType="Int")]
		public System.Nullable<int> tpLancamento
		{
			get
			{
				return this._tpLancamento;
			}
			set
			{
				if ((this._tpLancamento != value))
				{
					this._tpLancamento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indAcao", DbType="NVarChar(MAX)")]
		public string indAcao
		{
			get
			{
				return this._indAcao;
			}
			set
			{
				if ((this._indAcao != value))
				{
					this._indAcao = value;
				}
			}
		}
	}
    #pragma warning restore 1591
}
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	
	/// <summary>
	/// Row with a single XML column, mapped to an XElement.
	/// </summary>
	public class fc_retXMLProdutoEstoquesResult
	{
		
		private System.Xml.Linq.XElement _retProdutoEstoque;
		
		public fc_retXMLProdutoEstoquesResult()
		{
		}
		
		/// <summary>
		/// SQL Server cannot compare xml values, so UpdateCheck.Never keeps this column out of LINQ
		/// to SQL's optimistic concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_retProdutoEstoque", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement retProdutoEstoque
		{
			get
			{
				return this._retProdutoEstoque;
			}
			set
			{
				// XElement does not overload !=, so this compares references. An element with
				// identical content but another instance still replaces the stored one.
				if ((this._retProdutoEstoque != value))
				{
					this._retProdutoEstoque = value;
				}
			}
		}
	}
}
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	
	/// <summary>
	/// Row pairing a nullable integer with a line of text of up to 126 characters.
	/// </summary>
	public class ff_retSintegraResult
	{
		
		private System.Nullable<int> _rowNumber;
		
		private string _descLinha;
		
		public ff_retSintegraResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rowNumber", DbType="Int")]
		public System.Nullable<int> rowNumber
		{
			get
			{
				return this._rowNumber;
			}
			set
			{
				if ((this._rowNumber != value))
				{
					this._rowNumber = value;
				}
			}
		}
		
		/// <summary>
		/// Text is limited to 126 characters by the column type. Null when the column is NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descLinha", DbType="NVarChar(126)")]
		public string descLinha
		{
			get
			{
				return this._descLinha;
			}
			set
			{
				if ((this._descLinha != value))
				{
					this._descLinha = value;
				}
			}
		}
	}
	
	/// <summary>
	/// Row holding three XML fragments, each declared NOT NULL.
	/// </summary>
	public class ff_xmlECFResult
	{
		
		private System.Xml.Linq.XElement _xml_ide;
		
		private System.Xml.Linq.XElement _xml_det;
		
		private System.Xml.Linq.XElement _xml_pag;
		
		public ff_xmlECFResult()
		{
		}
		
		/// <summary>
		/// CanBeNull=false matches Xml NOT NULL. As with the other XML columns, UpdateCheck.Never
		/// keeps it out of concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xml_ide", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement xml_ide
		{
			get
			{
				return this._xml_ide;
			}
			set
			{
				if ((this._xml_ide != value))
				{
					this._xml_ide = value;
				}
			}
		}
		
		/// <summary>
		/// Same mapping as xml_ide. The setter again compares XElement references, not content.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xml_det", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement xml_det
		{
			get
			{
				return this._xml_det;
			}
			set
			{
				if ((this._xml_det != value))
				{
					this._xml_det = value;
				}
			}
		}
		
		/// <summary>
		/// Third required XML column, handled exactly like xml_ide and xml_det.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xml_pag", DbType="Xml NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement xml_pag
		{
			get
			{
				return this._xml_pag;
			}
			set
			{
				if ((this._xml_pag != value))
				{
					this._xml_pag = value;
				}
			}
		}
	}
    #pragma warning restore 1591
}
