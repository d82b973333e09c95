/*
 * Maps each row of the view dbo.vwRelatorioBaseProdutos onto one object for LINQ to SQL, with one
 * row per item. It adds item, product and value columns that vwRelatorioBasePagamentos does not
 * have. Rows are read the same way as in that type: the empty constructor runs, then each column
 * is written directly into the field named by Storage, bypassing the setters. Several columns that
 * are NOT NULL in the payments view are nullable here: tpMov, tpAmb, indEst, idMov, nNF and dhEmi.
 * Code that moves values between the two types must therefore handle null. No primary key is
 * declared, so LINQ to SQL allows no inserts, updates or deletes through this type.
 */
#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// Binds the class to the view by schema-qualified name. Queries fail at execution if the view
	/// name no longer matches.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwRelatorioBaseProdutos")]
	public class vwRelatorioBaseProdutos
	{
		/// <summary>
		/// This text column has no NOT NULL, so it may be null after a read, as in the payments
		/// view.
		/// </summary>
		private string _chave;

		private int _numCaixa;

		/// <summary>
		/// Declared NOT NULL. A null from the view cannot be placed in this Guid, so that read
		/// fails; otherwise it holds Guid.Empty until set.
		/// </summary>
		private System.Guid _idProd;

		/// <summary>
		/// Nullable here, while it is a plain int in the payments view. Reading .Value on a row
		/// where it is null throws InvalidOperationException; check HasValue or use
		/// GetValueOrDefault first.
		/// </summary>
		private System.Nullable<int> _tpMov;

		private string _descTp;

		private System.Nullable<int> _tpAmb;

		private int _indFin;

		private System.Nullable<int> _indEst;

		/// <summary>
		/// Null and Guid.Empty are distinct values here: a row with no value reads as null, not as
		/// an all-zero Guid.
		/// </summary>
		private System.Nullable<System.Guid> _idMov;

		private int _idInsert;

		/// <summary>
		/// Operador is declared NOT NULL, while Vendedor and transportadora below may be null. All
		/// three are Unicode columns.
		/// </summary>
		private string _Operador;

		private string _Vendedor;

		private string _transportadora;

		private System.Nullable<int> _nNF;

		/// <summary>
		/// Nullable, unlike the DateTime NOT NULL column of the same name in the payments view.
		/// Sorting or filtering on it must allow for rows without a value.
		/// </summary>
		private System.Nullable<System.DateTime> _dhEmi;

		/// <summary>
		/// Declared VarChar(30) and nullable, whereas the payments view declares docCliente as
		/// NVarChar(20) NOT NULL. Values copied from here into that type may be null or longer than
		/// 20 characters.
		/// </summary>
		private string _docCliente;

		private string _nomeCliente;

		private int _nItem;

		private string _cProd;

		private int _idProduto;

		private string _Produto;

		private string _Categoria;

		private string _SubCategoria;

		private string _Marca;

		private int _Cfop;

		private string _uCom;

		/// <summary>
		/// Decimal(16,4) keeps four places after the point, for example 1.2345 units, and fits
		/// within System.Decimal.
		/// </summary>
		private decimal _qCom;

		/// <summary>
		/// Decimal(38,6) allows more significant digits than System.Decimal's roughly 28. A stored
		/// value beyond that range fails to convert when the row is read.
		/// </summary>
		private decimal _vCusto;

		/// <summary>
		/// Decimal(21,10) leaves 11 digits before the point and 10 after, for example
		/// 12345678901.1234567890. That is 21 digits, which System.Decimal holds.
		/// </summary>
		private decimal _vOrig;

		/// <summary>
		/// vProd through vFinal are all monetary with two places, but their declared precisions
		/// differ (15, 17, 16, 19, 17 and 20 total digits). All of them fit within System.Decimal.
		/// </summary>
		private decimal _vProd;

		private decimal _vDesc;

		private decimal _vOutro;

		private decimal _vItem;

		private decimal _vImpostos;

		private decimal _vFinal;

		/// <summary>
		/// Nullable, while descProdIndStatus below is declared NOT NULL. The view therefore
		/// supplies that text even for rows where this value is null.
		/// </summary>
		private System.Nullable<int> _prodIndStatus;

		private string _descProdIndStatus;

		private string _docEmitente;

		private string _nomeEmitente;

		private System.Nullable<int> _indStatus;

		/// <summary>
		/// VarChar(10), non-Unicode, at most ten characters, the same as descSituacao in the
		/// payments view.
		/// </summary>
		private string _descSituacao;

		/// <summary>
		/// An Int NOT NULL column that only this view carries. It holds 0 until a row or caller
		/// sets it.
		/// </summary>
		private int _serie;

		/// <summary>
		/// LINQ to SQL needs a parameterless constructor to create one instance per row before
		/// writing the fields.
		/// </summary>
		public vwRelatorioBaseProdutos()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_chave", DbType="NVarChar(60)")]
		public string chave
		{
			get
			{
				return this._chave;
			}
			set
			{
				// Every property setter in the file follows this pattern. It writes the field only
				// when the new value differs and raises no change notification, so the comparison
				// only saves a redundant write.
				if ((this._chave != value))
				{
					this._chave = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_numCaixa", DbType="Int NOT NULL")]
		public int numCaixa
		{
			get
			{
				return this._numCaixa;
			}
			set
			{
				if ((this._numCaixa != value))
				{
					this._numCaixa = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProd", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idProd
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpMov", DbType="Int")]
		public System.Nullable<int> tpMov
		{
			get
			{
				return this._tpMov;
			}
			set
			{
				// This is a lifted comparison on Nullable<int>. Assigning 1 when the field is null
				// counts as different and writes; assigning null when it is null counts as equal
				// and skips.
				if ((this._tpMov != value))
				{
					this._tpMov = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descTp", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string descTp
		{
			get
			{
				return this._descTp;
			}
			set
			{
				if ((this._descTp != value))
				{
					this._descTp = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indFin", DbType="Int NOT NULL")]
		public int indFin
		{
			get
			{
				return this._indFin;
			}
			set
			{
				if ((this._indFin != value))
				{
					this._indFin = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indEst", DbType="Int")]
		public System.Nullable<int> indEst
		{
			get
			{
				return this._indEst;
			}
			set
			{
				if ((this._indEst != value))
				{
					this._indEst = value;
				}
			}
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
				// Nullable<Guid> comparison: null and Guid.Empty are unequal, so assigning
				// Guid.Empty over null does write the field.
				if ((this._idMov != value))
				{
					this._idMov = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idInsert", DbType="Int NOT NULL")]
		public int idInsert
		{
			get
			{
				return this._idInsert;
			}
			set
			{
				if ((this._idInsert != value))
				{
					this._idInsert = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Operador", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string Operador
		{
			get
			{
				return this._Operador;
			}
			set
			{
				if ((this._Operador != value))
				{
					this._Operador = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Vendedor", DbType="NVarChar(120)")]
		public string Vendedor
		{
			get
			{
				return this._Vendedor;
			}
			set
			{
				if ((this._Vendedor != value))
				{
					this._Vendedor = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_transportadora", DbType="NVarChar(60)")]
		public string transportadora
		{
			get
			{
				return this._transportadora;
			}
			set
			{
				if ((this._transportadora != value))
				{
					this._transportadora = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nNF", DbType="Int")]
		public System.Nullable<int> nNF
		{
			get
			{
				return this._nNF;
			}
			set
			{
				if ((this._nNF != value))
				{
					this._nNF = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dhEmi", DbType="DateTime")]
		public System.Nullable<System.DateTime> dhEmi
		{
			get
			{
				return this._dhEmi;
			}
			set
			{
				// DateTime equality compares ticks only and ignores Kind. A value with the same
				// ticks but a different Kind counts as equal, so it is not written.
				if ((this._dhEmi != value))
				{
					this._dhEmi = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_docCliente", DbType="VarChar(30)")]
		public string docCliente
		{
			get
			{
				return this._docCliente;
			}
			set
			{
				if ((this._docCliente != value))
				{
					this._docCliente = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nomeCliente", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string nomeCliente
		{
			get
			{
				return this._nomeCliente;
			}
			set
			{
				if ((this._nomeCliente != value))
				{
					this._nomeCliente = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nItem", DbType="Int NOT NULL")]
		public int nItem
		{
			get
			{
				return this._nItem;
			}
			set
			{
				if ((this._nItem != value))
				{
					this._nItem = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cProd", DbType="VarChar(120) NOT NULL", CanBeNull=false)]
		public string cProd
		{
			get
			{
				return this._cProd;
			}
			set
			{
				if ((this._cProd != value))
				{
					this._cProd = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProduto", DbType="Int NOT NULL")]
		public int idProduto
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Produto", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string Produto
		{
			get
			{
				return this._Produto;
			}
			set
			{
				if ((this._Produto != value))
				{
					this._Produto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Categoria", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SubCategoria", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string SubCategoria
		{
			get
			{
				return this._SubCategoria;
			}
			set
			{
				if ((this._SubCategoria != value))
				{
					this._SubCategoria = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Marca", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Cfop", DbType="Int NOT NULL")]
		public int Cfop
		{
			get
			{
				return this._Cfop;
			}
			set
			{
				if ((this._Cfop != value))
				{
					this._Cfop = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uCom", DbType="NVarChar(6) NOT NULL", CanBeNull=false)]
		public string uCom
		{
			get
			{
				return this._uCom;
			}
			set
			{
				if ((this._uCom != value))
				{
					this._uCom = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qCom", DbType="Decimal(16,4) NOT NULL")]
		public decimal qCom
		{
			get
			{
				return this._qCom;
			}
			set
			{
				// Decimal equality compares numeric value, not scale. Assigning 2.5000 over 2.5
				// counts as equal, so the stored scale stays unchanged.
				if ((this._qCom != value))
				{
					this._qCom = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vCusto", DbType="Decimal(38,6) NOT NULL")]
		public decimal vCusto
		{
			get
			{
				return this._vCusto;
			}
			set
			{
				if ((this._vCusto != value))
				{
					this._vCusto = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOrig", DbType="Decimal(21,10) NOT NULL")]
		public decimal vOrig
		{
			get
			{
				return this._vOrig;
			}
			set
			{
				if ((this._vOrig != value))
				{
					this._vOrig = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vProd", DbType="Decimal(15,2) NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vDesc", DbType="Decimal(17,2) NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vOutro", DbType="Decimal(16,2) NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vItem", DbType="Decimal(19,2) NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vImpostos", DbType="Decimal(17,2) NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vFinal", DbType="Decimal(20,2) NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_prodIndStatus", DbType="Int")]
		public System.Nullable<int> prodIndStatus
		{
			get
			{
				return this._prodIndStatus;
			}
			set
			{
				if ((this._prodIndStatus != value))
				{
					this._prodIndStatus = value;
				}
			}
		}

		/// <summary>
		/// VarChar(9) NOT NULL: at most nine non-Unicode characters per row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descProdIndStatus", DbType="VarChar(9) NOT NULL", CanBeNull=false)]
		public string descProdIndStatus
		{
			get
			{
				return this._descProdIndStatus;
			}
			set
			{
				if ((this._descProdIndStatus != value))
				{
					this._descProdIndStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_docEmitente", DbType="NVarChar(14) NOT NULL", CanBeNull=false)]
		public string docEmitente
		{
			get
			{
				return this._docEmitente;
			}
			set
			{
				if ((this._docEmitente != value))
				{
					this._docEmitente = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nomeEmitente", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string nomeEmitente
		{
			get
			{
				return this._nomeEmitente;
			}
			set
			{
				if ((this._nomeEmitente != value))
				{
					this._nomeEmitente = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descSituacao", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string descSituacao
		{
			get
			{
				return this._descSituacao;
			}
			set
			{
				if ((this._descSituacao != value))
				{
					this._descSituacao = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_serie", DbType="Int NOT NULL")]
		public int serie
		{
			get
			{
				return this._serie;
			}
			set
			{
				// Same compare-then-assign step as every other setter: assigning the value already
				// stored leaves the field untouched.
				if ((this._serie != value))
				{
					this._serie = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
