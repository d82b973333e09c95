/*
 * Maps rows of the view dbo.vwModificadorDados for LINQ to SQL. A row holds an identity id, a
 * description of up to 30 characters, an int value type, and a short text of up to six characters.
 * Fields are filled through Storage, and no primary key is declared, so the type can be read but
 * not changed through the context.
 */
using System.Data.Linq.Mapping;

namespace JalviVan.Fit.Classe.linq {
	[Table(Name="dbo.vwModificadorDados")]
	public class vwModificadorDados {
		private int _mod_idModificador;

		private string _mod_descModificador;

		private int _mod_tpValor;

		private string _mod_tpValorDesc;
		
		public vwModificadorDados() {
		}
		
		/// <summary>
		/// This is a database-generated identity, and AutoSync.Always makes LINQ to SQL read it
		/// back after writes.
		/// </summary>
		[Column(Storage="_mod_idModificador", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int mod_idModificador {
			get {
				return this._mod_idModificador;
			}
			set {
				if ((this._mod_idModificador != value)) {
					this._mod_idModificador = value;
				}
			}
		}
		
		[Column(Storage="_mod_descModificador", DbType="NVarChar(30) NOT NULL", CanBeNull=false)]
		public string mod_descModificador {
			get {
				return this._mod_descModificador;
			}
			set {
				if ((this._mod_descModificador != value)) {
					this._mod_descModificador = value;
				}
			}
		}
		
		[Column(Storage="_mod_tpValor", DbType="Int NOT NULL")]
		public int mod_tpValor {
			get {
				return this._mod_tpValor;
			}
			set {
				if ((this._mod_tpValor != value)) {
					this._mod_tpValor = value;
				}
			}
		}
		
		[Column(Storage="_mod_tpValorDesc", DbType="VarChar(6) NOT NULL", CanBeNull=false)]
		public string mod_tpValorDesc {
			get {
				return this._mod_tpValorDesc;
			}
			set {
				if ((this._mod_tpValorDesc != value)) {
					this._mod_tpValorDesc = value;
				}
			}
		}
	}
}
