/*
 * Maps each row of the database view dbo.vwCadastroLoginFuncionarios to one object for LINQ to
 * SQL. A row holds a login id, a user name, a display name, the stored password text, its
 * encryption type as text, and a set of permission strings. Every column names its private field
 * as Storage, so LINQ to SQL fills the fields directly when it loads rows, and the public setters
 * only serve code that builds or edits objects by hand. No column is marked as primary key, so the
 * context can query this type but cannot insert, update or delete through it.
 */
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq {
	/// <summary>
	/// The Name must match the view's schema-qualified name; every query against this type is sent
	/// to that object.
	/// </summary>
	[Table(Name="dbo.vwCadastroLoginFuncionarios")]
	public class vwCadastroLoginFuncionarios {
		/// <summary>
		/// Backing field for the identity column; it is zero until a row is loaded or a value is
		/// set.
		/// </summary>
		private int _usu_idUsuario;

		private string _usu_usuario;

		private string _usu_xNome;

		/// <summary>
		/// Holds the password text exactly as stored; nothing in this class hashes or checks it,
		/// and usu_tpCriptografia records the encryption type alongside it.
		/// </summary>
		private string _usu_senha;

		private string _usu_tpCriptografia;

		/// <summary>
		/// The permission fields from here down are strings of up to 30 characters. The first six
		/// may load as null, while the last four are declared NOT NULL.
		/// </summary>
		private string _usu_permAbrirTerminal;

		private string _usu_permTpDescItem;

		private string _usu_permAcrescItem;

		private string _usu_permDescMaximo;

		private string _usu_permCancItem;

		private string _usu_permCancCupom;

		private string _usu_permReabrirCupom;

		private string _usu_permTransfItem;

		private string _usu_permAlterarTaxa;

		private string _usu_permAlterarCouvert;
		
		/// <summary>
		/// A parameterless constructor lets LINQ to SQL create instances before it writes the
		/// Storage fields.
		/// </summary>
		public vwCadastroLoginFuncionarios() {
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.Always tells LINQ to SQL that the database supplies this
		/// value and that it is read back after inserts and updates.
		/// </summary>
		[Column(Storage="_usu_idUsuario", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int usu_idUsuario {
			get {
				return this._usu_idUsuario;
			}
			set {
				// The setter writes only when the value differs and raises no change notification,
				// so assigning the same id twice has no effect.
				if ((this._usu_idUsuario != value)) {
					this._usu_idUsuario = value;
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false marks the column non-nullable in the mapping. NVarChar(120) is the width
		/// used if the schema is generated from this class.
		/// </summary>
		[Column(Storage="_usu_usuario", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string usu_usuario {
			get {
				return this._usu_usuario;
			}
			set {
				if ((this._usu_usuario != value)) {
					this._usu_usuario = value;
				}
			}
		}
		
		[Column(Storage="_usu_xNome", DbType="NVarChar(120) NOT NULL", CanBeNull=false)]
		public string usu_xNome {
			get {
				return this._usu_xNome;
			}
			set {
				if ((this._usu_xNome != value)) {
					this._usu_xNome = value;
				}
			}
		}
		
		/// <summary>
		/// NVarChar(4000) is the widest fixed NVarChar length; usu_tpCriptografia below uses MAX
		/// instead.
		/// </summary>
		[Column(Storage="_usu_senha", DbType="NVarChar(4000) NOT NULL", CanBeNull=false)]
		public string usu_senha {
			get {
				return this._usu_senha;
			}
			set {
				if ((this._usu_senha != value)) {
					this._usu_senha = value;
				}
			}
		}
		
		[Column(Storage="_usu_tpCriptografia", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string usu_tpCriptografia {
			get {
				return this._usu_tpCriptografia;
			}
			set {
				if ((this._usu_tpCriptografia != value)) {
					this._usu_tpCriptografia = value;
				}
			}
		}
		
		/// <summary>
		/// With no NOT NULL and no CanBeNull=false, this string loads as null when the row has no
		/// value.
		/// </summary>
		[Column(Storage="_usu_permAbrirTerminal", DbType="NVarChar(30)")]
		public string usu_permAbrirTerminal {
			get {
				return this._usu_permAbrirTerminal;
			}
			set {
				if ((this._usu_permAbrirTerminal != value)) {
					this._usu_permAbrirTerminal = value;
				}
			}
		}
		
		[Column(Storage="_usu_permTpDescItem", DbType="NVarChar(30)")]
		public string usu_permTpDescItem {
			get {
				return this._usu_permTpDescItem;
			}
			set {
				if ((this._usu_permTpDescItem != value)) {
					this._usu_permTpDescItem = value;
				}
			}
		}
		
		[Column(Storage="_usu_permAcrescItem", DbType="NVarChar(30)")]
		public string usu_permAcrescItem {
			get {
				return this._usu_permAcrescItem;
			}
			set {
				if ((this._usu_permAcrescItem != value)) {
					this._usu_permAcrescItem = value;
				}
			}
		}
		
		[Column(Storage="_usu_permDescMaximo", DbType="NVarChar(30)")]
		public string usu_permDescMaximo {
			get {
				return this._usu_permDescMaximo;
			}
			set {
				if ((this._usu_permDescMaximo != value)) {
					this._usu_permDescMaximo = value;
				}
			}
		}
		
		[Column(Storage="_usu_permCancItem", DbType="NVarChar(30)")]
		public string usu_permCancItem {
			get {
				return this._usu_permCancItem;
			}
			set {
				if ((this._usu_permCancItem != value)) {
					this._usu_permCancItem = value;
				}
			}
		}
		
		[Column(Storage="_usu_permCancCupom", DbType="NVarChar(30)")]
		public string usu_permCancCupom {
			get {
				return this._usu_permCancCupom;
			}
			set {
				if ((this._usu_permCancCupom != value)) {
					this._usu_permCancCupom = value;
				}
			}
		}
		
		/// <summary>
		/// From this column on, the permissions are declared NOT NULL, so a loaded row carries a
		/// value here, unlike the six above.
		/// </summary>
		[Column(Storage="_usu_permReabrirCupom", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string usu_permReabrirCupom {
			get {
				return this._usu_permReabrirCupom;
			}
			set {
				if ((this._usu_permReabrirCupom != value)) {
					this._usu_permReabrirCupom = value;
				}
			}
		}
		
		[Column(Storage="_usu_permTransfItem", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string usu_permTransfItem {
			get {
				return this._usu_permTransfItem;
			}
			set {
				if ((this._usu_permTransfItem != value)) {
					this._usu_permTransfItem = value;
				}
			}
		}
		
		[Column(Storage="_usu_permAlterarTaxa", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string usu_permAlterarTaxa {
			get {
				return this._usu_permAlterarTaxa;
			}
			set {
				if ((this._usu_permAlterarTaxa != value)) {
					this._usu_permAlterarTaxa = value;
				}
			}
		}
		
		[Column(Storage="_usu_permAlterarCouvert", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string usu_permAlterarCouvert {
			get {
				return this._usu_permAlterarCouvert;
			}
			set {
				if ((this._usu_permAlterarCouvert != value)) {
					this._usu_permAlterarCouvert = value;
				}
			}
		}
	}
}
