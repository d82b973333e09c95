/*
 * Maps each row of the database view dbo.vwMovFaturas onto a plain object that LINQ to SQL fills
 * when a query over this type runs. A row carries two Guid identifiers, a text group name, integer
 * fields and a set of decimal amounts. Each amount sits in a private field that the matching
 * property's ColumnAttribute names as Storage, so loading writes the fields directly and bypasses
 * the setters. No property is marked as primary key and the setters raise no notifications, so the
 * objects are read-only snapshots of the view: changing a property alters only the in-memory copy.
 * No property computes one amount from another, so every total comes from the view as stored.
 */
namespace JalviVan.Fit.Classe.linq {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;
	
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwMovFaturas")]
	public class vwMovFaturas
	{
		
		private System.Guid _idFatura;
		
		private string _grupoPagamento;
		
		private System.Guid _idMov;
		
		private int _idProdutoPag;
		
		private System.Nullable<int> _indImposto;
		
		private decimal _vProd;
		
		private decimal _vDesc;
		
		private decimal _vOutro;
		
		private decimal _vSeg;
		
		private decimal _vFrete;
		
		private decimal _vProdDesc;
		
		private decimal _vProdOutro;
		
		private int _totItens;
		
		private decimal _vItem;
		
		private decimal _vImpostos;
		
		private decimal _vFinal;
		
		private decimal _vPago;
		
		private System.Nullable<decimal> _vFalta;
		
		private System.Nullable<decimal> _vTroco;
		
		private decimal _vTrocoDinheiro;
		
		private decimal _vTrocoVale;
		
		private decimal _vTrocoValeOutros;
		
		private decimal _vGorjeta;
		
		private decimal _vGorjetaOutros;
		
