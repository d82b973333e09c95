/*
 * Collects a store's fiscal documents for a period, or builds a Sintegra text file, packs the
 * result into one zip, and either saves it through a save dialog or emails it as an attachment.
 * Show resets the filters and proposes a default period, and the two toolbar actions share one
 * path: field validation, Registro_GerarZip, then delivery. Registro_GerarZip decides by the
 * selected tab. On the NFe tab it queries the documents, loads each row's XML separately and names
 * every file from its status. On the other tab it asks Registro_GerarSintegra for the text file.
 * Counters filled during zipping feed the summary message, and loaders, errors and answers all go
 * through Configuracoes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Microsoft.Win32;
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Code;
using TorleRix.Util;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace JalviVan.Fit.Cadastros.Controles
{
    /// <summary>
    /// Lógica interna para RetiradaDocumentos.xaml
    /// </summary>
    public partial class RetiradaDocumentos : UserControl, IKeyDown
    {
        /// <summary>
        /// Title passed to every alert this control raises, so its messages can be told apart from
        /// those of other screens.
        /// </summary>
        private const string TituloTela = "Retirada Documentos Fiscais";

        #region Eventos

        /// <summary>
        /// Signature with no arguments, used by OnFechou, so the host only learns that the control
        /// asked to close.
        /// </summary>
        public delegate void Fechar();
        /// <summary>
        /// Raised by FecharTela, both from the exit button and from Escape; the host decides what
        /// closing means, and nothing happens when no handler is attached.
        /// </summary>
        public event Fechar OnFechou;

        #endregion Eventos

        #region Funcoes Frontend

        /// <summary>
        /// Builds the HTML e-mail body as a template holding the markers {xNome}, {xDocumento},
        /// {xPeriodo}, {xTpArquivos} and {xDestino}. Registro_EnviarEmail swaps each marker with
        /// string.Replace, so renaming a marker here means renaming it there too. Any marker not
        /// replaced would reach the recipient as literal text.
        /// </summary>
        private string Registro_RetornaHTML()
        {
            string xHTML = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">" + Environment.NewLine;
            xHTML = xHTML + "<!DOCTYPE html>" + Environment.NewLine;
            xHTML = xHTML + "<html lang=\"en\" xmlns=\"http://www.w3.org/1999/xhtml\">" + Environment.NewLine;
            xHTML = xHTML + "<head>" + Environment.NewLine;
            xHTML = xHTML + "    <style>" + Environment.NewLine;
            xHTML = xHTML + "        body{" + Environment.NewLine;
            xHTML = xHTML + "            font-family:'Century Gothic',Verdana;" + Environment.NewLine;
            xHTML = xHTML + "            margin:0px;" + Environment.NewLine;
            xHTML = xHTML + "            padding:0px;" + Environment.NewLine;
            xHTML = xHTML + "        }" + Environment.NewLine;
            xHTML = xHTML + "        .tdTitulo {" + Environment.NewLine;
            xHTML = xHTML + "            font-size: 18px;" + Environment.NewLine;
            xHTML = xHTML + "            font-weight: bold;" + Environment.NewLine;
            xHTML = xHTML + "            background: #1962a9;" + Environment.NewLine;
            xHTML = xHTML + "            color:#FFF;" + Environment.NewLine;
            xHTML = xHTML + "        }" + Environment.NewLine;
            xHTML = xHTML + "        .tdEsquerda {" + Environment.NewLine;
            xHTML = xHTML + "            background: #cae5ff;" + Environment.NewLine;
            xHTML = xHTML + "            color: #34597d;" + Environment.NewLine;
            xHTML = xHTML + "             width:250px;" + Environment.NewLine;
            xHTML = xHTML + "        }" + Environment.NewLine;
            xHTML = xHTML + "        .tdDireita {" + Environment.NewLine;
            xHTML = xHTML + "            width: 500px;" + Environment.NewLine;
            xHTML = xHTML + "            background: #F5F5F5;" + Environment.NewLine;
            xHTML = xHTML + "        }" + Environment.NewLine;
            xHTML = xHTML + "        .LinkDownload { " + Environment.NewLine;
            xHTML = xHTML + "            background: #1962a9; " + Environment.NewLine;
            xHTML = xHTML + "            cursor: pointer; " + Environment.NewLine;
            xHTML = xHTML + "            border: 1px solid #ccc; " + Environment.NewLine;
            xHTML = xHTML + "            text-align: center; " + Environment.NewLine;
            xHTML = xHTML + "            color: #fff; " + Environment.NewLine;
            xHTML = xHTML + "            font-weight: bold; " + Environment.NewLine;
            xHTML = xHTML + "            width: 500px;" + Environment.NewLine;
            xHTML = xHTML + "        }" + Environment.NewLine;
            xHTML = xHTML + "        .LinkDownload:hover { " + Environment.NewLine;
            xHTML = xHTML + "            background: #ff713a; " + Environment.NewLine;
            xHTML = xHTML + "        }" + Environment.NewLine;
            xHTML = xHTML + "        .Link { " + Environment.NewLine;
            xHTML = xHTML + "            color: #fff; " + Environment.NewLine;
            xHTML = xHTML + "            text-decoration: none; " + Environment.NewLine;
            xHTML = xHTML + "            display: block;  " + Environment.NewLine;
            xHTML = xHTML + "        } " + Environment.NewLine;
            xHTML = xHTML + "    </style>" + Environment.NewLine;
            xHTML = xHTML + "</head>" + Environment.NewLine;
            xHTML = xHTML + "<body>" + Environment.NewLine;
            // The fixed table width and word-break let long values, such as a list of recipients,
            // wrap inside the cell.
            xHTML = xHTML + "    <table style=\"width: 689px;word-break:break-all; \" cellpadding=\"5\" border=\"0\" cellspacing=\"2\">" + Environment.NewLine;
            xHTML = xHTML + "        <tr>" + Environment.NewLine;
            xHTML = xHTML + "            <td colspan=\"2\" class=\"tdTitulo\">" + Environment.NewLine;
            xHTML = xHTML + "                Envio de Documento Fiscal" + Environment.NewLine;
            xHTML = xHTML + "            </td>" + Environment.NewLine;
            xHTML = xHTML + "        </tr>" + Environment.NewLine;
            xHTML = xHTML + "        <tr>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdEsquerda\">Razão Social</td>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdDireita\">{xNome}</td>" + Environment.NewLine;
            xHTML = xHTML + "        </tr>" + Environment.NewLine;
            xHTML = xHTML + "        <tr>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdEsquerda\">CPF/CNPJ</td>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdDireita\">{xDocumento}</td>" + Environment.NewLine;
            xHTML = xHTML + "        </tr>" + Environment.NewLine;
            xHTML = xHTML + "        <tr>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdEsquerda\">Período</td>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdDireita\">{xPeriodo}</td>" + Environment.NewLine;
            xHTML = xHTML + "        </tr>" + Environment.NewLine;
            xHTML = xHTML + "        <tr>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdEsquerda\">Documentos Enviados</td>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdDireita\">{xTpArquivos}</td>" + Environment.NewLine;
            xHTML = xHTML + "        </tr>" + Environment.NewLine;
            xHTML = xHTML + "        <tr>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdEsquerda\">Destino</td>" + Environment.NewLine;
            xHTML = xHTML + "            <td class=\"tdDireita\">{xDestino}</td>" + Environment.NewLine;
            xHTML = xHTML + "        </tr>" + Environment.NewLine;
            xHTML = xHTML + "    </table>" + Environment.NewLine;
            xHTML = xHTML + "    <img class=\"imgZenlenex\" height=\"30\" src=\"https://cdn.example/style/sistema/logo_escuro.png\" />" + Environment.NewLine;
            xHTML = xHTML + "</body>" + Environment.NewLine;
            xHTML = xHTML + "</html>" + Environment.NewLine;

            return xHTML;
        }

        #endregion Funcoes Frontend

        #region Funcoes Principal

        /// <summary>
        /// Entry point the host calls to present the control. It clears every field, loads the
        /// default recipient from store configuration and proposes a full-month date range.
        /// </summary>
        public void Show()
        {
            // Gives the control focus before clearing, so the keyboard handling in
            // ManipulaTeclaForm has a focused element to start from.
            this.Focus();

            Registro_LimparTela();

            Classe.code.clConfiguracao.Loja_Configuracao xConfig = new Classe.code.clConfiguracao.Loja_Configuracao();
            xConfig.StringConexao = Configuracoes.StringConexao;
            xConfig.Id_LojaMaster = Configuracoes.Id_Loja;
            xConfig.Id_Master = Configuracoes.Id_Master;

            // Looks up store configuration entry 127. The e-mail box is filled only when RetNumero
            // reports 0, and is left empty otherwise.
            xConfig.Registro_LocalizarCod(127);
            txtEmail.Text = xConfig.RetNumero == 0 ? xConfig.VConfig : string.Empty;

            // Chooses which month the range covers: -1 means the previous month, and 0 (from day
            // 21 onward) means the current month. For example, on day 15 the range is the whole
            // previous month, and on day 25 it is the current month.
            int xMes = -1;
            if (DateTime.Today.Day > 20) xMes = 0;

            // Start date is always day 01 of the chosen month, formatted dd/MM/yyyy.
            txtDtInicial.Text = "01/" + DateTime.Today.AddMonths(xMes).ToString("MM/yyyy");
            // End date is the chosen month's day count from DateTime.DaysInMonth, so a 30-day
            // month ends on 30 and February of a leap year ends on 29.
            txtDtFinal.Text = DateTime.DaysInMonth(DateTime.Today.AddMonths(xMes).Year, DateTime.Today.AddMonths(xMes).Month) + "/" + DateTime.Today.AddMonths(xMes).ToString("MM/yyyy");
        }

        /// <summary>
        /// Empties every filter field and then sets the default process with a delay. Show calls it
        /// before filling the date and e-mail defaults, so those defaults are not wiped.
        /// </summary>
        private void Registro_LimparTela()
        {
            txtDtInicial.Text = string.Empty;
            txtDtFinal.Text = string.Empty;
            txtNumInicial.Text = string.Empty;
            txtNumFinal.Text = string.Empty;
            cmbProcessos.Text = string.Empty;
            txtEmail.Text = string.Empty;

            //Configura a seleção padrão do combo de processo após o carregamento da tela
            DispatcherTimer xTimer = new DispatcherTimer();
            // Waits 100 ms before setting the index, so the combo already has its items when the
            // selection is applied.
            xTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            xTimer.Tick += (s, e) =>
            {
                // Index 3 is the case that Registro_PesquisarDocumentos leaves in its default
                // branch, so by default no status filter is added to the query.
                cmbProcessos.SelectedIndex = 3;
                ((DispatcherTimer)s).Stop();
            };
            xTimer.Start();
        }

        /// <summary>
        /// Builds the zip in memory and reports, through four counters, how many files fell into
        /// each summary group. Returns null after it has already shown a message, so callers only
        /// hide the loader and stop. Every file is kept in three lists at the same index (path
        /// inside the zip, text content, binary flag), and the lists are turned into arrays for
        /// Zip.ComprimirVariosArquivos.
        /// </summary>
        private byte[] Registro_GerarZip(out int xAut, out int xCanc, out int xInconsist, out int xOutros)
        {
            // The out counters are set before the try block because the catch path also returns,
            // and C# needs them assigned on every exit.
            xAut = 0;
            xCanc = 0;
            xOutros = 0;
            xInconsist = 0;
            try
            {
                string xArqXml = string.Empty;

                DataTable xDocs = null;

                List<string> xNomeArquivo = new List<string>();
                List<string> xConteudoArquivos = new List<string>();
                List<bool> xConteudoBinario = new List<bool>();

                // The selected tab picks the source. The NFe tab queries stored documents, and any
                // other tab produces the single Sintegra file.
                if (NFe.IsSelected)
                {
                    // A null result covers both "no rows" and a failed query. On a failed query
                    // Registro_PesquisarDocumentos has already shown its own alert, so this alert
                    // follows it.
                    xDocs = Registro_PesquisarDocumentos();
                    if (xDocs == null)
                    {
                        Configuracoes.MostrarMensagem(TituloTela, "Não foi encontrado nenhum documento para os filtros informados.", Mensagem.TpMensagem.Alerta);
                        return null;
                    }

                    foreach (DataRow xRow in xDocs.Rows)
                    {
                        // The search result does not carry the document XML, so each row's
                        // mov_arqXml column is overwritten with the XML fetched by insert date and
                        // status id. This is one extra query per row.
                        xRow["mov_arqXml"] = Registro_RetornarDocumento(Converte.ToDate(xRow["sys_dInsert"], false), Converte.ToGuid(xRow["mov_idStatus"]));
                    }
                }
                else
                {
                    // Registro_GerarSintegra throws when the user declines or leaves the month
                    // empty. The catch below turns that exception into an alert, and this method
                    // returns null.
                    xArqXml = Registro_GerarSintegra();
                    if (string.IsNullOrEmpty(xArqXml))
                    {
                        Configuracoes.MostrarMensagem(TituloTela, "Período de apuração do sintegra não gerou retorno.", Mensagem.TpMensagem.Alerta);
                        return null;
                    }

                    // The Sintegra file sits under a Sintegra folder in the zip, named with
                    // today's date, for example sintegra_ followed by yyyyMMdd and .txt.
                    xNomeArquivo.Add("\\Sintegra\\sintegra_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
                    xConteudoArquivos.Add(xArqXml);
                    xConteudoBinario.Add(false);
                    // The Sintegra file counts toward the group the summary labels as processing
                    // files.
                    xOutros++;
                }

                if (xDocs != null)
                {
                    foreach (DataRow xDoc in xDocs.Rows)
                    {
                        string xXMLDoc = Converte.ParseString(xDoc["mov_arqXml"]);
                        // Rows whose XML holds the <empty/> element, checked after removing spaces
                        // so "<empty />" also matches, are left out of the zip and out of every
                        // counter.
                        if (!xXMLDoc.Replace(" ", "").Contains("<empty/>"))
                        {
                            // mov_id is the default file key. Two SAT status cases below may
                            // replace it with the infCFe Id read from the XML.
                            string xChave = xDoc["mov_id"].ToString();
                            string xDesc = string.Empty;
                            // Turns the numeric status into the suffix used in the file name. A
                            // row with id K and status NFCeAut becomes K-NFCeAut.xml.
                            switch (Converte.CInt(xDoc["mov_tpStatus"]))
                            {
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvNFe:
                                    xDesc = "EnvNFe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.NFeAut:
                                    xDesc = "NFeAut";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.NFeDen:
                                    xDesc = "NFeDen";
                                    break;

                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvCanc:
                                    xDesc = "EnvCanc";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CancAut:
                                    xDesc = "CancAut";
                                    break;

                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvInut:
                                    xDesc = "EnvInut";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.InutAut:
                                    xDesc = "InutAut";
                                    break;

                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvCCe:
                                    // Correction letters can have several events for one document,
                                    // so the sequence number enters the suffix. With mov_nSeq 2
                                    // this gives Seq2-EnvCCe, and two letters for the same note do
                                    // not end up with the same name.
                                    xDesc = "Seq" + xDoc["mov_nSeq"].ToString() + "-EnvCCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CCeAut:
                                    xDesc = "Seq" + xDoc["mov_nSeq"].ToString() + "-CCeAut";
                                    break;

                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.DigNFCe:
                                    xDesc = "DigNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvNFCe:
                                    xDesc = "EnvNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.SolAutNFCe:
                                    xDesc = "SolAutNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.transNFCe:
                                    xDesc = "transNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.ArqAssiNFCe:
                                    xDesc = "ArqAssiNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.VerSitNFCe:
                                    xDesc = "VerSitNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.NFCeAut:
                                    xDesc = "NFCeAut";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.NFCeRej:
                                    xDesc = "NFCeRej";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.NFCeDen:
                                    xDesc = "NFCeDen";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.ContAutNFCe:
                                    xDesc = "ContAutNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.ContAutRejNFCe:
                                    xDesc = "ContAutRejNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.ContAutManuNFCe:
                                    xDesc = "ContAutManuNFCe";
                                    break;

                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvCancNFCe:
                                    // NFC-e cancellation and inutilization statuses reuse the NF-e
                                    // suffixes EnvCanc, CancAut, EnvInut and InutAut. The file
                                    // name alone does not tell the two models apart; only the
                                    // folder from RetornaDescricaoTipo does.
                                    xDesc = "EnvCanc";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CancAutNFCe:
                                    xDesc = "CancAut";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.ContCancNFCe:
                                    xDesc = "ContCancNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.RejCancNFCe:
                                    xDesc = "RejCancNFCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.ContRejCancNFCe:
                                    xDesc = "ContRejCancNFCe";
                                    break;

                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvInutNFCe:
                                    xDesc = "EnvInut";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.InutAutNFCe:
                                    xDesc = "InutAut";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.ContInutAutNFCe:
                                    xDesc = "ContInutAut";
                                    break;

                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvCCeNFCe:
                                    xDesc = "Seq" + xDoc["mov_nSeq"].ToString() + "-EnvCCe";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CCeAutNFCe:
                                    xDesc = "Seq" + xDoc["mov_nSeq"].ToString() + "-CCeAut";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CCeNegNFCe:
                                    xDesc = "Seq" + xDoc["mov_nSeq"].ToString() + "-CCeNeg";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CCeErroNFCe:
                                    xDesc = "Seq" + xDoc["mov_nSeq"].ToString() + "-CCeErro";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CCeDupNFCe:
                                    xDesc = "Seq" + xDoc["mov_nSeq"].ToString() + "-CCeDup";
                                    break;

                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EntradaFiltro:
                                    xDesc = "Entrada";
                                    break;

                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.DigSatCFe:
                                    xDesc = "DigSat";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.SolAutSatCFe:
                                    xDesc = "SolAutSat";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvSatCFe:
                                    xDesc = "EnvSat";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.SatCFeAut:
                                    xDesc = "SatAut";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.SatCFeRej:
                                    xDesc = "SatRej";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.EnvCancSatCFe:
                                    xDesc = "EnvCancSat";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CancSatCFe:
                                    xDesc = "CancSat";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CancIgnoSatCFe:
                                    xDesc = "CancIgnoSat";
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.InconsSatCFe:
                                    xDesc = "InconsSat";
                                    break;

                                // Any status not listed, including a non-numeric value that
                                // Converte.CInt maps to an unlisted number, ends with the suffix
                                // Orc.
                                default:
                                    xDesc = "Orc";
                                    break;
                            }

                            // Groups the file for the summary message. Only NFCeAut and SatCFeAut
                            // count as authorized, and only the three cancellation statuses listed
                            // count as cancelled. Every other status, including NFeAut, adds to
                            // xOutros.
                            switch (Converte.ToInt(xDoc["mov_tpStatus"]))
                            {
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.NFCeAut:
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.SatCFeAut:
                                    xAut++;
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CancAutNFCe:
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CancAut:
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CancSatCFe:
                                    xCanc++;
                                    break;
                                case (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.InconsSatCFe:
                                    xInconsist++;
                                    break;
                                default:
                                    xOutros++;
                                    break;
                            }

                            if (!xNomeArquivo.Contains(xChave + "-" + xDesc + ".xml"))
                            {
                                string xTpMovimento;

                                // For SAT cancellations whose XML mentions chCanc, the file key
                                // becomes the Id attribute of the first infCFe element, so the
                                // file carries the key found in that XML rather than the database
                                // id.
                                if (Converte.ToInt(xDoc["mov_tpStatus"]) == (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.CancSatCFe &&
                                    xXMLDoc.Contains("chCanc"))
                                {
                                    try
                                    {
                                        XElement xRoot = XElement.Parse(xXMLDoc);
                                        // First() throws when no infCFe element with an Id exists,
                                        // and so does XElement.Parse on malformed XML. Either way
                                        // the catch falls back to mov_id.
                                        xChave = xRoot.Descendants("infCFe").Attributes("Id").First().Value;
                                    }
                                    catch
                                    {
                                        xChave = xDoc["mov_id"].ToString();
                                    }
                                }
                                else if (Converte.CInt(xDoc["mov_tpStatus"]) == (int)Classe.code.clMovimentacao.Movimentacao_Status.TpStatusNFe.InconsSatCFe &&
                                         xXMLDoc.Contains("chCanc"))
                                {
                                    try
                                    {
                                        // An inconsistency XML that mentions chCanc but has no
                                        // assinaturaQRCODE is skipped with continue. That leaves
                                        // the try block and moves to the next row, so no file is
                                        // added for it.
                                        if (!xXMLDoc.Contains("assinaturaQRCODE")) continue;

                                        XElement xRoot = XElement.Parse(xXMLDoc);
                                        xChave = xRoot.Descendants("infCFe").Attributes("Id").First().Value;
                                    }
                                    catch
                                    {
                                        xChave = xDoc["mov_id"].ToString();
                                    }
                                }

                                // Passes the first two digits of the status code to get the folder
                                // name for the movement type. A status of 1032 passes 10. A status
                                // with fewer than two characters throws in Substring, which
                                // reaches the outer catch and cancels the whole zip.
                                xTpMovimento = clMovimentacao.RetornaDescricaoTipo(Converte.ToInt(xDoc["mov_tpStatus"].ToString().Substring(0, 2)), false, true, "semPrefixo");

                                // Files are grouped by register and then by movement type. The
                                // register number is mov_serie minus 100, so serie 101 lands under
                                // "PDV - 1".
                                xNomeArquivo.Add("PDV - " + (Converte.ToInt(xDoc["mov_serie"]) - 100).ToString() + "\\" + xTpMovimento + "\\" + xChave + "-" + xDesc + ".xml");
                                xConteudoArquivos.Add(xXMLDoc);
                                xConteudoBinario.Add(false);
                            }
                        }
                    }
                }

                // The arrays keep the lists' order, so name, content and flag for each file stay
                // aligned by index. Every entry is marked as text, not binary.
                return Zip.ComprimirVariosArquivos(xNomeArquivo.ToArray(), xConteudoArquivos.ToArray(), xConteudoBinario.ToArray());
            }
            catch (Exception ex)
            {
                // Any exception in this method, including the ones Registro_GerarSintegra throws
                // on purpose, becomes an alert. The null return tells the caller to stop.
                Configuracoes.MostrarMensagem(TituloTela, ex.Message, Mensagem.TpMensagem.Alerta);
                return null;
            }
        }

        /// <summary>
        /// Save action: validates the filters, builds the zip under a loader, asks where to save,
        /// writes the bytes and shows the four counters as a summary.
        /// </summary>
        private void Registro_BaixarDocumento()
        {
            try
            {
                if (!Registro_VerificarCampos()) return;

                // The loader stays up while Registro_GerarZip runs the queries, which may be one
                // per document.
                Configuracoes.MostrarCarregando("Baixar Arquivos", "Aguarde enquanto juntamos os arquivos fiscais");

                int xAut, xCanc, xInconsist, xOutros;

                byte[] xArqZip = Registro_GerarZip(out xAut, out xCanc, out xInconsist, out xOutros);
                if (xArqZip == null)
                {
                    Configuracoes.OcultarCarregando();
                    return;
                }

                // The loader is hidden before the save dialog opens, so the dialog is not covered.
                // The finally block hides it again, which covers the exception path.
                Configuracoes.OcultarCarregando();

                SaveFileDialog xSave = new SaveFileDialog();
                // The filter offers only .zip files, and the dialog opens on the user's desktop.
                xSave.Filter = "Arquivo Zipado | *.zip";
                xSave.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                // ShowDialog returns a nullable bool. Only true (the user confirmed) writes the
                // file; cancelling drops the zip without a message.
                if (xSave.ShowDialog() == true)
                {
                    // WriteAllBytes overwrites any existing file at the chosen path.
                    File.WriteAllBytes(xSave.FileName, xArqZip);

                    Configuracoes.MostrarMensagem("Baixar Arquivos", "Arquivo Salvo na Pasta '" + xSave.FileName + "'. Resumo dos Arquivos Salvos: \n\n" +
                                                                     "XMLs Autorizados: " + xAut.ToString() + "\n" +
                                                                     "XMLs Cancelados: " + xCanc.ToString() + "\n" +
                                                                     "XMLs de Inconsistência: " + xInconsist.ToString() + "\n" +
                                                                     "Arquivos de Processamentos: " + xOutros.ToString(), Mensagem.TpMensagem.Sucesso);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Ocorreu um erro ao retirar os documentos fiscais. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// E-mail action: validates filters and recipient, builds the zip, fills the HTML template
        /// with store data and the period, writes the zip to disk and sends it as an attachment.
        /// Any failure, including a send reply without the success text, ends in one alert, and the
        /// finally block always hides the loader.
        /// </summary>
        private void Registro_EnviarEmail()
        {
            try
            {
                if (!Registro_VerificarCampos()) return;

                // The recipient is checked before the loader appears, so an empty field only gives
                // an alert and returns focus to the box.
                if (String.IsNullOrWhiteSpace(txtEmail.Text))
                {
                    Configuracoes.MostrarMensagem("Envio de E-mail", "Informe o destinatário.", Mensagem.TpMensagem.Alerta);
                    txtEmail.Focus();
                    return;
                }

                Configuracoes.MostrarCarregando("Envio de E-mail", "Aguarde enquanto juntamos os arquivos fiscais e enviamos o e-mail");

                int xAut, xCanc, xInconsist, xOutros;

                // When the zip comes back null, Registro_GerarZip has already alerted. The early
                // return still passes through finally, which hides the loader.
                byte[] xArqZip = Registro_GerarZip(out xAut, out xCanc, out xInconsist, out xOutros);
                if (xArqZip == null)
                {
                    return;
                }

                // The recipient text is used both as the send address and as the Destino line of
                // the body.
                String xDestino = Converte.CString(txtEmail.Text);

                Classe.code.clConfiguracao.Loja_Dados xLoja = new Classe.code.clConfiguracao.Loja_Dados();
                xLoja.StringConexao = Configuracoes.StringConexao;
                xLoja.Id_LojaMaster = Configuracoes.Id_Loja;
                xLoja.Id_Master = Configuracoes.Id_Master;
                xLoja.IdLoja = Configuracoes.Id_Loja;

                // Loads the current store by IdLoja so its name and CPF/CNPJ can fill the template
                // and the subject line.
                xLoja.Registro_LocalizarID();

                //Envia o email com os XMLs
                string xHTML = Registro_RetornaHTML();
                // Each marker is replaced once by value, so the order of these Replace calls does
                // not matter.
                xHTML = xHTML.Replace("{xNome}", xLoja.XNome);
                xHTML = xHTML.Replace("{xDocumento}", Funcoes.FormataDocumento(xLoja.Doc));

                // When both dates are filled, the period reads "start à end". The end date is
                // formatted first and embedded in the format string of the start date. Otherwise
                // the period shows the coupon number range typed by the user.
                if (txtDtFinal.Text.Length > 0 && txtDtInicial.Text.Length > 0)
                    xHTML = xHTML.Replace("{xPeriodo}", Converte.CDate(txtDtInicial.Text).ToString("dd/MM/yyyy à " + Converte.CDate(txtDtFinal.Text).ToString("dd/MM/yyyy")));
                else
                    xHTML = xHTML.Replace("{xPeriodo}", "Cupom " + txtNumInicial.Text + " à " + txtNumFinal.Text);

                // This list of document kinds is fixed text. It is the same whichever tab or
                // process was selected.
                xHTML = xHTML.Replace("{xTpArquivos}", "Autorizados, Cancelados, Inutilizados, Denegados, Cartas de Correções, Sintegra");
                xHTML = xHTML.Replace("{xDestino}", xDestino);

                // SMTP host, account, password, port and SSL setting come from this configuration
                // object, and its Email is used as both sender and login.
                var xJson = Code.clEmissaoFiscal.EmailCupom.JsonConfigEmail();

                // The attachment goes through a file because EnviarEmail takes file paths. The
                // folder is created under the log location on first use.
                string xPath = Path.Combine(Log.LocalLog, "ArquivosFiscais");
                if (!Directory.Exists(xPath)) { Directory.CreateDirectory(xPath); }

                // The file name carries a timestamp to the second, so sends in different seconds
                // do not overwrite each other.
                string xFilePath = Path.Combine(xPath, "ArqFiscal" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".zip");

                File.WriteAllBytes(xFilePath, xArqZip);

                // The attachment is given the display name ArquivosFiscais.zip, whatever the
                // timestamped name on disk.
                String xRetorno = TorleRix.Util.Email.EnviarEmail(xJson.Email,
                                                                           "Arquivos do PDV",
                                                                           xDestino,
                                                                           "",
                                                                           "Documentos Fiscais - " + xLoja.XNome,
                                                                           xHTML,
                                                                           new string[] { xFilePath },
                                                                           new string[] { "ArquivosFiscais.zip" },
                                                                           xJson.SMTP,
                                                                           xJson.Email,
                                                                           xJson.Senha,
                                                                           xJson.PortaSSL,
                                                                           xJson.SSL);
                // Success is detected only by the returned text containing "com Sucesso". Any
                // other reply is raised as an error and shown through the catch below.
                if (!xRetorno.Contains("com Sucesso"))
                {
                    // Adds the attachment size in megabytes with two significant digits: 1,572,864
                    // bytes gives 1.5 and 3,145,728 bytes gives 3.
                    throw new Exception(xRetorno + " - Tamanho do Anexo: " + ((xArqZip.Length / (decimal)1024) / (decimal)1024).ToString("G2") + " MB");
                }

                Configuracoes.MostrarMensagem("Baixar Arquivos", "Email enviado com Sucesso. Resumo dos Arquivos Salvos: \n\n" +
                                                                 "XMLs Autorizados: " + xAut.ToString() + "\n" +
                                                                 "XMLs Cancelados: " + xCanc.ToString() + "\n" +
                                                                 "XMLs de Inconsistência: " + xInconsist.ToString() + "\n" +
                                                                 "XMLs de Processamentos: " + xOutros.ToString(), Mensagem.TpMensagem.Sucesso);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Ocorreu um erro ao retirar os documentos fiscais. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
            finally
            {
                Configuracoes.OcultarCarregando();
            }
        }

        /// <summary>
        /// Shared guard for both actions. It checks the date range and then the note-number range,
        /// and a false from either validator stops the caller before any query or zip work.
        /// </summary>
        private bool Registro_VerificarCampos()
        {
            if (!Configuracoes.ValidarDataInicialFinal(txtDtInicial, txtDtFinal, true, TituloTela, "")) return false;
            if (!Configuracoes.ValidarNumeroInicialFinal(txtNumInicial, txtNumFinal, false, TituloTela, "número da nota")) return false;

            return true;
        }

        /// <summary>
        /// Builds the SQL filter as a chain of fragments, each starting with " AND ", for the
        /// document query. Returns null both on failure (after an alert) and when nothing matches,
        /// so the caller cannot tell the two apart.
        /// </summary>
        private DataTable Registro_PesquisarDocumentos()
        {
            StringBuilder xWhere = new StringBuilder();

            int xNumInicial = Converte.ToInt(txtNumInicial.Text);
            int xNumFinal = Converte.ToInt(txtNumFinal.Text);
            // The number range is used only when the start number is above zero. A blank or zero
            // start ignores both number fields.
            if (xNumInicial > 0)
            {
                xWhere.Append(" AND mov_nNf BETWEEN " + xNumInicial + " AND " + xNumFinal + "");
            }

            // The date range is always applied and covers whole days, from 00:00:00 on the first
            // day to 23:59:59 on the last, in yyyy-MM-dd form.
            xWhere.Append(" AND mov_dhEmi BETWEEN '" + Converte.ToDate(txtDtInicial.Text, false).ToString("yyyy-MM-dd") + " 00:00:00'" +
                          " AND '" + Converte.ToDate(txtDtFinal.Text, false).ToString("yyyy-MM-dd") + " 23:59:59' ");

            // Each of the first three process options limits the query to its own list of status
            // codes. Index 3, the default set in Registro_LimparTela, and any other index add no
            // status filter.
            switch (cmbProcessos.SelectedIndex)
            {
                case 0:
                    xWhere.Append(" AND mov_tpStatus IN (1032,2032,1034,2034,7032,7096) ");
                    break;
                case 1:
                    xWhere.Append(" AND mov_tpStatus IN (1040,2040,1041,2041,7041,7096) ");
                    break;
                case 2:
                    xWhere.Append(" AND mov_tpStatus IN (1051,2051,1052,2052) ");
                    break;
                default: break;
            }

            // Whatever the process, only movements of types 10, 20 and 70 are returned.
            xWhere.Append(" AND mov_tpMov IN (10, 20, 70) ");

            Classe.code.clMovimentacao.Movimentacao_Status xMov = new Classe.code.clMovimentacao.Movimentacao_Status();
            xMov.StringConexao = Configuracoes.StringConexao;
            xMov.Id_LojaMaster = Configuracoes.Id_Loja;

            // Results come sorted by note number, so files are added to the zip in that order.
            var xResult = xMov.Registro_Consulta_Docs(xWhere.ToString(), " mov_nNf ASC ", 0);
            // RetNumero 1 marks a failed query. The alert carries RetTexto from the query object.
            if (xMov.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Não foi possível realizar a consulta dos documentos. Detalhe: " + xMov.RetTexto, Mensagem.TpMensagem.Alerta);
                return null;
            }
            else if (xResult == null || xResult.Rows.Count == 0) return null; /* Sem Registros */

            return xResult;
        }

        /// <summary>
        /// Fetches one document's XML by the row's insert date and status id, and puts an XML
        /// declaration in front of it. It returns an empty string on a failed query, on no result,
        /// or when turning the result into text throws. Registro_GerarZip stores that value in the
        /// row's mov_arqXml column.
        /// </summary>
        private string Registro_RetornarDocumento(DateTime xDataInsert, Guid? xIdStatus)
        {
            Classe.code.clMovimentacao.Movimentacao_Status xMov = new Classe.code.clMovimentacao.Movimentacao_Status();
            xMov.StringConexao = Configuracoes.StringConexao;
            xMov.Id_LojaMaster = Configuracoes.Id_Loja;

            // Passes the insert date together with the status id, as Registro_Consulta_ArqXml
            // requires.
            var xResult = xMov.Registro_Consulta_ArqXml(xDataInsert, xIdStatus.Value);
            if (xMov.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem(TituloTela, "Não foi possível realizar a consulta dos documentos. Detalhe: " + xMov.RetTexto, Mensagem.TpMensagem.Alerta);
                return string.Empty;
            }
            else if (xResult == null) return string.Empty; /* Sem Registros */
            else
            {
                try
                {
                    // The declaration is prefixed because the stored result is turned into text
                    // without one, so each zipped file starts as a standalone XML document.
                    return "<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xResult.ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Produces the Sintegra text for one month after the user confirms a warning about what
        /// the file leaves out. Declining, or an empty month field, throws, and Registro_GerarZip
        /// turns that into an alert. A failed generation returns null, which the caller reports as
        /// an empty result.
        /// </summary>
        private string Registro_GerarSintegra()
        {
            // Only the answer "Sim" continues. Any other answer, including closing the prompt,
            // cancels through an exception.
            if (Configuracoes.MostrarMensagem("Arquivo Sintegra", "Atenção, o arquivo sintegra do PDV Local NÃO GERA AS MOVIMENTAÇÕES DE ENTRADA. Este processo foi feito apenas para integração entre sistemas (Quantidade em Estoque e Movimentos de Saída). Deseja continuar mesmo assim?", Mensagem.TpMensagem.Pergunta) != "Sim")
            {
                throw new Exception("Operação cancelada pelo usuário");
            }

            if (String.IsNullOrEmpty(txtDSintegra.Text)) throw new Exception("Não informado a data de apuração do sintegra");

            // The field holds month and year. Prefixing "01/" gives the first day, so
            // "03/2024"-style input becomes the 1st of that month at midnight.
            DateTime xDataInicial = Converte.ToDate("01/" + txtDSintegra.Text, false);
            // The end of the period is the last day of the same month at 23:59:59, for example the
            // 30th for a 30-day month.
            DateTime xDataFinal = new DateTime(xDataInicial.Year, xDataInicial.Month, DateTime.DaysInMonth(xDataInicial.Year, xDataInicial.Month), 23, 59, 59);

            DateTime? xDataInventario = null;

            // The inventory date is optional. When given, it is moved to the last second of its
            // month, and when left empty, null is passed. Unchecking cbRegistro74 empties this
            // field.
            if (!String.IsNullOrEmpty(txtDInventario.Text))
            {
                DateTime xDataInventarioAux = Converte.ToDate("01/" + txtDInventario.Text, false);
                xDataInventario = new DateTime(xDataInventarioAux.Year, xDataInventarioAux.Month, DateTime.DaysInMonth(xDataInventarioAux.Year, xDataInventarioAux.Month), 23, 59, 59);
            }

            // Unchecked or indeterminate boxes both count as false through GetValueOrDefault.
            bool xZerarImposto = cbZerarImpostos.IsChecked.GetValueOrDefault();
            bool xZerarOutros = cbZerarOutros.IsChecked.GetValueOrDefault();

            Classe.code.clMovimentacao.Movimentacao_Status xMov = new Classe.code.clMovimentacao.Movimentacao_Status();
            xMov.StringConexao = Configuracoes.StringConexao;
            xMov.Id_LojaMaster = Configuracoes.Id_Loja;
            string xConteudoArq = xMov.Registro_GerarSintegra(xDataInicial, xDataFinal, xDataInventario, xZerarImposto, xZerarOutros);
            // RetNumero 1 marks a failed generation. Null here leads Registro_GerarZip to its "no
            // return" alert.
            if (xMov.RetNumero == 1) return null;

            return xConteudoArq;
        }

        /// <summary>
        /// Moves focus to a field inside this control and then notifies the host through OnFechou,
        /// if anyone is subscribed.
        /// </summary>
        private void FecharTela()
        {
            txtNumFinal.Focus();
            OnFechou?.Invoke();
        }

        #endregion Funcoes Principal

        #region Funcoes e Teclas de Atalho

        /// <summary>
        /// Keyboard handler the host forwards keys to. Enter moves focus forward like Tab, Escape
        /// closes, and any other key is left unhandled for the host.
        /// </summary>
        public void ManipulaTeclaForm(System.Windows.Input.KeyEventArgs xEvTecla)
        {
            if (xEvTecla.Key == Key.Return)
            {
                // Cria um nova requisição pra mudar o foco para o proximo controle
                TraversalRequest tRequest = new TraversalRequest(FocusNavigationDirection.Next);
                // When nothing inside the window has keyboard focus, the cast yields null and
                // Enter only marks the key as handled.
                UIElement keyboardFocus = Keyboard.FocusedElement as UIElement;
                if (keyboardFocus != null)
                {
                    keyboardFocus.MoveFocus(tRequest);
                }

                // Marking Enter as handled keeps it from also reaching the focused control or the
                // host.
                xEvTecla.Handled = true;
            }
            else if (xEvTecla.Key == Key.Escape)
            {
                // Escape takes the same close path as the exit button.
                FecharTela();

                xEvTecla.Handled = true;
            }
        }

        #endregion Funcoes e Teclas de Atalho

        #region Dispositivos

        public void Registro_Display()
        {
            if (Code.clDispositivos.Display.ModeloDisplay == Dispositivos.Display.clDisplay.TpModeloDisplay.Virtual)
            {
            }
        }

        #endregion Dispositivos

        /// <summary>
        /// Loads the controls declared in the XAML; every other member reads those fields, so
        /// nothing here may run before InitializeComponent.
        /// </summary>
        public RetiradaDocumentos()
        {
            InitializeComponent();
        }

        #region Eventos Toolbar

        /// <summary>
        /// Save button runs the validated zip-and-save flow.
        /// </summary>
        private void BtnBaixar_Click(object sender, RoutedEventArgs e)
        {
            Registro_BaixarDocumento();
        }

        /// <summary>
        /// Exit button closes through FecharTela, the same path as Escape.
        /// </summary>
        private void BtnSair_Click(object sender, RoutedEventArgs e)
        {
            FecharTela();
        }

        /// <summary>
        /// E-mail button runs the validated zip-and-send flow.
        /// </summary>
        private void BtnEnviarEmail_Click(object sender, RoutedEventArgs e)
        {
            Registro_EnviarEmail();
        }

        #endregion Eventos Toolbar

        #region Eventos Personalizado

        /// <summary>
        /// Turns the inventory month field on or off with the checkbox. Turning it off clears the
        /// text, so Registro_GerarSintegra then passes no inventory date.
        /// </summary>
        private void CheckBoxRegistro74_Checked(object sender, RoutedEventArgs e)
        {
            // The cast of IsChecked assumes the checkbox is never in the indeterminate state; a
            // null value there would throw.
            if ((bool)cbRegistro74.IsChecked)
            {
                txtDInventario.IsReadOnly = false;
                txtDInventario.IsEnabled = true;
            }
            else
            {
                txtDInventario.Text = string.Empty;
                txtDInventario.IsReadOnly = true;
                txtDInventario.IsEnabled = false;
            }
        }

        /// <summary>
        /// Puts the cursor on the main field of the tab just selected: the e-mail box for NFe and
        /// the month field for Sintegra.
        /// </summary>
        private void tcNavegacao_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // A short-lived thread waits 50 ms and then returns to the UI thread through the
                // Dispatcher, so the focus call runs after the tab change has been processed.
                Thread xTh = new Thread(() =>
                {
                    Thread.Sleep(50);
                    // BeginInvoke is needed because WPF controls may only be touched on the thread
                    // that owns them, not on the background thread.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        if (NFe.IsSelected)
                        {
                            txtEmail.Focus();
                        }
                        if (Sintegra.IsSelected)
                        {
                            txtDSintegra.Focus();
                        }
                    }));
                });
                // The empty catch also swallows any failure to start the thread, so a tab change
                // never raises an error from here.
                xTh.Start();
            }
            catch
            {
            }
        }

        #endregion Eventos Personalizado
    }
}
