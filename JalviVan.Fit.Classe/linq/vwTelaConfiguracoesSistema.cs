/*
 * Maps rows of the view dbo.vwTelaConfiguracoesSistema for LINQ to SQL. Each row pairs a
 * configuration entry (type, optional cai_idCaixa, config id, code, description and value text)
 * with a group name, a width, three decimal values, a control type, two Zenlenex strings and an
 * order number. Fields are filled through their Storage names, and the setters skip equal values.
 * With no primary key, the context cannot submit changes for this type.
 */
using System.Data.Linq.Mapping;
namespace JalviVan.Fit.Classe.linq {
	
	
	[Table(Name="dbo.vwTelaConfiguracoesSistema")]
	public class vwTelaConfiguracoesSistema {
		
		private int _tpConfig;
		
		/// <summary>
		/// Three columns may be null: this id, cai_descConfig and cai_vConfig. Every other column
		/// is declared NOT NULL.
		/// </summary>
		private System.Nullable<int> _cai_idCaixa;
		
		private int _cai_idConfig;
		
		private int _cai_cod;
		
		private string _cai_descConfig;
		
		/// <summary>
		/// The value is kept as NVarChar(MAX) text, so a number stored here comes back as a string.
		/// </summary>
		private string _cai_vConfig;
		
		private string _cai_xGrupoConfig;
		
		private int _cai_xWidth;
		
		/// <summary>
		/// Decimal(15,4) keeps four decimal places and up to 11 integer digits, for example
		/// 12345678901.2345. Nothing in the class checks that cai_xVmin is at most cai_xVmax.
		/// </summary>
		private decimal _cai_xVmin;
		
		private decimal _cai_xVmax;
		
		private decimal _cai_xAcresc;
		
		private int _cai_xTpControle;
		
		/// <summary>
		/// Both Zenlenex strings are non-null, and the item list, being NVarChar(MAX), is kept as
		/// one unparsed string.
		/// </summary>
		private string _cai_xTpTxtZenlenex;
		
		private string _cai_xItemDropZenlenex;
		
		/// <summary>
		/// Sorting by this order value has to be done in the query, because the mapping imposes no
		/// row order.
		/// </summary>
		private int _cai_xOrdem;
		
		public vwTelaConfiguracoesSistema() {
		}
		
		[Column(Storage="_tpConfig", DbType="Int NOT NULL")]
		public int tpConfig {
			get {
				return this._tpConfig;
			}
			set {
				if ((this._tpConfig != value)) {
					this._tpConfig = value;
				}
			}
		}
		
		/// <summary>
		/// Rows with no id load as null, and the setter's lifted != treats null against null as
		/// unchanged.
		/// </summary>
		[Column(Storage="_cai_idCaixa", DbType="Int")]
		public System.Nullable<int> cai_idCaixa {
			get {
				return this._cai_idCaixa;
			}
			set {
				if ((this._cai_idCaixa != value)) {
					this._cai_idCaixa = value;
				}
			}
		}
		
		[Column(Storage="_cai_idConfig", DbType="Int NOT NULL")]
		public int cai_idConfig {
			get {
				return this._cai_idConfig;
			}
			set {
				if ((this._cai_idConfig != value)) {
					this._cai_idConfig = value;
				}
			}
		}
		
		[Column(Storage="_cai_cod", DbType="Int NOT NULL")]
		public int cai_cod {
			get {
				return this._cai_cod;
			}
			set {
				if ((this._cai_cod != value)) {
					this._cai_cod = value;
				}
			}
		}
		
		[Column(Storage="_cai_descConfig", DbType="NVarChar(60)")]
		public string cai_descConfig {
			get {
				return this._cai_descConfig;
			}
			set {
				if ((this._cai_descConfig != value)) {
					this._cai_descConfig = value;
				}
			}
		}
		
		[Column(Storage="_cai_vConfig", DbType="NVarChar(MAX)")]
		public string cai_vConfig {
			get {
				return this._cai_vConfig;
			}
			set {
				if ((this._cai_vConfig != value)) {
					this._cai_vConfig = value;
				}
			}
		}
		
		[Column(Storage="_cai_xGrupoConfig", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cai_xGrupoConfig {
			get {
				return this._cai_xGrupoConfig;
			}
			set {
				if ((this._cai_xGrupoConfig != value)) {
					this._cai_xGrupoConfig = value;
				}
			}
		}
		
		[Column(Storage="_cai_xWidth", DbType="Int NOT NULL")]
		public int cai_xWidth {
			get {
				return this._cai_xWidth;
			}
			set {
				if ((this._cai_xWidth != value)) {
					this._cai_xWidth = value;
				}
			}
		}
		
		[Column(Storage="_cai_xVmin", DbType="Decimal(15,4) NOT NULL")]
		public decimal cai_xVmin {
			get {
				return this._cai_xVmin;
			}
			set {
				if ((this._cai_xVmin != value)) {
					this._cai_xVmin = value;
				}
			}
		}
		
		[Column(Storage="_cai_xVmax", DbType="Decimal(15,4) NOT NULL")]
		public decimal cai_xVmax {
			get {
				return this._cai_xVmax;
			}
			set {
				if ((this._cai_xVmax != value)) {
					this._cai_xVmax = value;
				}
			}
		}
		
		[Column(Storage="_cai_xAcresc", DbType="Decimal(15,4) NOT NULL")]
		public decimal cai_xAcresc {
			get {
				return this._cai_xAcresc;
			}
			set {
				if ((this._cai_xAcresc != value)) {
					this._cai_xAcresc = value;
				}
			}
		}
		
		[Column(Storage="_cai_xTpControle", DbType="Int NOT NULL")]
		public int cai_xTpControle {
			get {
				return this._cai_xTpControle;
			}
			set {
				if ((this._cai_xTpControle != value)) {
					this._cai_xTpControle = value;
				}
			}
		}
		
		[Column(Storage="_cai_xTpTxtZenlenex", DbType="NVarChar(60) NOT NULL", CanBeNull=false)]
		public string cai_xTpTxtZenlenex {
			get {
				return this._cai_xTpTxtZenlenex;
			}
			set {
				if ((this._cai_xTpTxtZenlenex != value)) {
					this._cai_xTpTxtZenlenex = value;
				}
			}
		}
		
		[Column(Storage="_cai_xItemDropZenlenex", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string cai_xItemDropZenlenex {
			get {
				return this._cai_xItemDropZenlenex;
			}
			set {
				if ((this._cai_xItemDropZenlenex != value)) {
					this._cai_xItemDropZenlenex = value;
				}
			}
		}
		
		[Column(Storage="_cai_xOrdem", DbType="Int NOT NULL")]
		public int cai_xOrdem {
			get {
				return this._cai_xOrdem;
			}
			set {
				if ((this._cai_xOrdem != value)) {
					this._cai_xOrdem = value;
				}
			}
		}
	}
}
