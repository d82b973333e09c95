using System;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using TorleRix.Util;
using TorleRix.WPF.Toolkit;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Classe.code.clMovimentacao;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Abertura, totais, limpeza das listas e encerramento da finalização de venda.
    /// </summary>
    public partial class FinalizarVenda : UserControl
    {
        /// <summary>
        /// Opens the payment of the current sale on the printer chosen (and the movement type, when
        /// given): validates the printer and the type, loads the sale's invoices and shows the
        /// first one. A pending exchange voucher the operator accepted is paid first; false when
        /// that finished the sale.
        /// </summary>
        public bool Registro_ValidarAbertura(clDispositivos.Impressora xImpressora, int? xTpMov, bool xValidarValePendente)
        {
            if (!Registro_Faturar(xImpressora, xTpMov))
                return false;

            DtInicioFaturamento = DateTime.Now;

            Registro_LocalizarFaturas();
            if (TbMovFaturas == null || TbMovFaturas.Rows.Count == 0)
            {
                Configuracoes.MostrarMensagem("Faturar Cupom", "Nenhuma fatura foi localizada para esta venda.", Mensagem.TpMensagem.Erro);
                return false;
            }

            ExibirDadosAutoatendimento();
            Registro_AvancarFatura();

            if (xValidarValePendente && ValePendente != null && ValePendente.InserirValeTroca && !string.IsNullOrEmpty(ValePendente.NroVale))
                Registro_InserirValePendente();

            return IdMov != null;
        }

        /// <summary>
        /// Pays the pending exchange voucher with the voucher payment method (up to what is still
        /// owed); the voucher screen redeems it without asking.
        /// </summary>
        private void Registro_InserirValePendente()
        {
            DataRow xRow = TbOpcoesPlanos?.Select("tpTransacao = " + (int)Classe.code.clPagamento.Pagamento_Dados.tpTransacao.Vale_Troca).FirstOrDefault();
            if (xRow == null)
                return;

            idpagamento = Converte.CInt(xRow["idPag"]);
            idplano = Converte.CInt(xRow["idPlano"]);
            qtdparc = 1;
            ValorDigitado = Math.Min(ValePendente.Valor, ValorRestante);

            Registro_Salvar_Pagamento(null);
        }

        /// <summary>
        /// The payment options of the current invoice, one row per method and plan, priced for the
        /// amount being paid; infAdic carries the discount or surcharge the option gives.
        /// </summary>
        private DataTable Registro_CarregarOpcoesPag()
        {
            decimal? vDesc = null, vAcresc = null;
            decimal vValor = Registro_ObterValorPagamento(ref vDesc, ref vAcresc, true);

            Movimentacao_Pagamento xMov = new Movimentacao_Pagamento
            {
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                StringConexao = Configuracoes.StringConexao
            };

            DataTable xOpcoes = xMov.Registro_Retorna_Opcoes_Pagamento(IdFatura, vValor, vDesc, vAcresc);
            if (xOpcoes == null || xMov.RetNumero == 1)
                return null;

            xOpcoes.Columns.Add("infAdic", typeof(string));
            foreach (DataRow xRow in xOpcoes.Rows)
            {
                decimal xTotDesc = Converte.CDecimal(xRow["vTotDesc"], 2), xTotAcresc = Converte.CDecimal(xRow["vTotAcresc"], 2);
                xRow["infAdic"] = xTotDesc > 0 ? "Desconto de " + Configuracoes.RetornaValor(xTotDesc, 2)
                                : xTotAcresc > 0 ? "Acréscimo de " + Configuracoes.RetornaValor(xTotAcresc, 2)
                                : string.Empty;
            }

            return xOpcoes;
        }

        /// <summary>
        /// Methods are grouped (plans on a second list) when the options outnumber the F1-F12 keys
        /// that reach them.
        /// </summary>
        private void AtualizarAgrupamentoFormas()
        {
            DataTable xOpcoes = Registro_CarregarOpcoesPag();
            agruparFormasPagamento = xOpcoes != null && xOpcoes.Rows.Count > 12;
        }

        /// <summary>
        /// Totals of the current invoice as the database has them after the last payment.
        /// </summary>
        private void Registro_PreencherTotais()
        {
            Guid? xIdFatura = idfatura;
            Registro_LocalizarFaturas();
            idfatura = xIdFatura;

            DataRow xRow = TbMovFaturas?.Select(" idFatura = '" + IdFatura.ToString() + "'").FirstOrDefault();
            if (xRow == null)
                return;

            ValorVendaTotal = Converte.CDecimal(xRow["vFinal"]);
            ValorDescTotal = Converte.CDecimal(xRow["vDesc"]);
            ValorAcrescTotal = Converte.CDecimal(xRow["vOutro"]);
            ValorRecebido = Converte.CDecimal(xRow["vPago"]);
            ValorTrocoDinheiro = Converte.CDecimal(xRow["vTrocoDinheiro"]);
            ValorTrocoVale = Converte.CDecimal(xRow["vTrocoVale"]);
            ValorGorjeta = Converte.CDecimal(xRow["vGorjeta"]);
            ValorRestante = Converte.CDecimal(xRow["vFalta"]);
        }

        /// <summary>
        /// The next payment starts from the PDV's default method and plan, with no instalment
        /// chosen; its button takes the focus when the list is already built.
        /// </summary>
        private void Registro_SelecionarFPagPadrao()
        {
            idpagamento = Configuracoes.Id_Pagamento;
            idplano = Configuracoes.Id_Plano;
            qtdparc = 0;

            Button xPadrao = GridScrollFPags.Children.OfType<Button>().FirstOrDefault(b => b.Content is Grid g && g.Children.Count > 1
                && Converte.CInt(((TextBlock)g.Children[0]).Text) == idpagamento && Converte.CInt(((TextBlock)g.Children[1]).Text) == idplano);
            if (xPadrao != null)
            {
                FocarBotaoNoGrid(GridScrollFPags, null, xPadrao);
                Registro_CalcularPagSelecionado();
            }
        }

        /// <summary>
        /// Escape or Limpar on the payment entry: drops a typed amount and the operator's discount
        /// or surcharge. True when there was something to drop.
        /// </summary>
        private bool Registro_LimparEscTela()
        {
            if (ValorDigitado == 0 && !DefiniuDescUsuario && !DefiniuAcrescimoUsuario)
                return false;

            DefiniuDescUsuario = false;
            DefiniuAcrescimoUsuario = false;
            ValorDigitado = 0;
            Registro_CalcularPagSelecionado();
            return true;
        }

        /// <summary>
        /// Undoes the payment selected in the list of payments made.
        /// </summary>
        private void Registro_Cancelar_Pagamento()
        {
            if (GridScrollPagamentosRealizados.Tag is Button xPag && xPag.Content is Grid)
                Registro_CancelarPagamentoSelecionado(xPag);
        }

        /// <summary>
        /// Change turned into a voucher goes back to cash before the invoices are undone, and the
        /// voucher made of it is cancelled.
        /// </summary>
        private void Registro_CancelarValeTrocoGerado()
        {
            if (ValorTrocoVale <= 0)
                return;

            try
            {
                if (valetrocogerado.IdFatura == IdFatura && valetrocogerado.IdVale.HasValue)
                    Code.Integracoes.ZenlenexValeAPI.Registro_CancelarVale(valetrocogerado.IdVale.Value, "Pagamentos da venda desfeitos", Configuracoes.Login_Master);
                valetrocogerado = default;
                Registro_AlterarTroco(false);
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Vale-Troca", ex.Message, Mensagem.TpMensagem.Alerta);
            }
        }

        /// <summary>
        /// All invoices paid: the fiscal document is issued on the printer of the sale. The screen
        /// reports the outcome, with xErroEmissao when issuing failed.
        /// </summary>
        private void Registro_FinalizarVenda()
        {
            Registro_PararContador();

            clEmissaoFiscal.RetornoEmissao xRetorno = clEmissaoFiscal.Registro_EmitirCupom(IdMov, ImpressoraUtilizada);
            if (!xRetorno.Resultado && !string.IsNullOrWhiteSpace(xRetorno.RetTexto))
                Configuracoes.MostrarMensagem("Finalização de Cupom", xRetorno.RetTexto, Mensagem.TpMensagem.Erro);

            OnRefreshTerminal?.Invoke();
            OnFinalizou?.Invoke(true, !xRetorno.Resultado);
        }

        private void Registro_LimparGrid_OpcoesPag(bool xSemRegistro)
        {
            GridScrollFPags.ColumnDefinitions.Clear();
            if (xSemRegistro)
                GridScrollFPags.Limpar("Nenhuma Forma de Pagamento Localizada", GridExtensao.TpPadraoCor.Terciaria);
            else
                GridScrollFPags.Limpar();
        }

        private void Registro_LimparGrid_Parcelamento(bool xSemRegistro)
        {
            if (xSemRegistro)
                GridScrollParcelamento.Limpar("Nenhum Parcelamento Disponível", GridExtensao.TpPadraoCor.Terciaria);
            else
                GridScrollParcelamento.Limpar();
        }

        private void Registro_LimparGrid_Pagamentos(bool xSemRegistro)
        {
            if (xSemRegistro)
                GridScrollPagamentosRealizados.Limpar("Nenhum Pagamento Realizado", GridExtensao.TpPadraoCor.Terciaria);
            else
                GridScrollPagamentosRealizados.Limpar();
        }

        private void MdlMostrarMensagem(string xTitulo, string xMensagem, string xBotao, string xCorFundo, string xCorDestaque)
        {
            Configuracoes.MostrarMensagem(xTitulo, xMensagem, Mensagem.TpMensagem.Alerta, new string[] { xBotao }, xBotao);
        }
    }
}
