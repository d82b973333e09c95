/*
 * Maps one order-item row into properties using typed Field<T> reads, so each column must already
 * hold exactly the CLR type requested. Unlike the other row models, errors reach the caller
 * instead of leaving a partly filled object.
 */
using System;
using System.Data;

namespace JalviVan.Ecommerce.Controls.Model
{
    public class PedidoItensModel
    {
        public PedidoItensModel(DataRow dataRow)
        {
            // Field<T> with a non-nullable T throws on DBNull. A null in any int, decimal or
            // DateTime column therefore stops mapping there, and the exception reaches the caller. A
            // null row is handled the same way.
            try
            {
                // Field<T> unboxes rather than converts, so a column stored as, say, long or
                // double throws InvalidCastException when read as int or decimal.
                IdItem = dataRow.Field<int>("ped_idItem");
                IdPedido = dataRow.Field<int>("ped_idPedido");
                // ped_indGrupo is read as int?, so it is the only numeric column where DBNull maps
                // to null instead of throwing.
                IndGrupo = dataRow.Field<int?>("ped_indGrupo");
                CodProduto = dataRow.Field<string>("ped_codProduto");
                CodVendedor = dataRow.Field<string>("ped_codVendedor");
                UCom = dataRow.Field<string>("ped_uCom");
                VOrig = dataRow.Field<decimal>("ped_vOrig");
                VUnCom = dataRow.Field<decimal>("ped_vUnCom");
                QCom = dataRow.Field<decimal>("ped_qCom");
                VProd = dataRow.Field<decimal>("ped_vProd");
                DescProduto = dataRow.Field<string>("ped_descProduto");
                DescSetor = dataRow.Field<string>("ped_descSetor");
                IndProc = dataRow.Field<int>("ped_indProc");
                IndEnvio = dataRow.Field<int>("ped_indEnvio");
                IndStatus = dataRow.Field<int>("ped_indStatus");
                InfAdic = dataRow.Field<string>("ped_infAdic");
                Localizacao = dataRow.Field<string>("ped_localizacao");
                DInsert = dataRow.Field<DateTime>("sys_dInsert");
                DUpdate = dataRow.Field<DateTime>("sys_dUpdate");
                DescOpcoes = dataRow.Field<string>("ped_descOpcoes");
            }
            catch { throw; }
        }
        public int IdItem { get; }
        public int IdPedido { get; }
        public int? IndGrupo { get; }
        public string CodProduto { get; }
        public string CodVendedor { get; }
        public string UCom { get; }
        public decimal VOrig { get; }
        /// <summary>
        /// VUnCom and VProd are the only settable properties, so the unit price and the total can
        /// change after mapping while QCom stays fixed. Nothing here keeps VProd equal to VUnCom
        /// times QCom.
        /// </summary>
        public decimal VUnCom { get; set; }
        public decimal QCom { get; }
        public decimal VProd { get; set; }
        public string DescProduto { get; }
        public string DescSetor { get; }
        public int IndProc { get; }
        public int IndEnvio { get; }
        public int IndStatus { get; }
        public string InfAdic { get; }
        public string Localizacao { get; }
        public DateTime DInsert { get; }
        public DateTime DUpdate { get; }
        public string DescOpcoes { get; }

    }
}
