/*
 * Maps rows of the view dbo.vwConsultaDocs for LINQ to SQL queries. Each row carries document
 * data: an optional status id, a number, series, type and sequence, an issue date-time, operation
 * text, an environment value, status text and an indicator, an XML field, and an insertion time.
 * Storage fields are written directly when rows are loaded, and the setters skip equal values. No
 * primary key is declared, so the type is read through the context rather than changed.
 */
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq {
	[Table(Name="dbo.vwConsultaDocs")]
	public class vwConsultaDocs {
		/// <summary>
		/// This is the only nullable column in the view, held as a Guid? so that rows without a
		/// status id load as null.
		/// </summary>
		private System.Nullable<System.Guid> _mov_idStatus;

		private int _mov_tpStatus;

		private int _mov_nNf;
		
		/// <summary>
		/// A text identifier of up to 47 characters, kept separately from the numeric mov_nNf and
		/// mov_serie.
		/// </summary>
		private string _mov_id;
		
		private int _mov_serie;
		
		private int _mov_tpMov;
		
		private int _mov_nSeq;
		
		/// <summary>
		/// The SQL DateTime type carries no time zone or offset, so the loaded value has no zone
		/// information.
		/// </summary>
		private System.DateTime _mov_dhEmi;
		
		private string _mov_natOp;
		
		private int _mov_tpAmb;
		
		private string _mov_descStatus;
		
		private int _mov_indStatus;
		
		private string _mov_arqXml;
		
		private System.DateTime _sys_dInsert;
		
		public vwConsultaDocs() {
		}
		
		[Column(Storage="_mov_idStatus", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> mov_idStatus {
			get {
				return this._mov_idStatus;
			}
			set {
				// Compares two Guid? values with a lifted !=, so when both are null they count as
				// equal and the field is left alone.
				if ((this._mov_idStatus != value)) {
					this._mov_idStatus = value;
				}
			}
		}
		
		[Column(Storage="_mov_tpStatus", DbType="Int NOT NULL")]
		public int mov_tpStatus {
			get {
				return this._mov_tpStatus;
			}
			set {
				if ((this._mov_tpStatus != value)) {
					this._mov_tpStatus = value;
				}
			}
		}
		
		[Column(Storage="_mov_nNf", DbType="Int NOT NULL")]
		public int mov_nNf {
			get {
				return this._mov_nNf;
			}
			set {
				if ((this._mov_nNf != value)) {
					this._mov_nNf = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false only describes the column. The setter itself does no null check, so a
		/// null assigned in code is stored in the field.
		/// </summary>
		[Column(Storage="_mov_id", DbType="NVarChar(47) NOT NULL", CanBeNull=false)]
		public string mov_id {
			get {
				return this._mov_id;
			}
			set {
				if ((this._mov_id != value)) {
					this._mov_id = value;
				}
			}
		}
		
		[Column(Storage="_mov_serie", DbType="Int NOT NULL")]
		public int mov_serie {
			get {
				return this._mov_serie;
			}
			set {
				if ((this._mov_serie != value)) {
					this._mov_serie = value;
				}
			}
		}
		
		[Column(Storage="_mov_tpMov", DbType="Int NOT NULL")]
		public int mov_tpMov {
			get {
				return this._mov_tpMov;
			}
			set {
				if ((this._mov_tpMov != value)) {
					this._mov_tpMov = value;
				}
			}
		}
		
		[Column(Storage="_mov_nSeq", DbType="Int NOT NULL")]
		public int mov_nSeq {
			get {
				return this._mov_nSeq;
			}
			set {
				if ((this._mov_nSeq != value)) {
					this._mov_nSeq = value;
				}
			}
		}
		
		[Column(Storage="_mov_dhEmi", DbType="DateTime NOT NULL")]
		public System.DateTime mov_dhEmi {
			get {
				return this._mov_dhEmi;
			}
			set {
				if ((this._mov_dhEmi != value)) {
					this._mov_dhEmi = value;
				}
			}
		}
		
		[Column(Storage="_mov_natOp", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string mov_natOp {
			get {
				return this._mov_natOp;
			}
			set {
				if ((this._mov_natOp != value)) {
					this._mov_natOp = value;
				}
			}
		}
		
		[Column(Storage="_mov_tpAmb", DbType="Int NOT NULL")]
		public int mov_tpAmb {
			get {
				return this._mov_tpAmb;
			}
			set {
				if ((this._mov_tpAmb != value)) {
					this._mov_tpAmb = value;
				}
			}
		}
		
		[Column(Storage="_mov_descStatus", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string mov_descStatus {
			get {
				return this._mov_descStatus;
			}
			set {
				if ((this._mov_descStatus != value)) {
					this._mov_descStatus = value;
				}
			}
		}
		
		[Column(Storage="_mov_indStatus", DbType="Int NOT NULL")]
		public int mov_indStatus {
			get {
				return this._mov_indStatus;
			}
			set {
				if ((this._mov_indStatus != value)) {
					this._mov_indStatus = value;
				}
			}
		}
		
		[Column(Storage="_mov_arqXml", DbType="VarChar(1) NOT NULL", CanBeNull=false)]
		public string mov_arqXml {
			get {
				return this._mov_arqXml;
			}
			set {
				if ((this._mov_arqXml != value)) {
					this._mov_arqXml = value;
				}
			}
		}
		
		[Column(Storage="_sys_dInsert", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dInsert {
			get {
				return this._sys_dInsert;
			}
			set {
				if ((this._sys_dInsert != value)) {
					this._sys_dInsert = value;
				}
			}
		}
	}
}
