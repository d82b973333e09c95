/*
 * Describes one sale or cancellation, with its item lines and payments, in the shape sent to the
 * sales endpoint. The currency code and rate are fixed read-only values on the movement and on
 * each payment, so they are serialized but can never be set. Autorizar turns a cancellation into
 * the sale it cancels, so that both can be sent in order.
 */
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Models
{
    public class MovimentacaoModel
    {
        public string Fecha { get; set; }
        public string Numero { get; set; }
        public decimal DescuentoTotal { get; set; }
        /// <summary>
        /// Nullable, so the surcharge may be absent while the discount total is always present.
        /// </summary>
        public decimal? RecargoTotal { get; set; }
        public string CodigoMoneda { get { return "986"; } }
        public decimal Cotizacion { get { return 1; } }
        public decimal Total { get; set; }
        public bool Cancelacion { get; set; }
        public string DocumentoCliente { get; set; }
        public EnumCodigoCanalVenta CodigoCanalVenta { get; set; }
        public string DescripcionCanalVenta { get; set; }
        public List<DetalheModel> Detalles { get; set; }
        public List<PagoModel> Pagos { get; set; }
        /// <summary>
        /// Used when a cancellation's authorizing sale has no sync record: it clears the flag and
        /// strips dashes from the number, e.g. "12-345" becomes "12345". Numero must not be null.
        /// </summary>
        public void Autorizar()
        {
            Cancelacion = false;
            Numero = Numero.Replace("-", string.Empty);
        }
    }

    public class DetalheModel
    {
        public string CodigoArticulo { get; set; }
        public string CodigoBarras { get; set; }
        public string DescripcionArticulo { get; set; }
        public decimal Cantidad { get; set; }
        public decimal ImporteUnitario { get; set; }
        public decimal Importe { get; set; }
        public decimal Descuento { get; set; }
        public decimal Recargo { get; set; }
        public string ClasificacionDescuento { get; set; }
    }

    public class PagoModel
    {
        public EnumCodigoTipoPago CodigoTipoPago { get; set; }
        public string CodigoMoneda { get { return "986"; } }
        public decimal Importe { get; set; }
        public decimal Cotizacion { get { return 1; } }
        public string DocumentoCliente { get; set; }
        public string Bin { get; set; }
        public string UltimosDigitosTarjeta { get; set; }
        public string CodigoTarjeta { get; set; }
        public string NumeroAutorizacion { get; set; }
        public string CodigoBanco { get; set; }
        public string DescripcionBanco { get; set; }
        public int? CodigoProveedorQR { get; set; }
        public string DetalleFinalizadora { get; set; }
    }
}
