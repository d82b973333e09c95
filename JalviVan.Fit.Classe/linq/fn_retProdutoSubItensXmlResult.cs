/*
 * Holds one result row of a LINQ to SQL mapped function, exposing its two XML columns,
 * xml_prodSubItens and xml_modificadores, as XElement properties over private backing fields.
 */
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace JalviVan.Fit.Classe.linq
{
    public class fn_retProdutoSubItensXmlResult
    {

        private XElement _xml_prodSubItens;

        private XElement _xml_modificadores;

        public fn_retProdutoSubItensXmlResult()
        {
        }

        /// <summary>
        /// Storage names the backing field, so LINQ to SQL can fill it directly while materializing
        /// rows; UpdateCheck.Never leaves this column out of optimistic concurrency checks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_xml_prodSubItens", DbType = "Xml", UpdateCheck = UpdateCheck.Never)]
        public System.Xml.Linq.XElement xml_prodSubItens
        {
            get
            {
                return this._xml_prodSubItens;
            }
            set
            {
                // XElement's != compares references, so an element with identical content but a
                // different instance still replaces the field.
                if ((this._xml_prodSubItens != value))
                {
                    this._xml_prodSubItens = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_xml_modificadores", DbType = "Xml", UpdateCheck = UpdateCheck.Never)]
        public System.Xml.Linq.XElement xml_modificadores
        {
            get
            {
                return this._xml_modificadores;
            }
            set
            {
                if ((this._xml_modificadores != value))
                {
                    this._xml_modificadores = value;
                }
            }
        }
    }
}
