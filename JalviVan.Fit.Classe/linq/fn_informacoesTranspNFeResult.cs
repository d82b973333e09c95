/*
 * Maps one result row of seventeen columns, all nullable: two GUIDs, three integers, two
 * three-decimal weights and ten strings. LINQ to SQL creates the object with the parameterless
 * constructor and writes each column into the private field named by Storage. Each setter only
 * compares and assigns, so nothing is validated or derived between fields.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System;


	public class fn_informacoesTranspNFeResult
	{

		private System.Nullable<System.Guid> _idTransp;

		private System.Nullable<System.Guid> _idMov;

		/// <summary>
		/// Unlike the two GUID keys above, this identifier is an integer, and it is still nullable.
		/// </summary>
		private System.Nullable<int> _idCadastro;

		/// <summary>
		/// A nullable int, so a NULL column gives null instead of 0. Null and 0 are kept distinct.
		/// </summary>
		private System.Nullable<int> _modFrete;

		private string _doc;

		private string _xNome;

		private string _ie;

		private string _xEnder;

		private string _xMun;

		private string _uf;

		private string _placa;

		private System.Nullable<int> _qVol;

		private string _esp;

		private string _marca;

		private string _nVol;

		private System.Nullable<decimal> _pesoL;

		private System.Nullable<decimal> _pesoB;

		public fn_informacoesTranspNFeResult()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idTransp", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> idTransp
		{
			get
			{
				return this._idTransp;
			}
			set
			{
				if ((this._idTransp != value))
				{
					this._idTransp = value;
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idCadastro", DbType="Int")]
		public System.Nullable<int> idCadastro
		{
			get
			{
				return this._idCadastro;
			}
			set
			{
				if ((this._idCadastro != value))
				{
					this._idCadastro = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_modFrete", DbType="Int")]
		public System.Nullable<int> modFrete
		{
			get
			{
				return this._modFrete;
			}
			set
			{
				if ((this._modFrete != value))
				{
					this._modFrete = value;
				}
			}
		}

		/// <summary>
		/// Declared NVarChar(20). The setter does not check length or format.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xEnder", DbType="NVarChar(60)")]
		public string xEnder
		{
			get
			{
				return this._xEnder;
			}
			set
			{
				if ((this._xEnder != value))
				{
					this._xEnder = value;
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

		/// <summary>
		/// Declared two characters wide.
		/// </summary>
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
		/// Declared seven characters wide.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_placa", DbType="NVarChar(7)")]
		public string placa
		{
			get
			{
				return this._placa;
			}
			set
			{
				if ((this._placa != value))
				{
					this._placa = value;
				}
			}
		}

		/// <summary>
		/// An integer count, whereas the related column nVol below is mapped as a string of up to
		/// 60 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_qVol", DbType="Int")]
		public System.Nullable<int> qVol
		{
			get
			{
				return this._qVol;
			}
			set
			{
				if ((this._qVol != value))
				{
					this._qVol = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_esp", DbType="NVarChar(60)")]
		public string esp
		{
			get
			{
				return this._esp;
			}
			set
			{
				if ((this._esp != value))
				{
					this._esp = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_marca", DbType="NVarChar(60)")]
		public string marca
		{
			get
			{
				return this._marca;
			}
			set
			{
				if ((this._marca != value))
				{
					this._marca = value;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nVol", DbType="NVarChar(60)")]
		public string nVol
		{
			get
			{
				return this._nVol;
			}
			set
			{
				if ((this._nVol != value))
				{
					this._nVol = value;
				}
			}
		}

		/// <summary>
		/// Decimal(15,3) keeps three fractional digits and up to 12 integer digits, for example
		/// 123456789012.345.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pesoL", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> pesoL
		{
			get
			{
				return this._pesoL;
			}
			set
			{
				if ((this._pesoL != value))
				{
					this._pesoL = value;
				}
			}
		}

		/// <summary>
		/// Same type as the weight above. The code enforces no ordering or relation between the two
		/// weights.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pesoB", DbType="Decimal(15,3)")]
		public System.Nullable<decimal> pesoB
		{
			get
			{
				return this._pesoB;
			}
			set
			{
				if ((this._pesoB != value))
				{
					this._pesoB = value;
				}
			}
		}
	}
}
