/*
 * Shows the point-of-sale main window, puts a sale on hold, and keeps the customer pole display in
 * step with whatever control is active. Show is the entry point: it swaps the loading grid for the
 * content, closes or hides the calling window, then runs the SAT and NFC-e pending checks and
 * loads the Touchone command list. Registro_Display picks its text from the control stored in Tag
 * and formats item lines through Registro_DisplayProduto. Registro_CorrigirTagControleTelaInicial
 * decides which start-screen control owns GridItemInicializacao.Tag, and
 * Registro_PreencherTelaInicial then moves focus and highlight to match.
 */
using JalviVan.Fit.Classe.code;
using JalviVan.Fit.Classe.linq;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Integracoes.Touchone.Models;
using JalviVan.Fit.Controls;
using JalviVan.Fit.Controls.Inicial;
using JalviVan.Fit.Service;
using TorleRix;
using TorleRix.Util;
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using static JalviVan.Fit.Code.Configuracoes;
using static JalviVan.Fit.Controls.BuscarVendas;
using DataTable = System.Data.DataTable;
using Image = System.Windows.Controls.Image;
using Path = System.IO.Path;
using File = System.IO.File;

namespace JalviVan.Fit
{
    ///<summary>
    /// Tela principal do sistema onde todas as operacoes sao feitas
    ///</summary>
    public partial class Principal : Window
    {
        #region Metodos

        /// <summary>
        /// Metodo que faz colocar a venda em espera, com verificação de usuário Master
        /// </summary>
        public void Registro_PedidoEmEspera()
        {
            string xLogin = string.Empty;
            bool xPerguntarUsarUsuarioLogado = false;
            // With no open movement, the user only has to pass the permission check before
            // Registro_ImportarUltimaVenda is called in Importar mode. The hold path in the else
            // branch needs an open movement that has at least one product.
            if (!idmov.HasValue)
            {
                // The loop repeats until the permission check succeeds. A null login ends the
                // method with nothing changed. A login that converts to a nonzero int breaks out
                // of the loop. Any other result retries with xPerguntarUsarUsuarioLogado set to
                // true, which changes the prompt on later passes.
                while (true)
                {
                    int v = Configuracoes.ValidarPermissao(540133,
                        xPerguntarUsarUsuarioLogado, Login_Master, 0,
                        "Confirme seu Login para Colocar a venda em Espera", out xLogin, null);

                    if (xLogin == null) return;
                    if (Converte.ToBoolean(Converte.ToInt(xLogin)))
                    {
                        break;
                    }
                    xPerguntarUsarUsuarioLogado = true;
                }
                Registro_ImportarUltimaVenda(BuscarVendas.TpConfirmacao.Importar, 1, 0, true);
            }
            else
            {
                clMovimentacao xMov = new clMovimentacao(JalviVan.Fit.Code.Configuracoes.StringConexao, JalviVan.Fit.Code.Configuracoes.Id_Master, JalviVan.Fit.Code.Configuracoes.Id_Loja);
                xMov.MovimentacaoProd.IdMov = IdMov;
                // The full query decides whether the sale can be held. A null or empty result
                // means no products were entered, so the method stops before it asks the user
                // anything.
                var xMovimentacao = xMov.MovimentacaoProd.Registro_Consulta_Completo();
                if (xMovimentacao == null || xMovimentacao.Count() == 0)
                {
                    MostrarMensagem("Movimentação em Espera", "Só é possivel executar essa função quando há uma movimentação aberta, e foram inseridos produtos.", Mensagem.TpMensagem.Erro);
                    return;
                }

                // The status object has to carry the same movement id before Registro_Bloquear can
                // act on it.
                xMov.MovitacaoStatus.IdMov = IdMov;

                var bRespostas = new[] { "Confirmar", "Cancelar" };
                var xResposta = MostrarMensagem("Movimentação em Espera", "Deseja deixar a venda em espera?", Mensagem.TpMensagem.Pergunta, bRespostas, bRespostas[1]);
                // Any answer other than "Confirmar" cancels, including the default "Cancelar".
                if (xResposta != bRespostas[0]) return;

                // This is the same permission loop as the no-movement branch. It runs only after
                // the user confirms, so cancelling here leaves the movement open.
                while (true)
                {
                    int v = Configuracoes.ValidarPermissao(540133,
                        xPerguntarUsarUsuarioLogado, Login_Master, 0,
                        "Confirme seu Login para Colocar a venda em Espera", out xLogin, null);

                    if (xLogin == null) return;
                    if (Converte.ToBoolean(Converte.ToInt(xLogin)))
                    {
                        break;
                    }
                    xPerguntarUsarUsuarioLogado = true;
                }
                // Blocks the movement using the configured sales backup location and type. The
                // success message and FinalizarVenda1_OnFinalizou(true, false) then close the sale
                // on screen.
                xMov.MovitacaoStatus.Registro_Bloquear(LocalBackupVendas, TipoBackupVendas);

                MostrarMensagem("Movimentação em Espera", "Venda em espera, para finalizar a venda so verificar vendas feitas.", Mensagem.TpMensagem.Sucesso);
                FinalizarVenda1_OnFinalizou(true, false);
            }
        }

