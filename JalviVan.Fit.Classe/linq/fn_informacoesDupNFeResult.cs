/*
 * Holds one row of a LINQ to SQL query result as a plain object with fourteen nullable columns:
 * three Guids, six ints, two DateTime values, two Decimal(15,2) amounts and one string. LINQ to
 * SQL builds it with the empty constructor and writes each private field named by Storage
 * directly. Nothing here is shared or validated. Each getter returns its field, and each setter
 * only skips writing an equal value.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq
{
	/// <summary>
	/// No TableAttribute is present, so the type is a result shape rather than a mapped table. No
	/// ColumnAttribute sets Name, so each property binds to the result column with its own name,
	/// and renaming a property breaks that binding.
	/// </summary>
	public class fn_informacoesDupNFeResult
	{
		
		private System.Nullable<System.Guid> _idMov;
		
		private System.Nullable<System.Guid> _idFatura;
		
		private System.Nullable<System.Guid> _idFaturaPag;
		
		private System.Nullable<int> _idProdutoPag;
		
		private System.Nullable<int> _idPag;
		
		private System.Nullable<int> _idPlano;
		
		private System.Nullable<int> _idConta;
		
		private System.Nullable<int> _tpPag;
		
		private System.Nullable<System.DateTime> _dVenc;
		
		private System.Nullable<decimal> _vPag;
		
		private string _cAut;
		
		private System.Nullable<int> _indStatus;
		
		private System.Nullable<decimal> _vTroco;
		
		private System.Nullable<System.DateTime> _dUpdate;
		
		/// <summary>
		/// LINQ to SQL needs this parameterless constructor to create each row, and all fields
		/// start as null.
		/// </summary>
		public fn_informacoesDupNFeResult()
		{
		}
		
		/// <summary>
		/// Storage makes LINQ to SQL fill _idMov directly when it loads rows, so code added to this
		/// setter would not run for loaded data.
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
				// The lifted != treats two nulls as equal, so setting null over null does nothing.
				// Setting null over a Guid, or one Guid over a different one, assigns.
				if ((this._idMov != value))
				{
					this._idMov = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFatura", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idFatura
		{
			get
			{
				return this._idFatura;
			}
			set
			{
				if ((this._idFatura != value))
				{
					this._idFatura = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idFaturaPag", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idFaturaPag
		{
			get
			{
				return this._idFaturaPag;
			}
			set
			{
				if ((this._idFaturaPag != value))
				{
					this._idFaturaPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idProdutoPag", DbType="Int")]
		public System.Nullable<int> idProdutoPag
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPag", DbType="Int")]
		public System.Nullable<int> idPag
		{
			get
			{
				return this._idPag;
			}
			set
			{
				if ((this._idPag != value))
				{
					this._idPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idPlano", DbType="Int")]
		public System.Nullable<int> idPlano
		{
			get
			{
				return this._idPlano;
			}
			set
			{
				if ((this._idPlano != value))
				{
					this._idPlano = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idConta", DbType="Int")]
		public System.Nullable<int> idConta
		{
			get
			{
				return this._idConta;
			}
			set
			{
				if ((this._idConta != value))
				{
					this._idConta = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tpPag", DbType="Int")]
		public System.Nullable<int> tpPag
		{
			get
			{
				return this._tpPag;
			}
			set
			{
				if ((this._tpPag != value))
				{
					this._tpPag = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dVenc", DbType="DateTime")]
		public System.Nullable<System.DateTime> dVenc
		{
			get
			{
				return this._dVenc;
			}
			set
			{
				if ((this._dVenc != value))
				{
					this._dVenc = value;
				}
			}
		}
		
		/// <summary>
		/// In SQL, Decimal(15,2) allows two decimal places and thirteen integer digits, for example
		/// 1234567890123.45. A C# decimal holds more, so this property does not limit what code
		/// assigns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vPag", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> vPag
		{
			get
			{
				return this._vPag;
			}
			set
			{
				if ((this._vPag != value))
				{
					this._vPag = value;
				}
			}
		}
		
		/// <summary>
		/// The string != compares content, so assigning an equal string held in another instance
		/// keeps the current reference. Null stays distinct from empty.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cAut", DbType="NVarChar(20)")]
		public string cAut
		{
			get
			{
				return this._cAut;
			}
			set
			{
				if ((this._cAut != value))
				{
					this._cAut = value;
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vTroco", DbType="Decimal(15,2)")]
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
		/// The SQL DateTime type starts in year 1753, a narrower range than System.DateTime, so
		/// that column cannot represent DateTime.MinValue.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dUpdate", DbType="DateTime")]
		public System.Nullable<System.DateTime> dUpdate
		{
			get
			{
				return this._dUpdate;
			}
			set
			{
				if ((this._dUpdate != value))
				{
					this._dUpdate = value;
				}
			}
		}
	}
}
