/*
 * Maps rows of the view dbo.vwImagens for LINQ to SQL queries. Each row gets a type string, a
 * reference, an optional image URL and an optional image id. Two of these columns have spaces in
 * their database names and are mapped by an explicit Name.
 */
using System.Data.Linq.Mapping;
namespace JalviVan.Fit.Classe.linq {
	
	
	[Table(Name="dbo.vwImagens")]
	public class vwImagens {
		
		private string _Tipo;
		
		private string _Referencia;
		
		private string _Url_Imagem;
		
		private System.Nullable<int> _Id_Imagem;
		
		public vwImagens() {
		}
		
		[Column(Storage="_Tipo", DbType="VarChar(13) NOT NULL", CanBeNull=false)]
		public string Tipo {
			get {
				return this._Tipo;
			}
			set {
				if ((this._Tipo != value)) {
					this._Tipo = value;
				}
			}
		}
		
		[Column(Storage="_Referencia", DbType="NVarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Referencia {
			get {
				return this._Referencia;
			}
			set {
				if ((this._Referencia != value)) {
					this._Referencia = value;
				}
			}
		}
		
		/// <summary>
		/// The bracketed Name quotes the column name, space included, in the generated SQL, while
		/// the property uses an underscore in its place.
		/// </summary>
		[Column(Name="[Url Imagem]", Storage="_Url_Imagem", DbType="NVarChar(MAX)")]
		public string Url_Imagem {
			get {
				return this._Url_Imagem;
			}
			set {
				if ((this._Url_Imagem != value)) {
					this._Url_Imagem = value;
				}
			}
		}
		
		[Column(Name="[Id Imagem]", Storage="_Id_Imagem", DbType="Int")]
		public System.Nullable<int> Id_Imagem {
			get {
				return this._Id_Imagem;
			}
			set {
				if ((this._Id_Imagem != value)) {
					this._Id_Imagem = value;
				}
			}
		}
	}
}
