/*
 * Declares the WCF service contract for station operations: connectivity checks, sale handoff to
 * the point of sale, calibration, pricing, meter readings and reports. Most operations return
 * their status through out parameters xRetTexto and xRetNumero alongside the result.
 */
using System;
using System.Data;
using System.ServiceModel;
using System.Collections.Generic;
using System.Xml.Linq;
using TorsaNo.Classe.linq;

namespace TorsaNo.Classe.servicos
{
    /// <summary>
    /// Every member carries OperationContract, so each is exposed by the service.
    /// </summary>
    [ServiceContract]
    public interface IPosto
    {
        #region "Diversos Posto"

        [OperationContract]
        int Proc_TesteComunicacao();

        [OperationContract]
        int Proc_TesteComunicacaoConcentrador();

        /// <summary>
        /// Each of these four Guid? operations has a Str twin below with the same outputs that
        /// takes the ids as strings.
        /// </summary>
        [OperationContract]
        string Proc_ArquivoEnvioVendas(Guid? xIdAbastecida, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_ConfirmaEnvioVendaPDV(Guid? xIdAbastecida, Guid? xIdProd, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_CancelaEnvioVendaPDV(Guid? xIdAbastecida, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_AferirAbastecimento(Guid? xIdAbastecida, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string Proc_ArquivoEnvioVendasStr(string xIdAbastecida, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_ConfirmaEnvioVendaPDVStr(string xIdAbastecida, string xIdProd, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_CancelaEnvioVendaPDVStr(string xIdAbastecida, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_AferirAbastecimentoStr(string xIdAbastecida, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_AlterarStatusAutomacao(bool xBloqueiaAutomacao, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarOpAbast(string xBico, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        string LocalizarStatus(out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_AlterarTodosPrecos(string xXmlBicos, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_RecolherEncerrantes(List<string> xLst, out string xRetTexto, out int xRetNumero);

        [OperationContract]
        bool Proc_AbastecimentoPendente(out string xRetTexto, out int xRetNumero);

        [OperationContract]
        DataTable LocalizarEncerrantesFinais(string xWherePersonalizado, int xIdMaster, out string xRetTexto, out int xRetNumero);

        /// <summary>
        /// These XML operations return their result with no out status parameters.
        /// </summary>
        [OperationContract]
        XElement LocalizarVendasPendentes();

        [OperationContract]
        XElement LocalizarUltimosEncerrantes(DateTime xDhAtual);

        [OperationContract]
        XElement Registro_AfericoesNoPeriodo(DateTime xDhInicial, DateTime xDhFinal);

        /// <summary>
        /// Here xRetNumero comes before xRetTexto, the reverse of the other operations.
        /// </summary>
        [OperationContract]
        XElement GerarRelatorios(int xTpRelatorio, bool xTpData, DateTime xDtInicial, DateTime xDtFinal, int xIdProduto, string xLogin, out int xRetNumero, out string xRetTexto);

        #endregion

    }
}
