#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwProdutoDadosEtiquetas")]
	public partial class vwProdutoDadosEtiquetas
	{
		/// <summary>
		/// Plain int because the column is Int NOT NULL, so a row from the view must supply a
		/// value; a null would have nowhere to go in this field.
		/// </summary>
		private int _pro_idProduto;
		
		/// <summary>
		/// Nullable because the column is declared Int without NOT NULL; HasValue is false when the
		/// row has no price-table id, so callers must check it before reading Value.
		/// </summary>
		private System.Nullable<int> _pro_idTabPreco;
		
		private int _pro_idImposto;
		
		private int _pro_idPagamento;
		
		private int _pro_idNcm;
		
		/// <summary>
		/// NVarChar(30) NOT NULL, and the mapping adds CanBeNull=false, so this code never expects
		/// null from the database and holds at most 30 characters.
		/// </summary>
		private string _Codigo;
		
		private int _pro_origem;
		
		private string _Descricao;
		
		/// <summary>
		/// Categoria, Subcategoria, Marca, pro_urlImpressora, pro_cProdANP, pro_CODIF and Fone
		/// carry neither NOT NULL nor CanBeNull=false, so any of them may be null on a loaded row.
		/// </summary>
		private string _Categoria;
		
		private string _Subcategoria;
		
		private string _Marca;
		
		private string _Medida;
		
		/// <summary>
		/// NVarChar(2000) is the widest text column in this view.
		/// </summary>
		private string _pro_urlImpressora;
		
		private string _Localizacao;
		
		/// <summary>
		/// Decimal(21,10) keeps up to 11 digits before the point and 10 after, for example
		/// 12345.6789012345, and is never null, unlike Valor.
		/// </summary>
		private decimal _pro_vCompra;
		
		/// <summary>
		/// Decimal(15,2) and nullable: two decimal places and up to 13 integer digits, e.g. 19.90;
		/// a row can lack it, so reading Valor.Value without a HasValue check throws.
		/// </summary>
		private System.Nullable<decimal> _Valor;
		
		/// <summary>
		/// Nullable int; a row without a value gives HasValue false rather than 0.
		/// </summary>
		private System.Nullable<int> _pro_tpBalanca;
		
		private string _pro_cProdANP;
		
		private string _pro_CODIF;
		
		/// <summary>
		/// Text column of exactly the declared width limit of 8 characters, separate from the
		/// integer id held in _pro_idNcm.
		/// </summary>
		private string _pro_codNcm;
		
		/// <summary>
		/// pro_pTribNac and pro_pTribImp are Decimal(17,3), while the four tax fields after them
		/// are Decimal(15,3); all keep three decimal places, e.g. 13.450, and all are NOT NULL.
		/// </summary>
		private decimal _pro_pTribNac;
		
		private decimal _pro_pTribImp;
		
		private decimal _pro_pTribFedNac;
		
		private decimal _pro_pTribEst;
		
		private decimal _pro_pTribMun;
		
		private decimal _pro_pTribManual;
		
		private int _pro_indStatus;
		
		/// <summary>
		/// The sys_ columns come from the view like any other; nothing in this class sets or checks
		/// them.
		/// </summary>
		private int _sys_idInsert;
		
		private System.DateTime _sys_dInsert;
		
		private System.DateTime _sys_dUpdate;
		
		/// <summary>
		/// DateTime NOT NULL, so a loaded row always carries a value; before loading, the field
		/// holds DateTime's default.
		/// </summary>
		private System.DateTime _DataImpressao;
		
		/// <summary>
		/// NVarChar(14) NOT NULL with CanBeNull=false, so at most 14 characters and not expected to
		/// be null.
		/// </summary>
		private string _Documento;
		
		private string _Razao;
		
		private string _Fone;
		
		/// <summary>
		/// Int NOT NULL; the class stores the number as given and applies no unit or range check.
		/// </summary>
		private int _Validade;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create one object per row; it sets
		/// nothing, so each field keeps its type default until the Storage fields are filled.
		/// </summary>
		public vwProdutoDadosEtiquetas()
		{
		}
		
		/// <summary>
		/// Storage names the private field that LINQ to SQL reads and writes directly; the absence
		/// of IsPrimaryKey here and on every other column is what keeps this type read-only to the
		/// DataContext.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idProduto", DbType="Int NOT NULL")]
		public int pro_idProduto
		{
			get
			{
				return this._pro_idProduto;
			}
			set
			{
				// The inequality test makes assigning the same value do nothing; this class raises
				// no change events, so the test only skips a redundant write.
				if ((this._pro_idProduto != value))
				{
					this._pro_idProduto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idTabPreco", DbType="Int")]
		public System.Nullable<int> pro_idTabPreco
		{
			get
			{
				return this._pro_idTabPreco;
			}
			set
			{
				// For Nullable<int> the != operator is lifted: null against null counts as equal
				// and null against 5 as different, so setting null when the field is already null
				// leaves it untouched.
				if ((this._pro_idTabPreco != value))
				{
					this._pro_idTabPreco = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idImposto", DbType="Int NOT NULL")]
		public int pro_idImposto
		{
			get
			{
				return this._pro_idImposto;
			}
			set
			{
				if ((this._pro_idImposto != value))
				{
					this._pro_idImposto = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idPagamento", DbType="Int NOT NULL")]
		public int pro_idPagamento
		{
			get
			{
				return this._pro_idPagamento;
			}
			set
			{
				if ((this._pro_idPagamento != value))
				{
					this._pro_idPagamento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_idNcm", DbType="Int NOT NULL")]
		public int pro_idNcm
		{
			get
			{
				return this._pro_idNcm;
			}
			set
			{
				if ((this._pro_idNcm != value))
				{
					this._pro_idNcm = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Codigo", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string Codigo
		{
			get
			{
				return this._Codigo;
			}
			set
			{
				// String != compares contents, not references, so an equal string built elsewhere
				// does not replace the stored instance.
				if ((this._Codigo != value))
				{
					this._Codigo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_origem", DbType="Int NOT NULL")]
		public int pro_origem
		{
			get
			{
				return this._pro_origem;
			}
			set
			{
				if ((this._pro_origem != value))
				{
					this._pro_origem = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Descricao", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string Descricao
		{
			get
			{
				return this._Descricao;
			}
			set
			{
				if ((this._Descricao != value))
				{
					this._Descricao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Categoria", DbType="NVarChar(60)")]
		public string Categoria
		{
			get
			{
				return this._Categoria;
			}
			set
			{
				if ((this._Categoria != value))
				{
					this._Categoria = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subcategoria", DbType="NVarChar(60)")]
		public string Subcategoria
		{
			get
			{
				return this._Subcategoria;
			}
			set
			{
				if ((this._Subcategoria != value))
				{
					this._Subcategoria = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Marca", DbType="NVarChar(60)")]
		public string Marca
		{
			get
			{
				return this._Marca;
			}
			set
			{
				if ((this._Marca != value))
				{
					this._Marca = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Medida", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string Medida
		{
			get
			{
				return this._Medida;
			}
			set
			{
				if ((this._Medida != value))
				{
					this._Medida = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_urlImpressora", DbType="NVarChar(2000)")]
		public string pro_urlImpressora
		{
			get
			{
				return this._pro_urlImpressora;
			}
			set
			{
				if ((this._pro_urlImpressora != value))
				{
					this._pro_urlImpressora = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Localizacao", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string Localizacao
		{
			get
			{
				return this._Localizacao;
			}
			set
			{
				if ((this._Localizacao != value))
				{
					this._Localizacao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_vCompra", DbType="Decimal(21,10) NOT NULL")]
		public decimal pro_vCompra
		{
			get
			{
				return this._pro_vCompra;
			}
			set
			{
				// Decimal equality ignores trailing zeros, so setting 1.50m when 1.5m is stored
				// counts as no change and the stored value keeps its original scale.
				if ((this._pro_vCompra != value))
				{
					this._pro_vCompra = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Valor", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> Valor
		{
			get
			{
				return this._Valor;
			}
			set
			{
				// Lifted comparison again: a change from null to 0.00 counts as different and is
				// written, while 0.00 to 0 does not.
				if ((this._Valor != value))
				{
					this._Valor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_tpBalanca", DbType="Int")]
		public System.Nullable<int> pro_tpBalanca
		{
			get
			{
				return this._pro_tpBalanca;
			}
			set
			{
				if ((this._pro_tpBalanca != value))
				{
					this._pro_tpBalanca = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_cProdANP", DbType="NVarChar(9)")]
		public string pro_cProdANP
		{
			get
			{
				return this._pro_cProdANP;
			}
			set
			{
				if ((this._pro_cProdANP != value))
				{
					this._pro_cProdANP = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_CODIF", DbType="NVarChar(21)")]
		public string pro_CODIF
		{
			get
			{
				return this._pro_CODIF;
			}
			set
			{
				if ((this._pro_CODIF != value))
				{
					this._pro_CODIF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_codNcm", DbType="NVarChar(8) NOT NULL", CanBeNull=false)]
		public string pro_codNcm
		{
			get
			{
				return this._pro_codNcm;
			}
			set
			{
				if ((this._pro_codNcm != value))
				{
					this._pro_codNcm = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribNac", DbType="Decimal(17,3) NOT NULL")]
		public decimal pro_pTribNac
		{
			get
			{
				return this._pro_pTribNac;
			}
			set
			{
				if ((this._pro_pTribNac != value))
				{
					this._pro_pTribNac = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribImp", DbType="Decimal(17,3) NOT NULL")]
		public decimal pro_pTribImp
		{
			get
			{
				return this._pro_pTribImp;
			}
			set
			{
				if ((this._pro_pTribImp != value))
				{
					this._pro_pTribImp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribFedNac", DbType="Decimal(15,3) NOT NULL")]
		public decimal pro_pTribFedNac
		{
			get
			{
				return this._pro_pTribFedNac;
			}
			set
			{
				if ((this._pro_pTribFedNac != value))
				{
					this._pro_pTribFedNac = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribEst", DbType="Decimal(15,3) NOT NULL")]
		public decimal pro_pTribEst
		{
			get
			{
				return this._pro_pTribEst;
			}
			set
			{
				if ((this._pro_pTribEst != value))
				{
					this._pro_pTribEst = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribMun", DbType="Decimal(15,3) NOT NULL")]
		public decimal pro_pTribMun
		{
			get
			{
				return this._pro_pTribMun;
			}
			set
			{
				if ((this._pro_pTribMun != value))
				{
					this._pro_pTribMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_pTribManual", DbType="Decimal(15,3) NOT NULL")]
		public decimal pro_pTribManual
		{
			get
			{
				return this._pro_pTribManual;
			}
			set
			{
				if ((this._pro_pTribManual != value))
				{
					this._pro_pTribManual = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pro_indStatus", DbType="Int NOT NULL")]
		public int pro_indStatus
		{
			get
			{
				return this._pro_indStatus;
			}
			set
			{
				if ((this._pro_indStatus != value))
				{
					this._pro_indStatus = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_idInsert", DbType="Int NOT NULL")]
		public int sys_idInsert
		{
			get
			{
				return this._sys_idInsert;
			}
			set
			{
				if ((this._sys_idInsert != value))
				{
					this._sys_idInsert = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert
		{
			get
			{
				return this._sys_dInsert;
			}
			set
			{
				// DateTime equality compares ticks only, not Kind, so a value with the same ticks
				// but a different Kind does not replace the stored one.
				if ((this._sys_dInsert != value))
				{
					this._sys_dInsert = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate
		{
			get
			{
				return this._sys_dUpdate;
			}
			set
			{
				if ((this._sys_dUpdate != value))
				{
					this._sys_dUpdate = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DataImpressao", DbType="DateTime NOT NULL")]
		public System.DateTime DataImpressao
		{
			get
			{
				return this._DataImpressao;
			}
			set
			{
				if ((this._DataImpressao != value))
				{
					this._DataImpressao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Documento", DbType="NVarChar(14) NOT NULL", CanBeNull=false)]
		public string Documento
		{
			get
			{
				return this._Documento;
			}
			set
			{
				if ((this._Documento != value))
				{
					this._Documento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Razao", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string Razao
		{
			get
			{
				return this._Razao;
			}
			set
			{
				if ((this._Razao != value))
				{
					this._Razao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Fone", DbType="NVarChar(30)")]
		public string Fone
		{
			get
			{
				return this._Fone;
			}
			set
			{
				if ((this._Fone != value))
				{
					this._Fone = value;
				}
			}
		}
		
		/// <summary>
		/// Same guarded assignment as the other setters; no range is enforced, so negative values
		/// are stored as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Validade", DbType="Int NOT NULL")]
		public int Validade
		{
			get
			{
				return this._Validade;
			}
			set
			{
				if ((this._Validade != value))
				{
					this._Validade = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
