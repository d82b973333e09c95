/*
 * Holds the printer configuration and status that clImpressor shares with its device instances, on
 * top of clPropriedades. Its properties pass each read and write through Converte helpers.
 * RetTpImpressor sorts a model name into ECF or non-fiscal, and clImpressor routes every operation
 * by that result.
 */
using JalviVan.Dispositivos.Impressor.ECF;
using TorleRix.Util;

namespace JalviVan.Dispositivos.Impressor
{
    public class clPropriedadesImpressor : clPropriedades
    {
        private bool emtransacao;
        public bool EmTransacao
        {
            get { return Converte.CBool(emtransacao); }
            set { emtransacao = Converte.CBool(value); }
        }

        public TpImpStatus StatusImpressor { get; set; }

        /// <summary>
        /// This is the model used when none is set, and its type is whatever RetTpImpressor decides
        /// for this string.
        /// </summary>
        public string Impressor { get; set; } = "N_GENERICA";

        public int Colunas
        {
            get { return Converte.CInt(colunas); }
            set { colunas = Converte.CInt(value); }
        }

        /// <summary>
        /// Colunas starts at 64. Ativar hands this value only to the non-fiscal instance.
        /// </summary>
        private int colunas = 64;

        #region Props Impressão

        public string Cabecalho01
        {
            get { return Converte.CString(cabecalho01); }
            set { cabecalho01 = Converte.CString(value); }
        }
        private string cabecalho01 = string.Empty;

        public string Cabecalho02
        {
            get { return Converte.CString(cabecalho02);}
            set { cabecalho02 = Converte.CString(value); }
        }
        private string cabecalho02 = string.Empty;

        public string Rodape01
        {
            get { return Converte.CString(rodape01); }
            set { rodape01 = Converte.CString(value); }
        }
        private string rodape01 = string.Empty;

        public string Rodape02
        {
            get { return Converte.CString(rodape02); }
            set { rodape02 = Converte.CString(value); }
        }
        private string rodape02 = string.Empty;

        #endregion

        #region Metodos

        public static  TpImpressor RetTpImpressor(string xModelo)
        {
            // A model counts as ECF when clImpressorFiscal.RetModeloECF returns anything other
            // than ecfNenhum. Every other string counts as NAOFISCAL.
            return clImpressorFiscal.RetModeloECF(xModelo) != ACBrFramework.ECF.ModeloECF.ecfNenhum ? 
                TpImpressor.ECF : TpImpressor.NAOFISCAL;
        } 

        public void AvisoSonoro(int xBeeps, int xTimeout)
        {
            Impressao.AvisoSonoro(Impressor, Porta, xBeeps, xTimeout);
        } 

        #endregion

        public enum TpImpressor
        {
            ECF = 0,
            NAOFISCAL = 1,
            /// <summary>
            /// An alias with the same value 0 as ECF, so the two compare equal.
            /// </summary>
            TpECF = ECF,
        }

        public enum TpImpStatus
        {
            //Situação interna
            Nao_Inicializada = 0,
            Desconhecido = 1,

            // Impressora esta
            Livre = 2,
            Venda = 3,
            Pagamento = 4,
            Relatorio = 5,
            Bloqueado = 6,
            Requer_Z = 7,
            Requer_X = 8,
        }

        public enum TpDescAcresc
        {
            Acrescimo = 0,
            Desconto = 1,
        }

        public enum TpPerc
        {
            Percentual = 0,
            Valor = 1
        }
    }
}
