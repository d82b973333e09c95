/*
 * Maps one promotion read from the promotions endpoint: title, type, author, validity range,
 * per-ticket limit, and details whose conditions and benefits are lists of items with quantities
 * and articles.
 */
using System;
using System.Collections.Generic;

namespace JalviVan.Fit.Code.Integracoes.Scanntech.Models
{
    public class PromocaoModel
    {
        public int Id { get; set; }
        public string Titulo { get; set; }
        public string Descripcion { get; set; }
        public EnumTpPromocao ProxyTipo { get; set; }
        /// <summary>
        /// Tipo is the string form of ProxyTipo. Reading it gives the enum member name, and writing
        /// it parses the value with Enum.Parse, which is case-sensitive and throws for a null or
        /// unknown name.
        /// </summary>
        public string Tipo { get { return Enum.GetName(typeof(EnumTpPromocao), this.ProxyTipo); } set { this.ProxyTipo = (EnumTpPromocao)Enum.Parse(typeof(EnumTpPromocao), value); } }
        public DetalhesModel Detalles { get; set; }
        public AutorModel Autor { get; set; }
        public string VigenciaDesde { get; set; }
        public string VigenciaHasta { get; set; }
        public int LimitePromocionesPorTicket { get; set; }
    }

    public class AutorModel
    {
        public string Descripcion { get; set; }
    }

    public class DetalhesModel
    {
        public CondicaoModel Condiciones { get; set; }
        public BeneficioModel Beneficios { get; set; }
        /// <summary>
        /// Price, discount and pay amounts are nullable, so a promotion can carry any of them or
        /// none.
        /// </summary>
        public decimal? Precio { get; set; }
        public decimal? Descuento { get; set; }
        public decimal? Paga { get; set; }
    }

    public class CondicaoModel
    {
        public List<ItemModel> Items { get; set; }
    }

    public class BeneficioModel
    {
        public List<ItemModel> Items { get; set; }
    }

    public class ItemModel
    {
        public decimal Cantidad { get; set; }
        public List<ArtigosModel> Articulos { get; set; }
    }

    public class ArtigosModel
    {
        public string CodigoBarras { get; set; }
        public string Nombre { get; set; }
    }
}
