/*
 * Holds one LINQ to SQL result row of twenty-two nullable columns: two Guids, five ints and
 * fifteen NVarChar strings whose declared lengths run from 2 to 60. LINQ to SQL builds it with the
 * empty constructor and writes each private field through its Storage name, and the setters only
 * skip assignments of an equal value. No member depends on another, so columns can be set in any
 * order.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
	public class fn_informacoesEmitNFeResult
	{
		
		/// <summary>
		/// idEmit and idMov are both nullable Guids, so a NULL in either column loads as null
		/// rather than Guid.Empty.
		/// </summary>
		private System.Nullable<System.Guid> _idEmit;
		
		private System.Nullable<System.Guid> _idMov;
		
		private System.Nullable<int> _idLoja;
		
		private string _doc;
		
		private string _xNome;
		
		private string _xFant;
		
		private string _xLgr;
		
		private string _nro;
		
		private string _xCpl;
		
		private string _xBairro;
		
		private System.Nullable<int> _cMun;
		
		private string _xMun;
		
		private string _uf;
		
		private string _cep;
		
		private System.Nullable<int> _cPais;
		
		private string _xPais;
		
		private string _fone;
		
		private string _ie;
		
		private string _iest;
		
		private string _im;
		
		private System.Nullable<int> _cnae;
		
		private System.Nullable<int> _crt;
		
		public fn_informacoesEmitNFeResult()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idEmit", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idEmit
		{
			get
			{
				return this._idEmit;
			}
			// For Guids, != compares values, so the same identifier arriving in a new
			// Nullable<Guid> is not reassigned.
			set
			{
				if ((this._idEmit != value))
				{
					this._idEmit = value;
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
				if ((this._idMov != value))
				{
					this._idMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idLoja", DbType="Int")]
		public System.Nullable<int> idLoja
		{
			get
			{
				return this._idLoja;
			}
			set
			{
				if ((this._idLoja != value))
				{
					this._idLoja = value;
				}
			}
		}
		
		/// <summary>
		/// The declared NVarChar(20) only describes the SQL column. The C# string has no length
		/// check, so a longer value assigned in code is kept in full here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_doc", DbType="NVarChar(20)")]
		public string doc
		{
			get
			{
				return this._doc;
			}
			set
			{
				if ((this._doc != value))
				{
					this._doc = value;
				}
			}
		}
		
		/// <summary>
		/// xNome and xFant share the NVarChar(60) type. Because the setter compares content,
		/// assigning an identical name string again leaves the field untouched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xNome", DbType="NVarChar(60)")]
		public string xNome
		{
			get
			{
				return this._xNome;
			}
			set
			{
				if ((this._xNome != value))
				{
					this._xNome = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xFant", DbType="NVarChar(60)")]
		public string xFant
		{
			get
			{
				return this._xFant;
			}
			set
			{
				if ((this._xFant != value))
				{
					this._xFant = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xLgr", DbType="NVarChar(60)")]
		public string xLgr
		{
			get
			{
				return this._xLgr;
			}
			set
			{
				if ((this._xLgr != value))
				{
					this._xLgr = value;
				}
			}
		}
		
		/// <summary>
		/// nro is a string of up to 60 characters rather than an int, so any text the column holds
		/// loads unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nro", DbType="NVarChar(60)")]
		public string nro
		{
			get
			{
				return this._nro;
			}
			set
			{
				if ((this._nro != value))
				{
					this._nro = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xCpl", DbType="NVarChar(60)")]
		public string xCpl
		{
			get
			{
				return this._xCpl;
			}
			set
			{
				if ((this._xCpl != value))
				{
					this._xCpl = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xBairro", DbType="NVarChar(60)")]
		public string xBairro
		{
			get
			{
				return this._xBairro;
			}
			set
			{
				if ((this._xBairro != value))
				{
					this._xBairro = value;
				}
			}
		}
		
		/// <summary>
		/// cMun is mapped as an Int, so a loaded value is a number and keeps no leading zeros,
		/// unlike string columns such as cep.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cMun", DbType="Int")]
		public System.Nullable<int> cMun
		{
			get
			{
				return this._cMun;
			}
			set
			{
				if ((this._cMun != value))
				{
					this._cMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xMun", DbType="NVarChar(60)")]
		public string xMun
		{
			get
			{
				return this._xMun;
			}
			set
			{
				if ((this._xMun != value))
				{
					this._xMun = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uf", DbType="NVarChar(2)")]
		public string uf
		{
			get
			{
				return this._uf;
			}
			set
			{
				if ((this._uf != value))
				{
					this._uf = value;
				}
			}
		}
		
		/// <summary>
		/// cep is a string of at most 8 characters in SQL, so its digits load as text with any
		/// leading zeros kept.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cep", DbType="NVarChar(8)")]
		public string cep
		{
			get
			{
				return this._cep;
			}
			set
			{
				if ((this._cep != value))
				{
					this._cep = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cPais", DbType="Int")]
		public System.Nullable<int> cPais
		{
			get
			{
				return this._cPais;
			}
			set
			{
				if ((this._cPais != value))
				{
					this._cPais = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xPais", DbType="NVarChar(60)")]
		public string xPais
		{
			get
			{
				return this._xPais;
			}
			set
			{
				if ((this._xPais != value))
				{
					this._xPais = value;
				}
			}
		}
		
		/// <summary>
		/// fone is text of up to 20 characters, so any characters other than digits in the source
		/// column load unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fone", DbType="NVarChar(20)")]
		public string fone
		{
			get
			{
				return this._fone;
			}
			set
			{
				if ((this._fone != value))
				{
					this._fone = value;
				}
			}
		}
		
		/// <summary>
		/// ie and iest share NVarChar(14), while im below allows 15. Each is stored as text, not as
		/// a number.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ie", DbType="NVarChar(14)")]
		public string ie
		{
			get
			{
				return this._ie;
			}
			set
			{
				if ((this._ie != value))
				{
					this._ie = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_iest", DbType="NVarChar(14)")]
		public string iest
		{
			get
			{
				return this._iest;
			}
			set
			{
				if ((this._iest != value))
				{
					this._iest = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_im", DbType="NVarChar(15)")]
		public string im
		{
			get
			{
				return this._im;
			}
			set
			{
				if ((this._im != value))
				{
					this._im = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cnae", DbType="Int")]
		public System.Nullable<int> cnae
		{
			get
			{
				return this._cnae;
			}
			set
			{
				if ((this._cnae != value))
				{
					this._cnae = value;
				}
			}
		}
		
		/// <summary>
		/// crt is the last column and, like cnae, a nullable int, so a NULL in the result row loads
		/// as null, not zero.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_crt", DbType="Int")]
		public System.Nullable<int> crt
		{
			get
			{
				return this._crt;
			}
			set
			{
				if ((this._crt != value))
				{
					this._crt = value;
				}
			}
		}
	}
}
