using TorleRix.Util;
using JalviVan.Fit.Classe.linq;
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Xml.Linq;

namespace JalviVan.Fit.Classe.code.ecf
{
    /// <summary>
    /// declaracao da classe publica que guarda as variaveis globais
    /// de acesso ao Cupom Fiscal e Relatorios ECF - PAF
    /// </summary>
    public class clECF
    {
        /// <summary>
        /// 0 on success, 1 on failure; RetTexto then holds the error text.
        /// </summary>
        public int RetNumero { get; set; }
        public string RetTexto { get; set; }
        public string StringConexao { get; set; }

        #region "Cupom Fiscal"

        /// <summary>
        /// Função que retorna o cupom fiscal
        /// </summary>
        /// <param name="xIdMov">id do objeto movimento(id de chave única)</param>
        /// <returns>retorna um cupom fiscal</returns>
        public ff_xmlECF Registro_LocalizarCupom(Guid? xIdMov)
        {
            // Reset first so an earlier call's error does not leak into this one.
            RetNumero = 0;
            RetTexto = String.Empty;
            // Context is not disposed here.
            dbPDVDataContext xDb = new dbPDVDataContext(StringConexao);
            try
            {
                // Takes only the first row; extra rows from the query are ignored.
                var tbxECF = (from tb in xDb.ff_xmlECF(xIdMov)
                              select new ff_xmlECF(tb)).FirstOrDefault();
                //1. verifica se o registro existe
                if (tbxECF == null)
                {
                    // A missing row goes through the generic catch below, so the caller sees null
                    // and RetNumero 1, not an exception.
                    throw new Exception("O Registro não existe ou foi deletado");
                }
                else return tbxECF;
            }
            catch (SqlException ex)
            {
                // SQL errors pass their number to the error text; other errors pass 0.
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(ex.Number, ex.Message, true);
                return null;
            }
            catch (Exception ex)
            {
                RetNumero = 1; RetTexto = ErrosXml.RetornaErro(0, ex.Message, false);
                return null;
            }
        }

        /// <summary>
        /// Estrutura para armazenar as informacoes (string) do cupom fiscal e os pagamentos
        /// </summary>
        public class ff_xmlECF
        {
            /// <summary>
            /// Header, items and payments of the receipt as XML fragments.
            /// </summary>
            private XElement ide;

            public XElement Ide
            {
                get { return ide; }
                set { ide = value; }
            }

            private XElement det;

            public XElement Det
            {
                get { return det; }
                set { det = value; }
            }
            private XElement pag;

            public XElement Pag
            {
                get { return pag; }
                set { pag = value; }
            }

            /// <summary>
            /// Copies the three XML columns from the query row.
            /// </summary>
            public ff_xmlECF(ff_xmlECFResult xtb)
            {
                Ide = xtb.xml_ide;
                Det = xtb.xml_det;
                Pag = xtb.xml_pag;
            }
        }

        #endregion
    }
}