        /// <summary>
        /// Builds the two display lines for one item. Line one holds the code on the left, with
        /// quantity, unit and unit price on the right. Line two holds the description, or "NOVO
        /// ITEM" when it is empty, on the left and the total on the right. A value that contains
        /// "_" is still being typed, and the underscore marks the cursor.
        /// </summary>
        public string[] Registro_DisplayProduto(string xCodigo, string xQtd, string xVUnCom, string xDesc, string xMed, string xVTotal)
        {
            string[] xRetorno = new string[2];
            // A quantity without "_" gets a space before the unit, so "2" becomes "2 " followed by
            // the unit text. The quantity and unit part is right-aligned to 12 characters before "
            // X " and the unit price are added.
            string xValor = Alinhamento.AlinhaDireita((xQtd.Contains("_") ? xQtd : (xQtd + " ")) + Converte.CString(xMed, 2), " ", 12) + " X " + (xVUnCom.Contains("_") ? xVUnCom : (xVUnCom));
            string xCod = "CODIGO:" + xCodigo;

            // The left text is padded to Display.Colunas minus the length of the right text, so
            // the two parts together fill the display width. For example, with 40 columns and a
            // 22-character value, the code part is padded to 18.
            xRetorno[0] = Alinhamento.AlinhaEsquerda(xCod, " ", clDispositivos.Display.Colunas - xValor.Length) + xValor;
            xValor = "TOTAL:" + xVTotal;
            xCod = string.IsNullOrEmpty(xDesc) ? "NOVO ITEM" : xDesc.ToUpper();
            xRetorno[1] = Alinhamento.AlinhaEsquerda(xCod, " ", clDispositivos.Display.Colunas - xValor.Length) + xValor;

            return xRetorno;
        }

