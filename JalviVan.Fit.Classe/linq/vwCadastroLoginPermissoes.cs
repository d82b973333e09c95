/*
 * Maps rows of the view dbo.vwCadastroLoginPermissoes to objects for LINQ to SQL. Each row carries
 * a permission record in the cad_ columns, option data in the ace_ columns, and a last-update
 * time. Fields are filled directly through their Storage names, and the setters copy a value only
 * when it differs, without notifying anyone. With no primary key declared, the type is for
 * querying, not for submitting changes through the context.
 */
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq {
	[Table(Name="dbo.vwCadastroLoginPermissoes")]
	public class vwCadastroLoginPermissoes {
		private int _cad_idPermissao;

		/// <summary>
		/// Non-nullable ints read as 0 on a new object, so an unloaded instance cannot be told
		/// apart from a row whose value is 0.
		/// </summary>
		private int _cad_idLogin;
		
		private int _cad_codOpcao;
		
		/// <summary>
		/// The permission value is text of up to 30 characters and is never null in the mapping, so
		/// any numeric value has to be parsed by whoever reads it.
		/// </summary>
		private string _cad_vPermissao;
		
		private int _ace_idOpcao;
		
		private string _ace_descModulo;
		
		private int _ace_codOpcao;
		
		private string _ace_descOpcao;
		
		private string _ace_infOpcao;
		
		private int _ace_tpOpcao;
		
		/// <summary>
		/// Decimal(15,2) keeps two decimal places and up to 13 digits before the point, for example
		/// 1234567890123.45. It is null when the column is null.
		/// </summary>
		private System.Nullable<decimal> _ace_vMax;
		
		/// <summary>
		/// Up to 250 characters and non-null, unlike the optional ace_infOpcao above it.
		/// </summary>
		private string _ace_vPadrao;
		
		private System.DateTime _sys_dUpdate;
		
		public vwCadastroLoginPermissoes() {
		}
		
		[Column(Storage="_cad_idPermissao", DbType="Int NOT NULL")]
		public int cad_idPermissao {
			get {
				return this._cad_idPermissao;
			}
			set {
				if ((this._cad_idPermissao != value)) {
					this._cad_idPermissao = value;
				}
			}
		}
		
		[Column(Storage="_cad_idLogin", DbType="Int NOT NULL")]
		public int cad_idLogin {
			get {
				return this._cad_idLogin;
			}
			set {
				if ((this._cad_idLogin != value)) {
					this._cad_idLogin = value;
				}
			}
		}
		
		[Column(Storage="_cad_codOpcao", DbType="Int NOT NULL")]
		public int cad_codOpcao {
			get {
				return this._cad_codOpcao;
			}
			set {
				if ((this._cad_codOpcao != value)) {
					this._cad_codOpcao = value;
				}
			}
		}
		
		[Column(Storage="_cad_vPermissao", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string cad_vPermissao {
			get {
				return this._cad_vPermissao;
			}
			set {
				if ((this._cad_vPermissao != value)) {
					this._cad_vPermissao = value;
				}
			}
		}
		
		[Column(Storage="_ace_idOpcao", DbType="Int NOT NULL")]
		public int ace_idOpcao {
			get {
				return this._ace_idOpcao;
			}
			set {
				if ((this._ace_idOpcao != value)) {
					this._ace_idOpcao = value;
				}
			}
		}
		
		[Column(Storage="_ace_descModulo", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ace_descModulo {
			get {
				return this._ace_descModulo;
			}
			set {
				if ((this._ace_descModulo != value)) {
					this._ace_descModulo = value;
				}
			}
		}
		
		[Column(Storage="_ace_codOpcao", DbType="Int NOT NULL")]
		public int ace_codOpcao {
			get {
				return this._ace_codOpcao;
			}
			set {
				if ((this._ace_codOpcao != value)) {
					this._ace_codOpcao = value;
				}
			}
		}
		
		[Column(Storage="_ace_descOpcao", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string ace_descOpcao {
			get {
				return this._ace_descOpcao;
			}
			set {
				if ((this._ace_descOpcao != value)) {
					this._ace_descOpcao = value;
				}
			}
		}
		
		[Column(Storage="_ace_infOpcao", DbType="NVarChar(250)")]
		public string ace_infOpcao {
			get {
				return this._ace_infOpcao;
			}
			set {
				if ((this._ace_infOpcao != value)) {
					this._ace_infOpcao = value;
				}
			}
		}
		
		[Column(Storage="_ace_tpOpcao", DbType="Int NOT NULL")]
		public int ace_tpOpcao {
			get {
				return this._ace_tpOpcao;
			}
			set {
				if ((this._ace_tpOpcao != value)) {
					this._ace_tpOpcao = value;
				}
			}
		}
		
		[Column(Storage="_ace_vMax", DbType="Decimal(15,2)")]
		public System.Nullable<decimal> ace_vMax {
			get {
				return this._ace_vMax;
			}
			set {
				// Lifted comparison on Nullable<decimal>: null against null counts as equal and
				// null against a number as different, so setting null over null writes nothing.
				if ((this._ace_vMax != value)) {
					this._ace_vMax = value;
				}
			}
		}
		
		[Column(Storage="_ace_vPadrao", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string ace_vPadrao {
			get {
				return this._ace_vPadrao;
			}
			set {
				if ((this._ace_vPadrao != value)) {
					this._ace_vPadrao = value;
				}
			}
		}
		
		/// <summary>
		/// DateTime NOT NULL maps to a non-nullable DateTime, so a new object holds
		/// DateTime.MinValue until it is loaded.
		/// </summary>
		[Column(Storage="_sys_dUpdate", DbType="DateTime NOT NULL")]
		public System.DateTime sys_dUpdate {
			get {
				return this._sys_dUpdate;
			}
			set {
				if ((this._sys_dUpdate != value)) {
					this._sys_dUpdate = value;
				}
			}
		}
	}
}
