/*
 * Routes keyboard input to whichever panel this control is showing and prints payment receipts.
 * ManipulaTeclaForm reads this.Tag as shared state that names the active panel, then either
 * handles the key itself or forwards it to a confirmation panel's own handler.
 * ImpressaoComprovante picks a printer and gets the receipt text from RetornaComprovante. It reads
 * per-payment copy counts from PagFidelidade.xml, prints the system copies and then one TEF
 * receipt per distinct IdFaturaTef. Registro_RetXmlPagamentoComprovante builds Pagamento elements
 * using the IdPag and IdFaturaTef names that the printing step reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel.Channels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using TorleRix.Util;
using JalviVan.Dispositivos;
using JalviVan.Dispositivos.Impressor;
using JalviVan.Fit.Code;
using JalviVan.Fit.Style;
using CyveLix.Master.Code;

namespace JalviVan.Fit.Controls
{
    public partial class BaixaContasCarteira : UserControl
    {
        /// <summary>
        /// The filter panel, the transaction grid and the main list handle keys here. The three
        /// confirmation panels get the event forwarded and decide on Handled themselves.
        /// </summary>
        public void ManipulaTeclaForm(KeyEventArgs xEvTecla)
        {
            if (this.Tag == BrdFiltros)
            {
                if (xEvTecla.Key == Key.Escape)
                {
                    BtnCancelar_Click(null, null);
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Up)
                {
                    // Up is not marked handled, so default WPF key processing still runs after
                    // focusing the card search box.
                    txtBuscaCartao.Focus();
                }
                else if (xEvTecla.Key == Key.Right || xEvTecla.Key == Key.Tab)
                {
                    if (RdTodos.IsChecked.Value)
                    {
                        RdVencido.IsChecked = true;
                    }
                    else if (RdVencido.IsChecked.Value)
                    {
                        RdAVencer.IsChecked = true;
                    }
                    else if (RdAVencer.IsChecked.Value)
                    {
                        RdOutros.IsChecked = true;
                    }
                    else if (RdOutros.IsChecked.Value)
                    {
                        if (txtDataInicial.IsFocused)
                        {
                            txtDataFinal.Focus();
                        }
                        else if (txtDataFinal.IsFocused)
                        {
                            RdTodos.IsChecked = true;
                        }
                    }
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Left)
                {
                    if (RdTodos.IsChecked.Value)
                    {
                        RdOutros.IsChecked = true;
                    }
                    else if (RdVencido.IsChecked.Value)
                    {
                        RdTodos.IsChecked = true;
                    }
                    else if (RdAVencer.IsChecked.Value)
                    {
                        RdVencido.IsChecked = true;
                    }
                    else if (RdOutros.IsChecked.Value)
                    {
                        RdAVencer.IsChecked = true;
                    }
                    xEvTecla.Handled = true;
                }
                else if (xEvTecla.Key == Key.Return)
                {
                    BtnAplicar_Click(null, null);
                    xEvTecla.Handled = true;
                }
            }
            else if (this.Tag == ConfirmacaoValoresContasCarteira)
            {
                this.ConfirmacaoValoresContasCarteira.ManipulaTeclaForm(xEvTecla);
            }
            else if (this.Tag == ConfirmacaoValoresContasCarteira_V2)
            {
                this.ConfirmacaoValoresContasCarteira_V2.ManipulaTeclaForm(xEvTecla);
            }
            else if (this.Tag == GridTransacao)
            {
                // The transaction grid reacts only to Escape and leaves the event unhandled.
                if (xEvTecla.Key == Key.Escape)
                {
                    BtCancelarTransacaoAtual_Click(null, null);
                }
            }
            else if (this.Tag == this.ConfirmacaoEstornoCarteira)
            {
                this.ConfirmacaoEstornoCarteira.ManipulaTeclaForm(xEvTecla);
            }
            else
            {
                if (xEvTecla.Key == Key.Escape)
                {
                    BtnSair_Click(null, null);
                }
                else if (xEvTecla.Key == Key.Up || xEvTecla.Key == Key.Down)
                {
                    // Up and Down move through the history list when it is visible, otherwise
                    // through the invoice list.
                    if (ScrollHistorico.Visibility == Visibility.Visible)
                        Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollHistorico, GridScrollHistorico, xEvTecla.Key, this, true, 0);
                    else
                        Code.Configuracoes.Grid_PDV.ManipulaRegistrosGrid(ScrollFaturas, GridScrollFaturas, xEvTecla.Key, this, true, 0);
                }
                else if (xEvTecla.Key == Key.Space)
                {
                    // The invoice grid's Tag is passed as the sender to the selection handler. A
                    // null Tag means there is nothing to act on.
                    if (GridScrollFaturas.Tag != null)
                    {
                        btnSelecaoFatura_Click(GridScrollFaturas.Tag, null);
                    }
                }
                else if (xEvTecla.Key == Key.F1 && BtnPagar.Visibility == Visibility.Visible)
                {
                    BtnPagar_Click(null, null);
                }
                else if (xEvTecla.Key == Key.H)
                {
                    BtnHistorico_Click(null, null);
                }
                else if (xEvTecla.Key == Key.I)
                {
                    BtnImprimir_Click(null, null);
                }
                else if (xEvTecla.Key == Key.F)
                {
                    BtnFiltros_Click(null, null);
                }
                else if (xEvTecla.Key == Key.T && BtnTodos.Visibility == Visibility.Visible)
                {
                    BtnTodos_Click(null, null);
                }
                else if (xEvTecla.Key == Key.Delete && ScrollHistorico.Visibility == Visibility.Visible)
                {
                    // The history grid's Tag is cast to a Button whose Content is a Grid, and that
                    // grid's child at index 1 becomes the sender for cancelling. The row layout
                    // must keep that child at that position.
                    if (GridScrollHistorico.Tag != null)
                        btnCancelarPagamento_Click(((GridScrollHistorico.Tag as Button).Content as Grid).Children[1], null);
                }
                // Every key reaching the main list is marked handled, including keys with no
                // action, so none of them gets default processing.
                xEvTecla.Handled = true;
            }
        }

        /// <summary>
        /// Builds one Pagamento element. IdFaturaTef is added only when it has a value, because
        /// ImpressaoComprovante uses the element's presence to decide whether TEF receipts are
        /// printed.
        /// </summary>
        private XElement Registro_RetXmlPagamentoComprovante(Guid? xIdPagFin, Guid? xIdFaturaTef, int xIdFormaPag, string xFormaPag, decimal xValor, decimal xJuros, decimal xValorDescAcres, int xSequencial, string xHistorico, string xInstrucoesPagamento)
        {
            XElement xRetorno = new XElement("Pagamento");
            // IdPagFin is always written. A null value yields an empty element rather than no
            // element.
            xRetorno.Add(new XElement("IdPagFin", xIdPagFin));
            if (xIdFaturaTef.HasValue)
                xRetorno.Add(new XElement("IdFaturaTef", xIdFaturaTef));
            xRetorno.Add(new XElement("IdPag", xIdFormaPag));
            xRetorno.Add(new XElement("DescPag", xFormaPag));
            xRetorno.Add(new XElement("Valor", xValor));
            xRetorno.Add(new XElement("Juros", xJuros));
            xRetorno.Add(new XElement("DescAcresc", xValorDescAcres));
            xRetorno.Add(new XElement("NSeq", xSequencial));
            xRetorno.Add(new XElement("Historico", xHistorico));
            xRetorno.Add(new XElement("InstrucoesPagamento", xInstrucoesPagamento));
            return xRetorno;
        }

        private void ImpressaoComprovante(TpTransacao xTpTransacao, XElement xPagamentos, XElement xFaturas)
        {
            // This is the suffix for the outer error message. It changes to " TEF" once TEF
            // printing starts, so the alert tells which stage failed.
            string xTextoErroMenssagem = " de Pagamento";
            try
            {
                // The thermal printer is preferred and the ECF is the fallback. Both may be
                // absent, leaving xImp null.
                clDispositivos.Impressora xImp = clDispositivos.ImpressoraTermica;
                if (xImp == null)
                    xImp = clDispositivos.ImpressoraECF;

                bool xCancelamento = false;
                // Transaction types other than Venda and Estorno leave xCancelamento false.
                switch (xTpTransacao)
                {
                    case TpTransacao.Venda:
                        xCancelamento = false;
                        break;
                    case TpTransacao.Estorno:
                        xCancelamento = true;
                        break;
                }

                // The result is an empty string when no printer was found.
                string xComprovante = RetornaComprovante(xImp, xCancelamento, xPagamentos, xFaturas);

                // Leitura do Arquivo 'PagFidelidade.xml'
                int xViaComprovanteSistema = -1;
                // Both counts start at -1 to mean "not configured", which is distinct from a
                // configured 0 that suppresses printing.
                int xViaComprovanteTef = -1;
                try
                {
                    string xPagFidelidade_xml = Path.Combine(Funcoes.CurrentDirectory, "PagFidelidade.xml");
                    if (File.Exists(xPagFidelidade_xml))
                    {
                        XElement xPagFid = XElement.Load(xPagFidelidade_xml);
                        // Each payment's IdPag is matched against the id attribute of the PagDados
                        // entries. The loop stops at the first payment that matches, so only that
                        // entry's counts apply. Example: payments with IdPag 3 and 5, where only 5
                        // has viasSistema="1" viasTef="0", give 1 system copy and 0 TEF copies.
                        foreach (XElement xPag in xPagamentos.Elements("Pagamento"))
                        {
                            int xIdFormaPag = Converte.CIntElement(xPag.Element("IdPag"));
                            XElement xPagDados = xPagFid.Elements("PagDados").Where(x => Converte.CInt(x.Attribute("id")?.Value) == xIdFormaPag).FirstOrDefault();
                            if (xPagDados != null)
                            {
                                int xViaSistema = Converte.CInt(xPagDados.Attribute("viasSistema")?.Value);
                                int xViaTef = Converte.CInt(xPagDados.Attribute("viasTef")?.Value);
                                if (xViaSistema > xViaComprovanteSistema)
                                    xViaComprovanteSistema = xViaSistema;
                                if (xViaTef > xViaComprovanteTef)
                                    xViaComprovanteTef = xViaTef;

                                break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure to read the file only raises an alert. Printing continues with the
                    // default counts below.
                    Code.Configuracoes.MostrarMensagem("Impressão Comprovante", "Erro ao Carregar xml de Configuração 'PagFidelidade.xml'. Detalhe: " + ex.Message, Mensagem.TpMensagem.Alerta);
                }
                // The defaults are 2 system copies and 1 TEF copy. They apply when the file is
                // missing, no payment matches, or loading failed.
                if (xViaComprovanteSistema == -1)
                    xViaComprovanteSistema = 2;
                if (xViaComprovanteTef == -1)
                    xViaComprovanteTef = 1;

                // A system copy count of zero or less skips the system receipt, but TEF receipts
                // are still handled below.
                if (xViaComprovanteSistema > 0)
                {
                    // A non-ECF printer receives the raw text on its port together with the copy
                    // count. The ECF instead gets the text formatted as "GENERICO" and printed
                    // once as a management report, without using the copy count.
                    if (xImp != null && xImp != clDispositivos.ImpressoraECF)
                    {
                        Impressao.ImprimirPorta(xImp.Impressor.Impressor, xComprovante, xImp.Impressor.Porta, xViaComprovanteSistema);
                    }
                    else if (xImp != null && xImp == clDispositivos.ImpressoraECF)
                    {
                        xComprovante = Impressao.RetornaImpressao("GENERICO", xComprovante);
                        xImp.Impressor.RelatorioGerencial(xComprovante);
                    }
                }

                try
                {
                    // TEF printing happens only if at least one payment carries an IdFaturaTef
                    // element.
                    if (xPagamentos.Elements("Pagamento").Where(x => x.Element("IdFaturaTef") != null).Any())
                    {
                        xTextoErroMenssagem = " TEF";
                        // Grouping by TEF id prints each TEF transaction once, even when several
                        // payments share it. Groups whose key has no value are skipped.
                        foreach (var xItemTef in xPagamentos.Elements("Pagamento").GroupBy(y => Converte.ToGuid(y.Element("IdFaturaTef")?.Value)))
                        {
                            if (xItemTef.Key.HasValue)
                            {
                                // TEF receipts always go to ImpressoraTermica with the TEF copy
                                // count, independent of the printer chosen for the system receipt.
                                xComprovante = Code.Configuracoes.Registro_ImprimirTef(new List<Tuple<Guid, int>>() { new Tuple<Guid, int>(xItemTef.Key.Value, 0) }, true);
                                Impressao.ImprimirPorta(clDispositivos.ImpressoraTermica.Impressor.Impressor, xComprovante, clDispositivos.ImpressoraTermica.Impressor.Porta, xViaComprovanteTef);
                            }
                        }
                    }
                }
                catch { throw; }
            }
            catch (Exception ex)
            {
                // Any failure from the steps above ends up here as an alert and is not passed on
                // to the caller.
                Code.Configuracoes.MostrarMensagem("Impressão Comprovante", "Erro ao Imprimir o Comprovante" + xTextoErroMenssagem + ": " + ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        /// <summary>
        /// Returns an empty string when there is no printer. Otherwise the text comes from
        /// RetornaComprovante2Pagtos using the same cancellation flag and XML.
        /// </summary>
        private string RetornaComprovante(clDispositivos.Impressora xImp, bool xCancelamento, XElement xPagamentos, XElement xFaturas)
        {
            if (xImp == null)
                return string.Empty;
            else
                return RetornaComprovante2Pagtos(xImp, xCancelamento, xPagamentos, xFaturas);
        }
       
    }
}
