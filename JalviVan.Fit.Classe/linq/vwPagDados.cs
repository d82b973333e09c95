/*
 * Maps each row of the database view dbo.vwPagDados onto one vwPagDados object through LINQ to SQL
 * attribute mapping, so a DataContext query over this type returns one object per view row. While
 * loading rows, LINQ to SQL writes each column straight into the private field named by its
 * Storage setting, so the public setters run only when other code assigns the properties itself.
 * No column is marked IsPrimaryKey, so LINQ to SQL can read this type but rejects inserts, updates
 * and deletes of it on SubmitChanges.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	
	/// <summary>
	/// The view queried is the Name given here. No ColumnAttribute in the class sets a Name, so
	/// each property name must match a view column exactly, and renaming a property changes which
	/// column it binds to.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwPagDados")]
	public class vwPagDados
	{
		
		/// <summary>
		/// Each private field is the Storage target of the property of the same name without the
		/// underscore. Renaming a field requires the same change to the Storage string on its
		/// ColumnAttribute, or LINQ to SQL fails when it builds the mapping for this type.
		/// </summary>
		private int _pag_idPag;
		
		private int _pag_idPlano;
		
		/// <summary>
		/// The column is NOT NULL with CanBeNull=false, yet on an object made by the constructor
		/// this field is null until a row or caller fills it.
		/// </summary>
		private string _pag_descPag;
		
		private int _pag_tpMod;
		
		private int _pag_tpTransacao;
		
		/// <summary>
		/// Decimal(15,4) allows 11 digits before the point and 4 after, so 12345678901.2345 is the
		/// widest value this column and the three after it can hold.
		/// </summary>
		private decimal _pag_prodVdesc;
		
		private decimal _pag_prodPdesc;
		
		private decimal _pag_prodVacresc;
		
		private decimal _pag_prodPacresc;
		
		private int _pag_parcTpJuros;
		
		private decimal _pag_parcPjuros;
		
		/// <summary>
		/// Decimal(15,2) keeps only 2 places after the point, with 13 before it; this column and
		/// _pag_parcVmin use it.
		/// </summary>
		private decimal _pag_parcPrimPerc;
		
		private int _pag_parcMax;
		
		private decimal _pag_parcVmin;
		
		private int _pag_parcTpVenc;
		
		private int _pag_parcDia;
		
		/// <summary>
		/// The DbType has no NOT NULL and CanBeNull is not set, so null is a valid value here,
		/// unlike _pag_descPag. The same holds for the three string fields that follow.
		/// </summary>
		private string _pag_docAdministradora;
		
		private string _pag_redeCredenciadora;
		
		/// <summary>
		/// NVarChar(MAX) puts no length cap on this column or on _pag_ufPag, unlike the fixed
		/// widths of the other text columns.
		/// </summary>
		private string _pag_cnpjPag;
		
		private string _pag_ufPag;
		
		/// <summary>
		/// This is the only nullable value-type field in the class. The column is plain Int without
		/// NOT NULL, and LINQ to SQL cannot load a NULL into a non-nullable int member, so the
		/// field is Nullable&lt;int&gt;.
		/// </summary>
		private System.Nullable<int> _pag_ordem;
		
		/// <summary>
		/// LINQ to SQL creates each result object through a parameterless constructor and then
		/// fills the fields. Until that happens, every int and decimal field reads 0 and every
		/// string reads null.
		/// </summary>
		public vwPagDados()
		{
		}
		
		/// <summary>
		/// Each setter in this class assigns only when the new value differs. The class raises no
		/// change notification, so the test only skips a redundant write.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idPag", DbType="Int NOT NULL")]
		public int pag_idPag
		{
			get
			{
				return this._pag_idPag;
			}
			set
			{
				// For int the != test is a plain value comparison. Assigning 5 when the field
				// already holds 5 leaves it untouched.
				if ((this._pag_idPag != value))
				{
					this._pag_idPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_idPlano", DbType="Int NOT NULL")]
		public int pag_idPlano
		{
			get
			{
				return this._pag_idPlano;
			}
			set
			{
				if ((this._pag_idPlano != value))
				{
					this._pag_idPlano = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_descPag", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string pag_descPag
		{
			get
			{
				return this._pag_descPag;
			}
			set
			{
				// String != compares contents, not references. Assigning an equal string from
				// another instance keeps the instance already stored.
				if ((this._pag_descPag != value))
				{
					this._pag_descPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_tpMod", DbType="Int NOT NULL")]
		public int pag_tpMod
		{
			get
			{
				return this._pag_tpMod;
			}
			set
			{
				if ((this._pag_tpMod != value))
				{
					this._pag_tpMod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_tpTransacao", DbType="Int NOT NULL")]
		public int pag_tpTransacao
		{
			get
			{
				return this._pag_tpTransacao;
			}
			set
			{
				if ((this._pag_tpTransacao != value))
				{
					this._pag_tpTransacao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodVdesc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodVdesc
		{
			get
			{
				return this._pag_prodVdesc;
			}
			set
			{
				// Decimal equality ignores trailing zeros. If the field holds 1.5 and 1.5000 is
				// assigned, 1.5 == 1.5000 is true, so the field keeps 1.5 and its original scale.
				if ((this._pag_prodVdesc != value))
				{
					this._pag_prodVdesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodPdesc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodPdesc
		{
			get
			{
				return this._pag_prodPdesc;
			}
			set
			{
				if ((this._pag_prodPdesc != value))
				{
					this._pag_prodPdesc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodVacresc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodVacresc
		{
			get
			{
				return this._pag_prodVacresc;
			}
			set
			{
				if ((this._pag_prodVacresc != value))
				{
					this._pag_prodVacresc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_prodPacresc", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_prodPacresc
		{
			get
			{
				return this._pag_prodPacresc;
			}
			set
			{
				if ((this._pag_prodPacresc != value))
				{
					this._pag_prodPacresc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcTpJuros", DbType="Int NOT NULL")]
		public int pag_parcTpJuros
		{
			get
			{
				return this._pag_parcTpJuros;
			}
			set
			{
				if ((this._pag_parcTpJuros != value))
				{
					this._pag_parcTpJuros = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcPjuros", DbType="Decimal(15,4) NOT NULL")]
		public decimal pag_parcPjuros
		{
			get
			{
				return this._pag_parcPjuros;
			}
			set
			{
				if ((this._pag_parcPjuros != value))
				{
					this._pag_parcPjuros = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcPrimPerc", DbType="Decimal(15,2) NOT NULL")]
		public decimal pag_parcPrimPerc
		{
			get
			{
				return this._pag_parcPrimPerc;
			}
			set
			{
				if ((this._pag_parcPrimPerc != value))
				{
					this._pag_parcPrimPerc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcMax", DbType="Int NOT NULL")]
		public int pag_parcMax
		{
			get
			{
				return this._pag_parcMax;
			}
			set
			{
				if ((this._pag_parcMax != value))
				{
					this._pag_parcMax = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcVmin", DbType="Decimal(15,2) NOT NULL")]
		public decimal pag_parcVmin
		{
			get
			{
				return this._pag_parcVmin;
			}
			set
			{
				if ((this._pag_parcVmin != value))
				{
					this._pag_parcVmin = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcTpVenc", DbType="Int NOT NULL")]
		public int pag_parcTpVenc
		{
			get
			{
				return this._pag_parcTpVenc;
			}
			set
			{
				if ((this._pag_parcTpVenc != value))
				{
					this._pag_parcTpVenc = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_parcDia", DbType="Int NOT NULL")]
		public int pag_parcDia
		{
			get
			{
				return this._pag_parcDia;
			}
			set
			{
				if ((this._pag_parcDia != value))
				{
					this._pag_parcDia = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_docAdministradora", DbType="NVarChar(20)")]
		public string pag_docAdministradora
		{
			get
			{
				return this._pag_docAdministradora;
			}
			set
			{
				if ((this._pag_docAdministradora != value))
				{
					this._pag_docAdministradora = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_redeCredenciadora", DbType="NVarChar(25)")]
		public string pag_redeCredenciadora
		{
			get
			{
				return this._pag_redeCredenciadora;
			}
			set
			{
				if ((this._pag_redeCredenciadora != value))
				{
					this._pag_redeCredenciadora = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_cnpjPag", DbType="NVarChar(MAX)")]
		public string pag_cnpjPag
		{
			get
			{
				return this._pag_cnpjPag;
			}
			set
			{
				if ((this._pag_cnpjPag != value))
				{
					this._pag_cnpjPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_ufPag", DbType="NVarChar(MAX)")]
		public string pag_ufPag
		{
			get
			{
				return this._pag_ufPag;
			}
			set
			{
				if ((this._pag_ufPag != value))
				{
					this._pag_ufPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pag_ordem", DbType="Int")]
		public System.Nullable<int> pag_ordem
		{
			get
			{
				return this._pag_ordem;
			}
			set
			{
				// The lifted != on Nullable<int> treats two nulls as equal and null against any
				// number as different. Assigning null over 3 stores null, while assigning null
				// over null does nothing.
				if ((this._pag_ordem != value))
				{
					this._pag_ordem = value;
				}
			}
		}
	}
}