		/// <summary>
		/// LINQ to SQL calls this parameterless constructor before filling the fields, so removing
		/// it or giving it required parameters would stop queries over this type from materializing
		/// rows.
		/// </summary>
		public vwMovFaturas()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFatura", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idFatura
		{
			get
			{
				return this._idFatura;
			}
			// The inequality guard only skips assigning an identical value; no other work happens
			// on change, so callers cannot rely on any side effect from these setters.
			set
			{
				if ((this._idFatura != value))
				{
					this._idFatura = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column, so a NULL here is not expected; the
		/// 45-character limit is enforced by the database and not by this setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_grupoPagamento", DbType="NVarChar(45) NOT NULL", CanBeNull=false)]
		public string grupoPagamento
		{
			get
			{
				return this._grupoPagamento;
			}
			set
			{
				if ((this._grupoPagamento != value))
				{
					this._grupoPagamento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idMov", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idMov
		{
			get
			{
				return this._idMov;
			}
			set
			{
				if ((this._idMov != value))
				{
					this._idMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProdutoPag", DbType="Int NOT NULL")]
		public int idProdutoPag
		{
			get
			{
				return this._idProdutoPag;
			}
			set
			{
				if ((this._idProdutoPag != value))
				{
					this._idProdutoPag = value;
				}
			}
		}
		
		/// <summary>
		/// This is the only int column that may be NULL, so a missing value yields a Nullable with
		/// HasValue false, while a NULL in any NOT NULL int column of this view would make
		/// materialization throw.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indImposto", DbType="Int")]
		public System.Nullable<int> indImposto
		{
			get
			{
				return this._indImposto;
			}
			set
			{
				if ((this._indImposto != value))
				{
					this._indImposto = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Decimal(38,2) allows up to 36 integer digits, more than System.Decimal can hold
		/// (about 28 to 29 significant digits), so a value beyond that range throws an
		/// OverflowException when the row is read; the same limit applies to every Decimal(38,2)
		/// property below.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vProd", DbType="Decimal(38,2) NOT NULL")]
		public decimal vProd
		{
			get
			{
				return this._vProd;
			}
			set
			{
				if ((this._vProd != value))
				{
					this._vProd = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDesc", DbType="Decimal(38,2) NOT NULL")]
		public decimal vDesc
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOutro", DbType="Decimal(38,2) NOT NULL")]
		public decimal vOutro
		{
			get
			{
				return this._vOutro;
			}
			set
			{
				if ((this._vOutro != value))
				{
					this._vOutro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vSeg", DbType="Decimal(38,2) NOT NULL")]
		public decimal vSeg
		{
			get
			{
				return this._vSeg;
			}
			set
			{
				if ((this._vSeg != value))
				{
					this._vSeg = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFrete", DbType="Decimal(38,2) NOT NULL")]
		public decimal vFrete
		{
			get
			{
				return this._vFrete;
			}
			set
			{
				if ((this._vFrete != value))
				{
					this._vFrete = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vProdDesc", DbType="Decimal(38,2) NOT NULL")]
		public decimal vProdDesc
		{
			get
			{
				return this._vProdDesc;
			}
			set
			{
				if ((this._vProdDesc != value))
				{
					this._vProdDesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vProdOutro", DbType="Decimal(38,2) NOT NULL")]
		public decimal vProdOutro
		{
			get
			{
				return this._vProdOutro;
			}
			set
			{
				if ((this._vProdOutro != value))
				{
					this._vProdOutro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totItens", DbType="Int NOT NULL")]
		public int totItens
		{
			get
			{
				return this._totItens;
			}
			set
			{
				if ((this._totItens != value))
				{
					this._totItens = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vItem", DbType="Decimal(38,2) NOT NULL")]
		public decimal vItem
		{
			get
			{
				return this._vItem;
			}
			set
			{
				if ((this._vItem != value))
				{
					this._vItem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vImpostos", DbType="Decimal(38,2) NOT NULL")]
		public decimal vImpostos
		{
			get
			{
				return this._vImpostos;
			}
			set
			{
				if ((this._vImpostos != value))
				{
					this._vImpostos = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFinal", DbType="Decimal(38,2) NOT NULL")]
		public decimal vFinal
		{
			get
			{
				return this._vFinal;
			}
			set
			{
				if ((this._vFinal != value))
				{
					this._vFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vPago", DbType="Decimal(38,2) NOT NULL")]
		public decimal vPago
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
		/// vFalta and vTroco are the two amounts that may be NULL, and C# comparisons on them
		/// follow lifted semantics: vFalta &gt; 0 is false when vFalta has no value, and vFalta + 1
		/// stays null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFalta", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> vFalta
		{
			get
			{
				return this._vFalta;
			}
			set
			{
				if ((this._vFalta != value))
				{
					this._vFalta = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTroco", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> vTroco
		{
			get
			{
				return this._vTroco;
			}
			set
			{
				if ((this._vTroco != value))
				{
					this._vTroco = value;
				}
			}
		}
		
		/// <summary>
		/// Unlike vTroco, this and the following amounts are NOT NULL, so every row carries a value
		/// here and reading them needs no HasValue check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTrocoDinheiro", DbType="Decimal(38,2) NOT NULL")]
		public decimal vTrocoDinheiro
		{
			get
			{
				return this._vTrocoDinheiro;
			}
			set
			{
				if ((this._vTrocoDinheiro != value))
				{
					this._vTrocoDinheiro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTrocoVale", DbType="Decimal(38,2) NOT NULL")]
		public decimal vTrocoVale
		{
			get
			{
				return this._vTrocoVale;
			}
			set
			{
				if ((this._vTrocoVale != value))
				{
					this._vTrocoVale = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTrocoValeOutros", DbType="Decimal(38,2) NOT NULL")]
		public decimal vTrocoValeOutros
		{
			get
			{
				return this._vTrocoValeOutros;
			}
			set
			{
				if ((this._vTrocoValeOutros != value))
				{
					this._vTrocoValeOutros = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vGorjeta", DbType="Decimal(38,2) NOT NULL")]
		public decimal vGorjeta
		{
			get
			{
				return this._vGorjeta;
			}
			set
			{
				if ((this._vGorjeta != value))
				{
					this._vGorjeta = value;
				}
			}
		}
		
		/// <summary>
		/// Like vGorjeta, this is a NOT NULL Decimal(38,2) column, so the overflow limit noted for
		/// vProd also applies to it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vGorjetaOutros", DbType="Decimal(38,2) NOT NULL")]
		public decimal vGorjetaOutros
		{
			get
			{
				return this._vGorjetaOutros;
			}
			set
			{
				if ((this._vGorjetaOutros != value))
				{
					this._vGorjetaOutros = value;
				}
			}
		}
	}
}
