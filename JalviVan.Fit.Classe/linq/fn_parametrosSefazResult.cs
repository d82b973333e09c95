/*
 * Maps a single XML column to an XElement, which LINQ to SQL fills through the Storage field.
 */
namespace JalviVan.Fit.Classe.linq
{
	using System.Data.Linq.Mapping;
	using System.Xml.Linq;

	public class fn_parametrosSefazResult
	{

		private System.Xml.Linq.XElement _xml_parametros;

		public fn_parametrosSefazResult()
		{
		}

		/// <summary>
		/// UpdateCheck.Never leaves this column out of optimistic concurrency checks, since SQL
		/// Server cannot compare XML values for equality.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_xml_parametros", DbType="Xml", UpdateCheck=UpdateCheck.Never)]
		public System.Xml.Linq.XElement xml_parametros
		{
			get
			{
				return this._xml_parametros;
			}
			set
			{
				// XElement does not overload !=, so this compares references. A different instance
				// with identical content is still assigned.
				if ((this._xml_parametros != value))
				{
					this._xml_parametros = value;
				}
			}
		}
	}
}
