/*
 * Holds one LINQ to SQL result row of thirty nullable columns: two Guids, twenty-two ints, two
 * DateTime values and four strings. LINQ to SQL creates the object with the empty constructor and
 * copies each column straight into the private field named by Storage, bypassing the setters. Each
 * property stands alone: its getter returns the field, and its setter assigns only when the new
 * value differs, with no notification or validation.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// Without a TableAttribute, the type is only a result shape. Each unnamed ColumnAttribute
	/// binds a property to the result column of the same name, so the property names must match the
	/// query's column names.
	/// </summary>
	public class fn_informacoesIdeNFeResult
	{
		
		private System.Nullable<System.Guid> _idMov;
		
		private System.Nullable<int> _idNatOp;
		
		private System.Nullable<System.Guid> _idSessao;
		
		private System.Nullable<int> _idOperador;
		
		private System.Nullable<int> _tpMov;
		
		private System.Nullable<int> _indStatus;
		
		private string _versao;
		
		private string _id;
		
		private System.Nullable<int> _cUf;
		
		private System.Nullable<int> _cNF;
		
		private string _natOp;
		
		private System.Nullable<int> _indPag;
		
		private System.Nullable<int> _mod;
		
		private System.Nullable<int> _serie;
		
		private System.Nullable<int> _nnf;
		
		private System.Nullable<System.DateTime> _dhEmi;
		
		private System.Nullable<System.DateTime> _dhSaiEnt;
		
		private System.Nullable<int> _tpNF;
		
		private System.Nullable<int> _idDest;
		
		private System.Nullable<int> _cMunFG;
		
		private System.Nullable<int> _tpImp;
		
		private System.Nullable<int> _tpEmis;
		
		private System.Nullable<int> _cDV;
		
		private System.Nullable<int> _tpAmb;
		
		private System.Nullable<int> _finNFe;
		
		private System.Nullable<int> _indFinal;
		
		private System.Nullable<int> _indPres;
		
		private System.Nullable<int> _indIntermed;
		
		private System.Nullable<int> _procEmi;
		
		private string _verProc;
		
		/// <summary>
		/// LINQ to SQL uses this parameterless constructor to create each row. Every field begins
		/// null, which is also what a NULL column leaves behind.
		/// </summary>
		public fn_informacoesIdeNFeResult()
		{
		}
		
		/// <summary>
		/// Storage="_idMov" sends loaded values to the field without passing through the setter
		/// below, so the setter only runs for assignments made in code.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idMov", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idMov
		{
			get
			{
				return this._idMov;
			}
			set
			{
				// With Nullable<Guid>, != compares values. Setting a Guid equal to the current one
				// skips the write, while setting null over a value clears it.
				if ((this._idMov != value))
				{
					this._idMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idNatOp", DbType="Int")]
		public System.Nullable<int> idNatOp
		{
			get
			{
				return this._idNatOp;
			}
			set
			{
				if ((this._idNatOp != value))
				{
					this._idNatOp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idSessao", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idSessao
		{
			get
			{
				return this._idSessao;
			}
			set
			{
				if ((this._idSessao != value))
				{
					this._idSessao = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idOperador", DbType="Int")]
		public System.Nullable<int> idOperador
		{
			get
			{
				return this._idOperador;
			}
			set
			{
				if ((this._idOperador != value))
				{
					this._idOperador = value;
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
				if ((this._tpMov != value))
				{
					this._tpMov = value;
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
		
		/// <summary>
		/// versao is text of up to 10 characters in SQL. As a string, it keeps its exact characters
		/// rather than being parsed as a number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_versao", DbType="NVarChar(10)")]
		public string versao
		{
			get
			{
				return this._versao;
			}
			set
			{
				if ((this._versao != value))
				{
					this._versao = value;
				}
			}
		}
		
		/// <summary>
		/// At 47 characters, id is wider than the other short text columns of this row. The C#
		/// property enforces no length, so a longer string assigned in code is kept as it is.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", DbType="NVarChar(47)")]
		public string id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this._id = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cUf", DbType="Int")]
		public System.Nullable<int> cUf
		{
			get
			{
				return this._cUf;
			}
			set
			{
				if ((this._cUf != value))
				{
					this._cUf = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cNF", DbType="Int")]
		public System.Nullable<int> cNF
		{
			get
			{
				return this._cNF;
			}
			set
			{
				if ((this._cNF != value))
				{
					this._cNF = value;
				}
			}
		}
		
		/// <summary>
		/// natOp and verProc both allow 50 characters, and null and the empty string stay distinct
		/// values in these fields.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_natOp", DbType="NVarChar(50)")]
		public string natOp
		{
			get
			{
				return this._natOp;
			}
			set
			{
				if ((this._natOp != value))
				{
					this._natOp = value;
				}
			}
		}
		
		/// <summary>
		/// indPag is a nullable int like the columns around it, and reading .Value on a row where
		/// the column was NULL throws InvalidOperationException.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indPag", DbType="Int")]
		public System.Nullable<int> indPag
		{
			get
			{
				return this._indPag;
			}
			set
			{
				if ((this._indPag != value))
				{
					this._indPag = value;
				}
			}
		}
		
		/// <summary>
		/// mod, serie and nnf are plain nullable ints, so values load as numbers and do not keep
		/// leading zeros from any display form.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mod", DbType="Int")]
		public System.Nullable<int> mod
		{
			get
			{
				return this._mod;
			}
			set
			{
				if ((this._mod != value))
				{
					this._mod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_serie", DbType="Int")]
		public System.Nullable<int> serie
		{
			get
			{
				return this._serie;
			}
			set
			{
				if ((this._serie != value))
				{
					this._serie = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nnf", DbType="Int")]
		public System.Nullable<int> nnf
		{
			get
			{
				return this._nnf;
			}
			set
			{
				if ((this._nnf != value))
				{
					this._nnf = value;
				}
			}
		}
		
		/// <summary>
		/// dhEmi and dhSaiEnt use the SQL DateTime type, which stores no offset or time zone and
		/// has a precision of about 3.33 milliseconds. Values loaded here therefore carry no zone
		/// information and only that precision.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dhEmi", DbType="DateTime")]
		public System.Nullable<System.DateTime> dhEmi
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
		
		/// <summary>
		/// dhSaiEnt is nullable independently of dhEmi, so code reading both must handle a row
		/// where only one has a value.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dhSaiEnt", DbType="DateTime")]
		public System.Nullable<System.DateTime> dhSaiEnt
		{
			get
			{
				return this._dhSaiEnt;
			}
			set
			{
				if ((this._dhSaiEnt != value))
				{
					this._dhSaiEnt = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpNF", DbType="Int")]
		public System.Nullable<int> tpNF
		{
			get
			{
				return this._tpNF;
			}
			set
			{
				if ((this._tpNF != value))
				{
					this._tpNF = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idDest", DbType="Int")]
		public System.Nullable<int> idDest
		{
			get
			{
				return this._idDest;
			}
			set
			{
				if ((this._idDest != value))
				{
					this._idDest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cMunFG", DbType="Int")]
		public System.Nullable<int> cMunFG
		{
			get
			{
				return this._cMunFG;
			}
			set
			{
				if ((this._cMunFG != value))
				{
					this._cMunFG = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpImp", DbType="Int")]
		public System.Nullable<int> tpImp
		{
			get
			{
				return this._tpImp;
			}
			set
			{
				if ((this._tpImp != value))
				{
					this._tpImp = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpEmis", DbType="Int")]
		public System.Nullable<int> tpEmis
		{
			get
			{
				return this._tpEmis;
			}
			set
			{
				if ((this._tpEmis != value))
				{
					this._tpEmis = value;
				}
			}
		}
		
		/// <summary>
		/// cDV is held as a nullable int, so 0 and a NULL column stay different: 0 loads as 0 and
		/// NULL loads as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cDV", DbType="Int")]
		public System.Nullable<int> cDV
		{
			get
			{
				return this._cDV;
			}
			set
			{
				if ((this._cDV != value))
				{
					this._cDV = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_finNFe", DbType="Int")]
		public System.Nullable<int> finNFe
		{
			get
			{
				return this._finNFe;
			}
			set
			{
				if ((this._finNFe != value))
				{
					this._finNFe = value;
				}
			}
		}
		
		/// <summary>
		/// indFinal, indPres and indIntermed are separate nullable ints, and nothing here ties
		/// their values to each other or to other columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indFinal", DbType="Int")]
		public System.Nullable<int> indFinal
		{
			get
			{
				return this._indFinal;
			}
			set
			{
				if ((this._indFinal != value))
				{
					this._indFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indPres", DbType="Int")]
		public System.Nullable<int> indPres
		{
			get
			{
				return this._indPres;
			}
			set
			{
				if ((this._indPres != value))
				{
					this._indPres = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_indIntermed", DbType="Int")]
		public System.Nullable<int> indIntermed
		{
			get
			{
				return this._indIntermed;
			}
			set
			{
				if ((this._indIntermed != value))
				{
					this._indIntermed = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_procEmi", DbType="Int")]
		public System.Nullable<int> procEmi
		{
			get
			{
				return this._procEmi;
			}
			set
			{
				if ((this._procEmi != value))
				{
					this._procEmi = value;
				}
			}
		}
		
		/// <summary>
		/// verProc is the last column. Like every other property here, its setter does no trimming
		/// or length check before storing the string.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_verProc", DbType="NVarChar(50)")]
		public string verProc
		{
			get
			{
				return this._verProc;
			}
			set
			{
				if ((this._verProc != value))
				{
					this._verProc = value;
				}
			}
		}
	}
}
