#pragma warning disable 1591

namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	/// <summary>
	/// The Name argument binds the class to the view, including its schema. If the view is renamed
	/// in the database and this string is not, every query against the type fails when it executes.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vwRelatorioBasePagamentos")]
	public class vwRelatorioBasePagamentos
	{
		/// <summary>
		/// This is the only text column here whose DbType lacks NOT NULL, so after a row is read it
		/// may hold null.
		/// </summary>
		private string _chave;

		private int _numCaixa;

		private int _tpMov;

		private string _descTp;

		private int _tpAmb;

		private int _indFin;

		private int _indEst;

		/// <summary>
		/// Holds Guid.Empty until a row or caller sets it. The column is declared NOT NULL, and
		/// LINQ to SQL cannot place a null from the view into this non-nullable Guid, so such a
		/// read fails.
		/// </summary>
		private System.Guid _idMov;

		private int _nNF;

		private System.DateTime _dhEmi;

		private string _docCliente;

		private string _nomeCliente;

		/// <summary>
		/// Decimal(15,2) is well inside the range of System.Decimal, so every stored amount
		/// converts exactly, for example 1234.50.
		/// </summary>
		private decimal _vPago;

		private string _descPagamento;

		private int _tpMod;

		private int _tpTransacao;

		/// <summary>
		/// vDesc, vAcresc and vTotParcs are declared Decimal(38,2). A stored value needing more
		/// significant digits than System.Decimal holds (about 28) fails to convert when the row is
		/// read.
		/// </summary>
		private decimal _vDesc;

		private decimal _vAcresc;

		private decimal _vTotParcs;

		private string _docEmitente;

		private string _nomeEmitente;

		/// <summary>
		/// This is the only value-type column in this view without NOT NULL, which is why it is
		/// Nullable&lt;int&gt; while the other Int columns are plain int.
		/// </summary>
		private System.Nullable<int> _indStatus;

		private string _descSituacao;

		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create one instance per row before
		/// filling the fields.
		/// </summary>
		public vwRelatorioBasePagamentos()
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
				// Every property setter in the file follows this pattern. The field is written
				// only when the value differs, and strings compare by content. No change
				// notification is raised, so skipping equal values only avoids a redundant write.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpMov", DbType="Int NOT NULL")]
		public int tpMov
		{
			get
			{
				return this._tpMov;
			}
			set
			{
				if ((this._tpMov != value))
				{
					this._tpMov = value;
				}
			}
		}

		/// <summary>
		/// CanBeNull=false repeats for LINQ to SQL the NOT NULL in DbType. The setter itself does
		/// not check, so code can still assign null.
		/// </summary>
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpAmb", DbType="Int NOT NULL")]
		public int tpAmb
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indEst", DbType="Int NOT NULL")]
		public int indEst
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nNF", DbType="Int NOT NULL")]
		public int nNF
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dhEmi", DbType="DateTime NOT NULL")]
		public System.DateTime dhEmi
		{
			get
			{
				return this._dhEmi;
			}
			set
			{
				if ((this._dhEmi != value))
				{
					this._dhEmi = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_docCliente", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vPago", DbType="Decimal(15,2) NOT NULL")]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_descPagamento", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string descPagamento
		{
			get
			{
				return this._descPagamento;
			}
			set
			{
				if ((this._descPagamento != value))
				{
					this._descPagamento = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpMod", DbType="Int NOT NULL")]
		public int tpMod
		{
			get
			{
				return this._tpMod;
			}
			set
			{
				if ((this._tpMod != value))
				{
					this._tpMod = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpTransacao", DbType="Int NOT NULL")]
		public int tpTransacao
		{
			get
			{
				return this._tpTransacao;
			}
			set
			{
				if ((this._tpTransacao != value))
				{
					this._tpTransacao = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vAcresc", DbType="Decimal(38,2) NOT NULL")]
		public decimal vAcresc
		{
			get
			{
				return this._vAcresc;
			}
			set
			{
				if ((this._vAcresc != value))
				{
					this._vAcresc = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTotParcs", DbType="Decimal(38,2) NOT NULL")]
		public decimal vTotParcs
		{
			get
			{
				return this._vTotParcs;
			}
			set
			{
				if ((this._vTotParcs != value))
				{
					this._vTotParcs = value;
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
				// This is a lifted comparison on Nullable<int>. Null against 3 counts as different
				// and is assigned; null against null counts as equal and the write is skipped.
				if ((this._indStatus != value))
				{
					this._indStatus = value;
				}
			}
		}

		/// <summary>
		/// VarChar(10) is non-Unicode, unlike the NVarChar text columns, and holds at most ten
		/// characters.
		/// </summary>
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
	}
}
#pragma warning restore 1591
