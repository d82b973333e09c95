/*
 * Holds plain row classes that LINQ to SQL fills from query results, one class per result shape,
 * each a set of private fields exposed through properties tagged with ColumnAttribute. Each
 * attribute's Storage names the private field, so LINQ to SQL writes the column value straight
 * into that field when it builds a row and does not run the setter. Every setter assigns only when
 * the new value differs and raises no change notification, so the classes carry data and nothing
 * else. Nullability follows the DbType: columns without NOT NULL map to Nullable<T> or to a string
 * that may be null.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;


	/// <summary>
	/// One result row of 26 columns. LINQ to SQL creates it with the parameterless constructor and
	/// fills each field named in a Storage value. A property with no matching column in the query
	/// keeps its type default.
	/// </summary>
	public class fn_tbCadastroDadosResult
	{

		private int _cad_idCadastro;

		private int _cad_idPagamento;

		private int _cad_tpCadastro;

		private string _cad_doc;

		private int _cad_indIEDest;

		private string _cad_ie;

		private string _cad_xNome;

		private string _cad_cep;

		private string _cad_xLgr;

		private string _cad_nro;

		private string _cad_xCpl;

		private string _cad_referencia;

		private string _cad_xBairro;

		/// <summary>
		/// Nullable because the mapped DbType is plain Int without NOT NULL, so a database NULL
		/// arrives as null rather than 0.
		/// </summary>
		private System.Nullable<int> _cad_cMun;

		private string _cad_xMun;

		private string _cad_uf;

		private string _cad_tel;

		private string _cad_email;

		private string _cad_infAdic;

		private string _cad_numCartao;

		private int _cad_indStatus;

		/// <summary>
		/// Both this field and the next are nullable to match DateTime and Decimal columns that
		/// allow NULL. The non-nullable sys_ dates further down default to DateTime.MinValue on an
		/// instance that was never filled.
		/// </summary>
		private System.Nullable<System.DateTime> _cad_dtNasc;

		private System.Nullable<decimal> _cad_limiteCredito;

		private int _sys_idInsert;

		/// <summary>
		/// A new instance made in code holds DateTime.MinValue here until something assigns it,
		/// because the field is a non-nullable DateTime.
		/// </summary>
		private System.DateTime _sys_dInsert;

		private System.DateTime _sys_dUpdate;

		/// <summary>
		/// LINQ to SQL needs this public parameterless constructor to create instances before it
		/// writes the fields.
		/// </summary>
		public fn_tbCadastroDadosResult()
		{
		}

		/// <summary>
		/// Storage sends materialized values to _cad_idCadastro directly. Renaming that field
		/// without also changing this string breaks the mapping, and the failure shows only at
		/// runtime.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idCadastro", DbType="Int NOT NULL")]
		public int cad_idCadastro
		{
			get
			{
				return this._cad_idCadastro;
			}
			set
			{
				// The inequality guard skips writing a value that is already stored. No event or
				// tracking hangs off the assignment, so removing the guard changes nothing
				// visible.
				if ((this._cad_idCadastro != value))
				{
					this._cad_idCadastro = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idPagamento", DbType="Int NOT NULL")]
		public int cad_idPagamento
		{
			get
			{
				return this._cad_idPagamento;
			}
			set
			{
				if ((this._cad_idPagamento != value))
				{
					this._cad_idPagamento = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_tpCadastro", DbType="Int NOT NULL")]
		public int cad_tpCadastro
		{
			get
			{
				return this._cad_tpCadastro;
			}
			set
			{
				if ((this._cad_tpCadastro != value))
				{
					this._cad_tpCadastro = value;
				}
			}
		}

		/// <summary>
		/// CanBeNull=false marks the column as never NULL for LINQ to SQL. The C# string can still
		/// be set to null in code, because nothing here enforces the rule.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_doc", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string cad_doc
		{
			get
			{
				return this._cad_doc;
			}
			set
			{
				if ((this._cad_doc != value))
				{
					this._cad_doc = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_indIEDest", DbType="Int NOT NULL")]
		public int cad_indIEDest
		{
			get
			{
				return this._cad_indIEDest;
			}
			set
			{
				if ((this._cad_indIEDest != value))
				{
					this._cad_indIEDest = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_ie", DbType="NVarChar(15)")]
		public string cad_ie
		{
			get
			{
				return this._cad_ie;
			}
			set
			{
				if ((this._cad_ie != value))
				{
					this._cad_ie = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cad_xNome
		{
			get
			{
				return this._cad_xNome;
			}
			set
			{
				if ((this._cad_xNome != value))
				{
					this._cad_xNome = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_cep", DbType="NVarChar(8)")]
		public string cad_cep
		{
			get
			{
				return this._cad_cep;
			}
			set
			{
				if ((this._cad_cep != value))
				{
					this._cad_cep = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xLgr", DbType="NVarChar(60)")]
		public string cad_xLgr
		{
			get
			{
				return this._cad_xLgr;
			}
			set
			{
				if ((this._cad_xLgr != value))
				{
					this._cad_xLgr = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_nro", DbType="NVarChar(60)")]
		public string cad_nro
		{
			get
			{
				return this._cad_nro;
			}
			set
			{
				if ((this._cad_nro != value))
				{
					this._cad_nro = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xCpl", DbType="NVarChar(60)")]
		public string cad_xCpl
		{
			get
			{
				return this._cad_xCpl;
			}
			set
			{
				if ((this._cad_xCpl != value))
				{
					this._cad_xCpl = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_referencia", DbType="NVarChar(250)")]
		public string cad_referencia
		{
			get
			{
				return this._cad_referencia;
			}
			set
			{
				if ((this._cad_referencia != value))
				{
					this._cad_referencia = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xBairro", DbType="NVarChar(60)")]
		public string cad_xBairro
		{
			get
			{
				return this._cad_xBairro;
			}
			set
			{
				if ((this._cad_xBairro != value))
				{
					this._cad_xBairro = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_cMun", DbType="Int")]
		public System.Nullable<int> cad_cMun
		{
			get
			{
				return this._cad_cMun;
			}
			set
			{
				// For Nullable<int> the lifted != counts two nulls as equal and counts null
				// against 5 as different. Setting null over null therefore skips the write, and
				// setting 5 over null assigns.
				if ((this._cad_cMun != value))
				{
					this._cad_cMun = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xMun", DbType="NVarChar(60)")]
		public string cad_xMun
		{
			get
			{
				return this._cad_xMun;
			}
			set
			{
				if ((this._cad_xMun != value))
				{
					this._cad_xMun = value;
				}
			}
		}

		/// <summary>
		/// Char(2) is fixed length, so SQL Server pads a shorter stored value with trailing spaces.
		/// A one-letter value reads back with a space appended, and comparisons may need Trim.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_uf", DbType="Char(2)")]
		public string cad_uf
		{
			get
			{
				return this._cad_uf;
			}
			set
			{
				if ((this._cad_uf != value))
				{
					this._cad_uf = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_tel", DbType="NVarChar(30)")]
		public string cad_tel
		{
			get
			{
				return this._cad_tel;
			}
			set
			{
				if ((this._cad_tel != value))
				{
					this._cad_tel = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_email", DbType="NVarChar(1000)")]
		public string cad_email
		{
			get
			{
				return this._cad_email;
			}
			set
			{
				if ((this._cad_email != value))
				{
					this._cad_email = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_infAdic", DbType="NVarChar(250)")]
		public string cad_infAdic
		{
			get
			{
				return this._cad_infAdic;
			}
			set
			{
				if ((this._cad_infAdic != value))
				{
					this._cad_infAdic = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_numCartao", DbType="NVarChar(19)")]
		public string cad_numCartao
		{
			get
			{
				return this._cad_numCartao;
			}
			set
			{
				if ((this._cad_numCartao != value))
				{
					this._cad_numCartao = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_indStatus", DbType="Int NOT NULL")]
		public int cad_indStatus
		{
			get
			{
				return this._cad_indStatus;
			}
			set
			{
				if ((this._cad_indStatus != value))
				{
					this._cad_indStatus = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_dtNasc", DbType="DateTime")]
		public System.Nullable<System.DateTime> cad_dtNasc
		{
			get
			{
				return this._cad_dtNasc;
			}
			set
			{
				if ((this._cad_dtNasc != value))
				{
					this._cad_dtNasc = value;
				}
			}
		}

		/// <summary>
		/// Decimal(15,2) keeps two digits after the point, so the value read back is at most 13
		/// digits before the point with scale 2, for example 1234.50.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_limiteCredito", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> cad_limiteCredito
		{
			get
			{
				return this._cad_limiteCredito;
			}
			set
			{
				if ((this._cad_limiteCredito != value))
				{
					this._cad_limiteCredito = value;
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

		/// <summary>
		/// This property and sys_dUpdate are NOT NULL DateTime columns, so they map to plain
		/// DateTime and a row from the database always carries a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert
		{
			get
			{
				return this._sys_dInsert;
			}
			set
			{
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
	}

	/// <summary>
	/// A narrower result row of nine columns. Several of them, such as cad_idCadastro, cad_doc,
	/// cad_xNome and cad_indStatus, repeat the names, DbTypes and Storage patterns of the wider row
	/// above, but the two classes share no base type, so values must be copied by hand between
	/// them.
	/// </summary>
	public class fn_tbCadastroLoginsResult
	{
		private int _cad_idLogin;
		private string _cad_login;
		private string _cad_lembrete;
		private string _cad_senha;
		private int _cad_idCadastro;
		private int _cad_tpCadastro;
		private string _cad_doc;
		private string _cad_xNome;
		private int _cad_indStatus;

		public fn_tbCadastroLoginsResult()
		{
		}

		/// <summary>
		/// The short Column form here is the same ColumnAttribute as the fully qualified form used
		/// everywhere else in the file.
		/// </summary>
		[Column(Storage="_cad_idLogin", DbType="Int NOT NULL")]
		public int cad_idLogin
		{
			get
			{
				return this._cad_idLogin;
			}
			set
			{
				if ((this._cad_idLogin != value))
				{
					this._cad_idLogin = value;
				}
			}
		}

		/// <summary>
		/// This property and cad_lembrete and cad_senha below differ from the wider row, which has
		/// no such columns. NVarChar(120) NOT NULL with CanBeNull=false means a database row never
		/// supplies null for it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_login", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string cad_login
		{
			get
			{
				return this._cad_login;
			}
			set
			{
				if ((this._cad_login != value))
				{
					this._cad_login = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_lembrete", DbType="NVarChar(250)")]
		public string cad_lembrete
		{
			get
			{
				return this._cad_lembrete;
			}
			set
			{
				if ((this._cad_lembrete != value))
				{
					this._cad_lembrete = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(4000) is the widest non-MAX NVarChar length, so any value up to 4000 characters
		/// fits the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_senha", DbType="NVarChar(4000)")]
		public string cad_senha
		{
			get
			{
				return this._cad_senha;
			}
			set
			{
				if ((this._cad_senha != value))
				{
					this._cad_senha = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_idCadastro", DbType="Int NOT NULL")]
		public int cad_idCadastro
		{
			get
			{
				return this._cad_idCadastro;
			}
			set
			{
				if ((this._cad_idCadastro != value))
				{
					this._cad_idCadastro = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_tpCadastro", DbType="Int NOT NULL")]
		public int cad_tpCadastro
		{
			get
			{
				return this._cad_tpCadastro;
			}
			set
			{
				if ((this._cad_tpCadastro != value))
				{
					this._cad_tpCadastro = value;
				}
			}
		}

		/// <summary>
		/// Same DbType and CanBeNull setting as cad_doc in the wider row, so values copied between
		/// the two classes fit either mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_doc", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string cad_doc
		{
			get
			{
				return this._cad_doc;
			}
			set
			{
				if ((this._cad_doc != value))
				{
					this._cad_doc = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cad_xNome
		{
			get
			{
				return this._cad_xNome;
			}
			set
			{
				if ((this._cad_xNome != value))
				{
					this._cad_xNome = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cad_indStatus", DbType="Int NOT NULL")]
		public int cad_indStatus
		{
			get
			{
				return this._cad_indStatus;
			}
			set
			{
				if ((this._cad_indStatus != value))
				{
					this._cad_indStatus = value;
				}
			}
		}
	}

	/// <summary>
	/// A two-column result row, both columns nullable, so a row can come back with neither value
	/// present.
	/// </summary>
	public class fn_tbChavesSATResult
	{
		private System.Nullable<System.Guid> _mov_idMov;
		private System.Nullable<int> _mov_tpStatus;

		public fn_tbChavesSATResult()
		{
		}

		/// <summary>
		/// UniqueIdentifier maps to Guid, and without NOT NULL it becomes Nullable&lt;Guid&gt;.
		/// Callers should check HasValue before reading Value, because Value throws
		/// InvalidOperationException on null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_idMov", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> mov_idMov
		{
			get
			{
				return this._mov_idMov;
			}
			set
			{
				if ((this._mov_idMov != value))
				{
					this._mov_idMov = value;
				}
			}
		}

		/// <summary>
		/// Nullable int, so a missing status reads as null rather than 0. Code that needs a number
		/// has to choose its own default, for example with GetValueOrDefault().
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpStatus", DbType="Int")]
		public System.Nullable<int> mov_tpStatus
		{
			get
			{
				return this._mov_tpStatus;
			}
			set
			{
				if ((this._mov_tpStatus != value))
				{
					this._mov_tpStatus = value;
				}
			}
		}
	}

	/// <summary>
	/// A three-column result row of two integer columns and one text column, all NOT NULL.
	/// </summary>
	public class fn_tbConfigsResult
	{

		private int _tpConfig;

		private int _cod;

		private string _vConfig;

		public fn_tbConfigsResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpConfig", DbType="Int NOT NULL")]
		public int tpConfig
		{
			get
			{
				return this._tpConfig;
			}
			set
			{
				if ((this._tpConfig != value))
				{
					this._tpConfig = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cod", DbType="Int NOT NULL")]
		public int cod
		{
			get
			{
				return this._cod;
			}
			set
			{
				if ((this._cod != value))
				{
					this._cod = value;
				}
			}
		}

		/// <summary>
		/// NVarChar(MAX) puts no length limit on the mapping, and CanBeNull=false matches the NOT
		/// NULL column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vConfig", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string vConfig
		{
			get
			{
				return this._vConfig;
			}
			set
			{
				if ((this._vConfig != value))
				{
					this._vConfig = value;
				}
			}
		}
	}

	/// <summary>
	/// A 14-column flat result row whose columns carry three prefixes, fat_, pag_ and mov_. The
	/// class has no nested objects, so every value sits directly on the row.
	/// </summary>
	public class fn_tbEstornoTefResult
	{
		/// <summary>
		/// A NOT NULL UniqueIdentifier maps to plain Guid. An instance made in code holds
		/// Guid.Empty until it is assigned.
		/// </summary>
		private System.Guid _fat_idFaturaTef;
		private int _fat_tpTransacao;
		private string _fat_descTpTransacao;
		private string _fat_codAut;
		private string _fat_codNSU;
		private System.Nullable<System.DateTime> _fat_dRetorno;
		private decimal _fat_vPago;
		private string _pag_descPag;
		private string _mov_docDest;
		private int _mov_nNf;
		private int _mov_tpMov;
		private string _fat_bandeira;
		private string _fat_numCartao;
		private System.Nullable<int> _fat_indStatus;

		public fn_tbEstornoTefResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_idFaturaTef", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid fat_idFaturaTef
		{
			get
			{
				return this._fat_idFaturaTef;
			}
			set
			{
				if ((this._fat_idFaturaTef != value))
				{
					this._fat_idFaturaTef = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_tpTransacao", DbType="Int NOT NULL")]
		public int fat_tpTransacao
		{
			get
			{
				return this._fat_tpTransacao;
			}
			set
			{
				if ((this._fat_tpTransacao != value))
				{
					this._fat_tpTransacao = value;
				}
			}
		}

		/// <summary>
		/// VarChar is the non-Unicode type, unlike the NVarChar columns around it. LINQ to SQL
		/// still surfaces it as a .NET string, and the NOT NULL rule is repeated by
		/// CanBeNull=false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_descTpTransacao", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string fat_descTpTransacao
		{
			get
			{
				return this._fat_descTpTransacao;
			}
			set
			{
				if ((this._fat_descTpTransacao != value))
				{
					this._fat_descTpTransacao = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_codAut", DbType="NVarChar(20)")]
		public string fat_codAut
		{
			get
			{
				return this._fat_codAut;
			}
			set
			{
				if ((this._fat_codAut != value))
				{
					this._fat_codAut = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_codNSU", DbType="NVarChar(20)")]
		public string fat_codNSU
		{
			get
			{
				return this._fat_codNSU;
			}
			set
			{
				if ((this._fat_codNSU != value))
				{
					this._fat_codNSU = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_dRetorno", DbType="DateTime")]
		public System.Nullable<System.DateTime> fat_dRetorno
		{
			get
			{
				return this._fat_dRetorno;
			}
			set
			{
				if ((this._fat_dRetorno != value))
				{
					this._fat_dRetorno = value;
				}
			}
		}

		/// <summary>
		/// NOT NULL Decimal(15,2) maps to plain decimal, so a row read from the database always has
		/// an amount, and a new instance starts at 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_vPago", DbType="Decimal(15,2) NOT NULL")]
		public decimal fat_vPago
		{
			get
			{
				return this._fat_vPago;
			}
			set
			{
				if ((this._fat_vPago != value))
				{
					this._fat_vPago = value;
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
				if ((this._pag_descPag != value))
				{
					this._pag_descPag = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_docDest", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string mov_docDest
		{
			get
			{
				return this._mov_docDest;
			}
			set
			{
				if ((this._mov_docDest != value))
				{
					this._mov_docDest = value;
				}
			}
		}

		/// <summary>
		/// This property and mov_tpMov are NOT NULL Int columns, so they read back as plain int
		/// with no null case to handle.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_nNf", DbType="Int NOT NULL")]
		public int mov_nNf
		{
			get
			{
				return this._mov_nNf;
			}
			set
			{
				if ((this._mov_nNf != value))
				{
					this._mov_nNf = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mov_tpMov", DbType="Int NOT NULL")]
		public int mov_tpMov
		{
			get
			{
				return this._mov_tpMov;
			}
			set
			{
				if ((this._mov_tpMov != value))
				{
					this._mov_tpMov = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_bandeira", DbType="NVarChar(20)")]
		public string fat_bandeira
		{
			get
			{
				return this._fat_bandeira;
			}
			set
			{
				if ((this._fat_bandeira != value))
				{
					this._fat_bandeira = value;
				}
			}
		}

		/// <summary>
		/// Same NVarChar(19) width as cad_numCartao in the first row class, so values move between
		/// the two without truncation.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_numCartao", DbType="NVarChar(19)")]
		public string fat_numCartao
		{
			get
			{
				return this._fat_numCartao;
			}
			set
			{
				if ((this._fat_numCartao != value))
				{
					this._fat_numCartao = value;
				}
			}
		}

		/// <summary>
		/// Nullable because the Int column allows NULL, unlike the NOT NULL status columns in the
		/// other row classes, which map to plain int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fat_indStatus", DbType="Int")]
		public System.Nullable<int> fat_indStatus
		{
			get
			{
				return this._fat_indStatus;
			}
			set
			{
				if ((this._fat_indStatus != value))
				{
					this._fat_indStatus = value;
				}
			}
		}
	}
}
