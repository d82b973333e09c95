/*
 * Maps rows of the view dbo.vwFinDados for LINQ to SQL. Each row holds an entry identified by a
 * Guid, a registration id with its document and name, a payment type id and description, an
 * optional account id, issue and due dates, several amounts, a status, and insert and update
 * fields. Values arrive through the private Storage fields, and the setters assign only when the
 * new value differs. No member is marked as primary key, so the context can read rows of this type
 * but cannot submit changes for it.
 */
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq {
	[Table(Name="dbo.vwFinDados")]
	public class vwFinDados {
		/// <summary>
		/// The Guid is non-nullable, but it carries no IsPrimaryKey, so LINQ to SQL does not use it
		/// for identity tracking.
		/// </summary>
		private System.Guid _idFin;

		private int _idCadastro;

		private string _Doc;

		private string _xNome;

		private int _tpCadastro;

		private int _idPag;

		private string _descPag;

		/// <summary>
		/// This int is nullable: rows with no account load as null, and query comparisons on it
		/// need to allow for that.
		/// </summary>
		private System.Nullable<int> _idConta;

		private System.DateTime _dEmi;

		private System.DateTime _dVenc;

		/// <summary>
		/// valor and vFinal are Decimal(15,2), with two decimals and up to 13 integer digits, for
		/// example 1234567890123.45.
		/// </summary>
		private decimal _valor;

		private decimal _vFinal;

		/// <summary>
		/// Decimal(38,2) allows up to 36 integer digits, more than System.Decimal's roughly 28 to
		/// 29 significant digits, so only values within decimal's range can be read into this
		/// field.
		/// </summary>
		private decimal _vPago;

		/// <summary>
		/// Also Decimal(38,2) but nullable, so a null column comes back as a null decimal? rather
		/// than 0.
		/// </summary>
		private System.Nullable<decimal> _vRestante;

		private int _indStatus;

		/// <summary>
		/// These last fields are non-nullable, and the two DateTimes hold DateTime.MinValue on a
		/// new object until a row is loaded.
		/// </summary>
		private int _idInsert;
		
		private System.DateTime _dInsert;
		
		private System.DateTime _dUpdate;
		
		public vwFinDados() {
		}
		
		[Column(Storage="_idFin", DbType="UniqueIdentifier NOT NULL")]
		public System.Guid idFin {
			get {
				return this._idFin;
			}
			set {
				if ((this._idFin != value)) {
					this._idFin = value;
				}
			}
		}
		
		[Column(Storage="_idCadastro", DbType="Int NOT NULL")]
		public int idCadastro {
			get {
				return this._idCadastro;
			}
			set {
				if ((this._idCadastro != value)) {
					this._idCadastro = value;
				}
			}
		}
		
		/// <summary>
		/// The 20-character limit here and the 60-character limit on xNome come only from the
		/// declared DbType; the setter does not trim or check length.
		/// </summary>
		[Column(Storage="_Doc", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Doc {
			get {
				return this._Doc;
			}
			set {
				if ((this._Doc != value)) {
					this._Doc = value;
				}
			}
		}
		
		[Column(Storage="_xNome", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string xNome {
			get {
				return this._xNome;
			}
			set {
				if ((this._xNome != value)) {
					this._xNome = value;
				}
			}
		}
		
		[Column(Storage="_tpCadastro", DbType="Int NOT NULL")]
		public int tpCadastro {
			get {
				return this._tpCadastro;
			}
			set {
				if ((this._tpCadastro != value)) {
					this._tpCadastro = value;
				}
			}
		}
		
		[Column(Storage="_idPag", DbType="Int NOT NULL")]
		public int idPag {
			get {
				return this._idPag;
			}
			set {
				if ((this._idPag != value)) {
					this._idPag = value;
				}
			}
		}
		
		[Column(Storage="_descPag", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string descPag {
			get {
				return this._descPag;
			}
			set {
				if ((this._descPag != value)) {
					this._descPag = value;
				}
			}
		}
		
		[Column(Storage="_idConta", DbType="Int")]
		public System.Nullable<int> idConta {
			get {
				return this._idConta;
			}
			set {
				if ((this._idConta != value)) {
					this._idConta = value;
				}
			}
		}
		
		[Column(Storage="_dEmi", DbType="DateTime NOT NULL")]
		public System.DateTime dEmi {
			get {
				return this._dEmi;
			}
			set {
				if ((this._dEmi != value)) {
					this._dEmi = value;
				}
			}
		}
		
		[Column(Storage="_dVenc", DbType="DateTime NOT NULL")]
		public System.DateTime dVenc {
			get {
				return this._dVenc;
			}
			set {
				if ((this._dVenc != value)) {
					this._dVenc = value;
				}
			}
		}
		
		[Column(Storage="_valor", DbType="Decimal(15,2) NOT NULL")]
		public decimal valor {
			get {
				return this._valor;
			}
			set {
				if ((this._valor != value)) {
					this._valor = value;
				}
			}
		}
		
		[Column(Storage="_vFinal", DbType="Decimal(15,2) NOT NULL")]
		public decimal vFinal {
			get {
				return this._vFinal;
			}
			set {
				if ((this._vFinal != value)) {
					this._vFinal = value;
				}
			}
		}
		
		[Column(Storage="_vPago", DbType="Decimal(38,2) NOT NULL")]
		public decimal vPago {
			get {
				return this._vPago;
			}
			set {
				if ((this._vPago != value)) {
					this._vPago = value;
				}
			}
		}
		
		/// <summary>
		/// Lifted comparison: setting null over a number, or a number over null, writes the field,
		/// while null over null does not.
		/// </summary>
		[Column(Storage="_vRestante", DbType="Decimal(38,2)")]
		public System.Nullable<decimal> vRestante {
			get {
				return this._vRestante;
			}
			set {
				if ((this._vRestante != value)) {
					this._vRestante = value;
				}
			}
		}
		
		[Column(Storage="_indStatus", DbType="Int NOT NULL")]
		public int indStatus {
			get {
				return this._indStatus;
			}
			set {
				if ((this._indStatus != value)) {
					this._indStatus = value;
				}
			}
		}
		
		[Column(Storage="_idInsert", DbType="Int NOT NULL")]
		public int idInsert {
			get {
				return this._idInsert;
			}
			set {
				if ((this._idInsert != value)) {
					this._idInsert = value;
				}
			}
		}
		
		[Column(Storage="_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime dInsert {
			get {
				return this._dInsert;
			}
			set {
				if ((this._dInsert != value)) {
					this._dInsert = value;
				}
			}
		}
		
		[Column(Storage="_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime dUpdate {
			get {
				return this._dUpdate;
			}
			set {
				if ((this._dUpdate != value)) {
					this._dUpdate = value;
				}
			}
		}
	}
}
