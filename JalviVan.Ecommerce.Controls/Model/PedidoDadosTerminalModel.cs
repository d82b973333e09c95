/*
 * Maps one order row from the terminal into read-only properties. Numeric and date columns go
 * through Converte, and text columns go through ToString, so a DBNull text column becomes an empty
 * string. Mapping failures are swallowed, not reported.
 */
using SeltaTix.Shared.Util;
using System;
using System.Data;

namespace JalviVan.Ecommerce.Controls.Model
{
    public class PedidoDadosTerminalModel
    {
        public PedidoDadosTerminalModel(DataRow dataRow)
        {
            // A null row yields an object with every property at its default: zero for numbers,
            // null for strings and nullable values, and DateTime.MinValue for dates.
            if (dataRow == null)
                return;
            // Columns are read in this order, and the first exception ends the mapping, so every
            // later property keeps its default. For example, a row without ped_indStatus still has
            // IdPedido through InfAdic filled, but IndStatus is 0 and everything from DInsert
            // onward stays at its default.
            try
            {
                IdPedido = Converte.ToInt(dataRow["ped_idPedido"]);
                NroComanda = dataRow["ped_nroComanda"].ToString();
                // The table number and the client count stay nullable, unlike IdPedido and
                // IndStatus, which go through the non-nullable ToInt.
                NroMesa = Converte.ToIntNullable(dataRow["ped_nroMesa"]);
                NroClientes = Converte.ToIntNullable(dataRow["ped_nroClientes"]);
                CodVendedor = dataRow["ped_codVendedor"].ToString();
                DocCliente = dataRow["ped_docCliente"].ToString();
                NomeCliente = dataRow["ped_xNomeCliente"].ToString();
                InfAdic = dataRow["ped_infAdic"].ToString();

                IndStatus = Converte.ToInt(dataRow["ped_indStatus"]);

                DInsert = Converte.ToDate(dataRow["sys_dInsert"]);
                DUpdate = Converte.ToDate(dataRow["sys_dUpdate"]);

                SID = dataRow["SID"].ToString();
                SIDC = dataRow["SIDC"].ToString();
                VProd = Converte.ToDecimal(dataRow["ped_vProd"]);
                QCom = Converte.ToDecimal(dataRow["ped_qCom"]);
                QtdItens = Converte.ToInt(dataRow["ped_qtdItens"]);
                VPrePag = Converte.ToDecimal(dataRow["ped_vPrePag"]);
                DInsertItem = Converte.ToDate(dataRow["ped_dInsertItem"]);
                DUltAlteracao = Converte.ToDate(dataRow["ped_ultAlteracao"]);
                DReabertura = Converte.ToDateNullable(dataRow["ped_dReabertura"]);
            }
            catch {; }
        }
        public int IdPedido { get; }
        public string NroComanda { get; }
        public int? NroMesa { get; }
        public int? NroClientes { get; }
        public string CodVendedor { get; }
        public string DocCliente { get; }
        public string NomeCliente { get; }
        public string InfAdic { get; }

        public int IndStatus { get; }

        public DateTime DInsert { get; }
        public DateTime DUpdate { get; }

        public string SID { get; }
        public string SIDC { get; }
        public decimal VProd { get; }
        public decimal QCom { get; }
        public int QtdItens { get; }
        public decimal VPrePag { get; }
        public DateTime DInsertItem { get; }
        public DateTime DUltAlteracao { get; }
        public DateTime? DReabertura { get; }
    }
}