        public void Registro_Display()
        {
            // Any exception is swallowed, so a display failure leaves the previous text on the
            // pole and does not interrupt the sale.
            try
            {
                // Tag holds the control that currently has input. Each branch below writes text
                // suited to that control.
                if (Tag == TxtQCom)
                {
                    // qcom holds the raw typed digits. A decimal comma is inserted Casas_Qtde
                    // places from the right, for example 1250 with 3 places becomes "1,250".
                    // Entries no longer than Casas_Qtde are shown as raw digits.
                    string xValue = qcom.ToString();
                    if (xValue.Length > Casas_Qtde)
                    {
                        if (Casas_Qtde > 0)
                        {
                            xValue = xValue.Substring(0, xValue.Length - Casas_Qtde) + "," + xValue.Substring(xValue.Length - Casas_Qtde);
                        }
                        else
                        {
                            xValue = xValue.Substring(0, xValue.Length - Casas_Qtde);
                        }
                    }

                    string[] xRetorno = Registro_DisplayProduto(CodProduto, xValue + "_", ValorUnitario.ToString("F" + Casas_Valor.ToString()), DescProd, "UN", (Qtde * ValorUnitario).ToString("F2"));

                    clDispositivos.EscreverDisplay(xRetorno[0], 1);
                    clDispositivos.EscreverDisplay(xRetorno[1], 2);

                }
                else if (Tag == TxtVUnCom)
                {
                    // Works like the quantity case but uses Casas_Valor. For example, vuncom 1999
                    // with 2 places becomes "19,99".
                    string xValue = vuncom.ToString();
                    if (xValue.Length > Casas_Valor)
                    {
                        if (Casas_Valor > 0)
                        {
                            xValue = xValue.Substring(0, xValue.Length - Casas_Valor) + "," + xValue.Substring(xValue.Length - Casas_Valor);
                        }
                        else
                        {
                            xValue = xValue.Substring(0, xValue.Length - Casas_Valor);
                        }
                    }

                    string[] xRetorno = Registro_DisplayProduto(CodProduto, Qtde.ToString("F" + Casas_Valor.ToString()), xValue + "_", DescProd, "UN", (Qtde * ValorUnitario).ToString("F2"));

                    clDispositivos.EscreverDisplay(xRetorno[0], 1);
                    clDispositivos.EscreverDisplay(xRetorno[1], 2);
                }
                else if (Tag == BrdAcresDesc)
                {
                    // The Tag on BtnAplicar chooses between discount and surcharge wording. The
                    // percentage radio button decides whether the typed amount gets a "%" suffix
                    // or a currency prefix.
                    clDispositivos.EscreverDisplay("APLICAR " + (Converte.ToBoolean(BtnAplicar.Tag) ? "DESCONTO" : "ACRESCIMO") + " AO ITEM", 1);
                    string xResult = (Converte.ToBoolean(RdPorcentagem.IsChecked) ? "PORCENTAGEM: " : "VALOR: " + Moeda + " ") + TxtDescAcresc.Text + "_" + (Converte.ToBoolean(RdPorcentagem.IsChecked) ? "%" : "");
                    clDispositivos.EscreverDisplay(xResult, 2);
                }
                else if (Tag == BuscarClientes1) { BuscarClientes1.Registro_Display(); }
                else if (Tag == IdentificacaoVenda1) { IdentificacaoVenda1.Registro_Display(); }
                else if (Tag == BuscarClientesAutoatendimento1) { BuscarClientesAutoatendimento1.Registro_Display(); }
                else if (Tag == MostrarCalculadora1 || Tag == BuscarTerminalServer1) { }
                else if (Tag == BuscarProdutos1) { BuscarProdutos1.Registro_Display(); }
                else if (Tag == BuscarTransportadora1 || Tag == BuscarVendas || Tag == BuscarPedidosV4 || Tag == AutoPostosInicial1
                    || Tag == SelecaoEquipamento1 || Tag == EditarProdutoGenerico || Tag == CartaoFidelidade || Tag == BaixaContasCarteira
                    || Tag == EditarObservacoes) { }
                else if (Tag == BuscarVendedores1) { BuscarVendedores1.Registro_Display(); }
                else if (Tag == BuscarTabelaDePreco) { BuscarTabelaDePreco.Registro_Display(); }
                else if (Tag == AjudaComandos1 || Tag == PedidoTerminalServer1 || Tag == ConsultarPreco1 || Tag == BuscarComandas1) { }
                else if (Tag == FinalizarVenda1) { FinalizarVenda1.Registro_Display(); }
                else if (Tag == PedidoV4 || Tag == GradeProdutos1 || Tag == GradeProdutosInicial1) { }
                else if (Tag is IKeyDown) { ((IKeyDown)Tag).Registro_Display(); }
                else
                {
                    // While the PDV is waiting for a sale, the display shows the idle message and
                    // the caixa instruction label in upper case.
                    if (Status == Status_PDV.Aguardando)
                    {
                        clDispositivos.EscreverDisplay("CAIXA LIVRE - AGUARDANDO VENDA", 1);
                        clDispositivos.EscreverDisplay(LblInstrucaoCaixa.Text.ToUpper(), 2);
                        return;
                    }

                    // When all entry fields are empty, the display shows the item last selected in
                    // the product list instead of the current entry. The grade and posto start
                    // screens write nothing here.
                    if (CodProduto.Length == 0 && Qtde == 0 && ValorUnitario == 0 && Perc_Desc == 0 && Valor_Desc == 0 && Perc_Acresc == 0 && Valor_Acresc == 0)
                    {
                        #region Exibe Grade
                        if (GridItemInicializacao.Tag == GradeProdutosInicial1)
                        {

                        }
                        else if (GridItemInicializacao.Tag == AutoPostosInicial1)
                        {

                        }
                        else if (GridScrollProdutos.Tag != null)
                        {
                            Button xUltimo = GridScrollProdutos.Tag as Button;
                            // A button whose name contains "Canc" is a cancellation row with its
                            // own child layout. Its values are read from the Tag of children 1 to
                            // 4, not from the Text of children 3 to 8 as in product rows.
                            if (xUltimo != null && xUltimo.Name.Contains("Canc"))
                            {
                                TextBlock Num = (TextBlock)((Grid)xUltimo.Content).Children[0];
                                TextBlock Descr = (TextBlock)((Grid)xUltimo.Content).Children[1];
                                TextBlock Valor = (TextBlock)((Grid)xUltimo.Content).Children[2];
                                TextBlock xCod = (TextBlock)((Grid)xUltimo.Content).Children[3];
                                TextBlock xCombo = ((TextBlock)((Grid)xUltimo.Content).Children[4]);

                                clDispositivos.EscreverDisplay(Converte.ParseString(Descr.Tag) +
                                    Alinhamento.AlinhaDireita(Converte.ParseString(Valor.Tag), " ", clDispositivos.Display.Colunas - Converte.ParseString(Descr.Tag).Length), 1);

                                clDispositivos.EscreverDisplay(Converte.ParseString(xCod.Tag) +
                                    Alinhamento.AlinhaDireita(Converte.ParseString(xCombo.Tag), " ", clDispositivos.Display.Colunas - Converte.ParseString(xCod.Tag).Length), 2);
                            }
                            else if (xUltimo != null)
                            {
                                TextBlock xCod = (TextBlock)((Grid)xUltimo.Content).Children[3];
                                TextBlock VUnit = (TextBlock)((Grid)xUltimo.Content).Children[5];
                                TextBlock Qtde = (TextBlock)((Grid)xUltimo.Content).Children[6];
                                TextBlock Descr = (TextBlock)((Grid)xUltimo.Content).Children[4];
                                TextBlock xMed = (TextBlock)((Grid)xUltimo.Content).Children[7];
                                TextBlock vTotal = (TextBlock)((Grid)xUltimo.Content).Children[8];

                                var xDisplay = Registro_DisplayProduto(Converte.ParseString(xCod.Tag), Qtde.Text, Converte.ToDecimal(VUnit.Tag, 10).ToString("F" + Configuracoes.Casas_Valor.ToString()), Descr.Text, xMed.Text, vTotal.Text);

                                clDispositivos.EscreverDisplay(xDisplay[0], 1);
                                clDispositivos.EscreverDisplay(xDisplay[1], 2);
                            }
                            // After a list item has been shown the method stops. Without a
                            // selected button it falls through and shows the current entry.
                            if (xUltimo != null) return;
                        }
                        #endregion
                    }

                    // The "_" after the code marks the code as the field being typed.
                    string[] xDisplayTransacao = Registro_DisplayProduto(CodProduto + "_", Qtde.ToString("F" + Casas_Valor.ToString()), ValorUnitario.ToString("F" + Casas_Valor.ToString()), DescProd, "UN", (Qtde * ValorUnitario).ToString("F2"));
                    clDispositivos.EscreverDisplay(xDisplayTransacao[0], 1);
                    clDispositivos.EscreverDisplay(xDisplayTransacao[1], 2);
                }
            }
            catch { }
        }

        /// <summary>
        /// Hides Window.Show so that callers must use the overload, which receives the window being
        /// replaced.
        /// </summary>
        public new void Show() { throw new Exception("Utilize o Metodo Show"); }
        public void Show(Window xWindow, bool? xClose)
        {
            if (System.Windows.Forms.Screen.AllScreens.Length > 1)
            {
            }

            // Registers this window as the application's main window and sets FrmInicial as its
            // owner before showing it.
            Application.Current.MainWindow = this;
            Owner = JalviVan.Fit.Code.Configuracoes.FrmInicial;
            base.Show();
            UpdateLayout();
            Activate();

            // The window state from StatusTela is applied after the first layout pass, and the
            // start screen is configured before the loading grid is collapsed.
            WindowState = Code.Configuracoes.StatusTela;
            Focus();
            UpdateLayout();
            Registro_ConfigurarTelaInicial(true);

            GridConteudo.Visibility = Visibility.Visible;
            GridCarregando.Visibility = Visibility.Collapsed;
            // The calling window is closed or hidden only after a 50 ms delay, on the dispatcher.
            // When xClose is true it is closed, otherwise it is hidden.
            Thread Comando = new Thread(() =>
            {
                Thread.Sleep(50);
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    if (xWindow != null && Converte.CBool(xClose)) xWindow.Close();
                    if (xWindow != null && !Converte.CBool(xClose)) xWindow.Hide();
                }));
            });
            Comando.Start();

            try
            {
                if (Code.clDispositivos.ImpressoraSAT != null)
                {
                    string Retorno = clEmissaoFiscal.Registro_VerificarMsgSat();
                    if (Retorno != string.Empty)
                    {
                        // The question repeats for as long as the answer is "Não", so the user can
                        // only go on by choosing "Sim".
                        while (JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Validação do SAT", "O Equipamento SAT retornou a(s) seguinte(s) pendência(s): " + Retorno + Environment.NewLine + "Deseja continuar?", Mensagem.TpMensagem.Erro, new string[] { "Sim", "Não" }, "Não", this) == "Não") { }
                    }
                }
            }
            catch { }

            Registro_ValidarNFCeContingencia(true);
            Registro_ObterComandasDisponiveisTouchone();
        }

        private void Registro_ObterComandasDisponiveisTouchone()
        {
            // Cleared first, so the list stays null when the integration is off or the request
            // fails.
            ComandasTouchone = null;
            try
            {
                if (Code.Configuracoes.TouchonePedidos != null && Configuracoes.TouchonePedidos.Comanda)
                {
                    // Both calls block on async requests. The prefix comes from Touchone
                    // configuration 804.
                    JalviVan.Fit.Code.Configuracoes.PrefixoComandaTouchone = PedidosTouchone.GetConfiguracao(804).GetAwaiter().GetResult();
                    ComandasTouchone = PedidosTouchone.GetComandas().GetAwaiter().GetResult();
                }
            }
            catch (Exception ex)
            {
                // On failure the prefix is emptied and the error is written to the day log instead
                // of being shown to the user.
                JalviVan.Fit.Code.Configuracoes.PrefixoComandaTouchone = string.Empty;
                Log.SalvarLogDia("Integracação-Touchone", $"Falha ao tentar obter comandas disponíveis: {ex.Message}");
            }
        }

        private void Registro_ValidarNFCeContingencia(bool xInicial)
        {
            try
            {
                if (Code.clDispositivos.ImpressoraNFCe != null)
                {
                    // Each pass shows a loading message, queries NFC-e pending items, and hides
                    // the message again. An empty result ends the loop.
                    while (true)
                    {
                        JalviVan.Fit.Code.Configuracoes.MostrarCarregando("Verificando Pendencias de NFC-e", "Aguarde enquanto buscamos as pendências de emissão de NFC-e.", null);
                        (string Retorno, bool Cabeca, int Tentativa) NFCe = clEmissaoFiscal.Registro_VerificarMsgNFCe();
                        JalviVan.Fit.Code.Configuracoes.OcultarCarregando();
                        if (NFCe.Retorno != string.Empty)
                        {
                            string xMensagem = (NFCe.Retorno + Environment.NewLine + Environment.NewLine + "Atenção: As mensagens acimas podem ocasionar problemas de emissão e consecutivamente multas ao contribuinte, favor verificar as pendências. Deseja continuar?");

                            // When Cabeca is set, "Sim" is not offered. The user can open the
                            // pending items, go back, or, while Tentativa is below 2, ask for a
                            // provisional release.
                            if (NFCe.Cabeca)
                            {
                                var bRespostas = new string[] { "Verificar Pendências", "Voltar" };
                                if (NFCe.Tentativa < 2) bRespostas = new string[] { "Verificar Pendências", "Liberação Provisória", "Voltar" };

                                bool xVerificarNovamente = false;
                                while (!xVerificarNovamente)
                                {
                                    var xResposta = JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Validação de NFCe", xMensagem, Mensagem.TpMensagem.Erro, bRespostas, "Voltar", this);
                                    if (xResposta == "Verificar Pendências")
                                    {
                                        // Opens the contingency emission screen and returns
                                        // without calling MostrarDadosPadrao.
                                        MostarEmissaoContingenciaNFCe();
                                        return;
                                    }
                                    else if (xResposta == "Liberação Provisória")
                                    {
                                        // The typed password is checked against a value that
                                        // depends on the current date and hour and on whether
                                        // Tentativa is 0 or 1. A match records the current
                                        // timestamp under the technician key or the developer key.
                                        // A mismatch shows an error.
                                        string xValidar = JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Liberação Provisória", "Digite a Senha " + (NFCe.Tentativa == 0 ? "Técnica" : "Dev") + " para Prosseguir com a Liberação de 01 Dia.", Mensagem.TpMensagem.Pergunta, new string[] { "OK", "TextBox" }, "", this);
                                        if (xValidar == "@" + (DateTime.Now.Day + DateTime.Now.Month).ToString() + (DateTime.Now.Hour + Convert.ToInt32(10)).ToString() && NFCe.Tentativa == 0)
                                        {
                                            clPDV xDD57 = new clPDV { StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao, Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja, Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master };
                                            xDD57.Registro_SalvarMaster(clPDV.TpRegMaster.DtIgnorarContingenciaTecnico, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                        }
                                        else if (xValidar == "@" + (Convert.ToInt32(DateTime.Now.Hour + 20)).ToString() + (DateTime.Now.Day + DateTime.Now.Month + 5).ToString() && NFCe.Tentativa == 1)
                                        {
                                            clPDV xDD57 = new clPDV { StringConexao = JalviVan.Fit.Code.Configuracoes.StringConexao, Id_LojaMaster = JalviVan.Fit.Code.Configuracoes.Id_Loja, Id_Master = JalviVan.Fit.Code.Configuracoes.Id_Master };
                                            xDD57.Registro_SalvarMaster(clPDV.TpRegMaster.DtIgnorarContingenciaDev, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                        }
                                        else
                                        {
                                            JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Liberação Provisória", "Senha Provisória Inválida", Mensagem.TpMensagem.Erro);
                                        }
                                        // Whatever the password result, the inner loop ends and
                                        // continue repeats the verification, so a saved release is
                                        // picked up on the next query.
                                        xVerificarNovamente = true;
                                    }
                                    else if (xResposta == "Voltar")
                                    {
                                        // xClicouVoltar is true only while Registro_Voltar runs.
                                        xClicouVoltar = true;
                                        Registro_Voltar();
                                        xClicouVoltar = false;
                                        return;
                                    }
                                }
                                continue;
                            }

                            // Pending items without Cabeca are warnings. The question repeats
                            // until the user answers "Sim", and then the loop ends.
                            while (JalviVan.Fit.Code.Configuracoes.MostrarMensagem("Validação de NFCe", xMensagem, Mensagem.TpMensagem.Erro, new string[] { "Sim", "Não" }, "Não", this) == "Não") { }
                        }
                        break;
                    }
                }
            }
            catch { }

            // Only calls made after start-up refresh the default data. Returns from inside the
            // loop skip this step, but swallowed exceptions still reach it.
            if (!xInicial)
                MostrarDadosPadrao();
        }

        /// <summary>
        /// Moves focus between the start-screen controls and the product list. When xAdicionou is
        /// true, the list item gets focus styling even if another control owns the start screen.
        /// </summary>
        private void Registro_PreencherTelaInicial(bool xAdicionou)
        {
            bool xSetarFoco = false;
            // The control that owns the start screen has focus removed and given back, which
            // refreshes its focus. If neither control owns it, both lose focus.
            if (GridItemInicializacao.Tag == GradeProdutosInicial1)
            {
                GradeProdutosInicial1.Registro_RetirarFoco();
                GradeProdutosInicial1.Registro_AdicionarFoco();
                xSetarFoco = true;
            }
            else if (GridItemInicializacao.Tag == AutoPostosInicial1)
            {
                AutoPostosInicial1.Registro_RetirarFoco();
                AutoPostosInicial1.Registro_AdicionarFoco();
                xSetarFoco = true;
            }
            else
            {
                GradeProdutosInicial1.Registro_RetirarFoco();
                AutoPostosInicial1.Registro_RetirarFoco();
            }

            if (xSetarFoco)
            {
                // When AuxTrocarFoco is set, the highlight moves from the current item to the last
                // item in the list, the list scrolls to the bottom, and the item is styled as
                // highlighted without focus. Otherwise the current item is focused and the
                // start-screen owner is cleared.
                if (AuxTrocarFoco)
                {
                    Registro_FormatarControle((GridScrollProdutos.Tag as Button), tpEstiloBtn.Normal);
                    if (GridScrollProdutos.Children.Count > 0) GridScrollProdutos.Tag = GridScrollProdutos.Children[GridScrollProdutos.Children.Count - 1];
                    ScrollProdutos.ScrollToBottom();
                    Registro_FormatarControle((GridScrollProdutos.Tag as Button), tpEstiloBtn.DestaqueSemFoco);
                }
                else
                {
                    Registro_FormatarControle((GridScrollProdutos.Tag as Button), tpEstiloBtn.Focado);
                    GridItemInicializacao.Tag = null;
                }
            }
            else if ((GridItemInicializacao.Tag == null || GridItemInicializacao.Tag == BuscarComandas1) | xAdicionou)
            {
                Registro_FormatarControle((GridScrollProdutos.Tag as Button), tpEstiloBtn.Focado);
            }
        }

        /// <summary>
        /// Decides which control owns the start screen, then calls
        /// Registro_PreencherTelaInicial(false) to apply focus. An owner combined with at least one
        /// listed product clears the owner so the list takes over. Otherwise the owner follows the
        /// display mode setting.
        /// </summary>
        private void Registro_CorrigirTagControleTelaInicial(bool xResetarFoco = false)
        {
            if (GridItemInicializacao.Tag != null && GridScrollProdutos.Children.Count > 0)
            {
                GridItemInicializacao.Tag = null;
            }
            else if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Grade)
            {
                // When xResetarFoco is true, the grade or posto control's own focus is reset
                // before that control becomes the owner. In any other display mode the Tag is left
                // unchanged.
                if (xResetarFoco) GradeProdutosInicial1.Registro_ResetarFocoTela();
                GridItemInicializacao.Tag = GradeProdutosInicial1;
            }
            else if (Configuracoes.TpVisualizacaoPrincipal == Configuracoes.TpVisualizacaoTelaPrincipal.Posto)
            {
                if (xResetarFoco) AutoPostosInicial1.Registro_ResetarFocoTela(false);
                GridItemInicializacao.Tag = AutoPostosInicial1;
            }
            Registro_PreencherTelaInicial(false);
        }
        #endregion Metodos
    }
}
