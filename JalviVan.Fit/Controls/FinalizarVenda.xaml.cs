/*
 * Holds the state of a sale-finalization screen: sale totals, the amount still owed, change, tip,
 * bill splitting, and payment adjustments given as a percentage or as a fixed value.
 * Registro_Faturar prepares the sale for billing. It clears the on-screen totals, checks the
 * chosen printer and, while no payment has been recorded, switches the movement to the requested
 * type. The invoices of IdMov are then loaded with Registro_LocalizarFaturas and stepped through
 * with Registro_AvancarFatura and Registro_VoltarFatura. Each step loads one invoice through
 * Registro_PreencherFatura. Stepping past the last invoice finalizes the sale, and stepping back
 * before the first undoes billing through Registro_Desfaturar.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using TorleRix.Util;
using JalviVan.Ecommerce.Controls;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls.Tef;
using TorleRix;
using JalviVan.Opcoes;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Classe;
using TelriZo.TerminalServer.Microterminal;

namespace JalviVan.Fit.Controls
{
    public partial class FinalizarVenda : UserControl
    {
        #region Declaração> Variáveis

        private Thread thFinalizarVenda;
        //Ids Públicos
        private DateTime dtInicioFaturamento = DateTime.MinValue;    //Data que iniciou o Faturamento
        public DateTime DtInicioFaturamento
        {
            get { return Converte.CDate(dtInicioFaturamento); }
            set { dtInicioFaturamento = Converte.CDate(value); }
        }
        private Guid? idmov = null;                 //Id do Título Gerado (Id na Tabela tbMov)
        /// <summary>
        /// Key of the current movement: used to look up recorded payments, change the movement
        /// type, filter the invoice query and force-delete invoices.
        /// </summary>
        public Guid? IdMov
        {
            get { return Converte.CGuid(idmov); }
            set { idmov = Converte.CGuid(value); }
        }
        private int tpmov = 0;                      //Tipo de Movimentação do Título Atual
        /// <summary>
        /// Set by Registro_Faturar to the explicit type or the printer's default, and mapped to a
        /// finishing status by MovTpStatusFinalizar.
        /// </summary>
        public int TpMov
        {
            get { return Converte.CInt(tpmov); }
            set { tpmov = Converte.CInt(value); }
        }
        public clDispositivos.Impressora ImpressoraUtilizada { get; set; } = null;
        private int nnf = 0;                        //Número da Nota Fiscal de Origem da Venda
        /// <summary>
        /// Registro_Faturar overwrites this only when Registro_AlterarTpMov returns a number
        /// greater than zero; otherwise the previous number is kept.
        /// </summary>
        public int NNf
        {
            get { return Converte.CInt(nnf); }
            set { nnf = Converte.CInt(value); }
        }
        /// <summary>
        /// Null means no invoice is selected. Registro_AvancarFatura then starts at the first row,
        /// and Registro_VoltarFatura starts at the last row.
        /// </summary>
        private Guid? idfatura = null;              //Guid da Fatura Selecionada Atualmente
        public Guid? IdFatura
        {
            get
            {
                return Converte.CGuid(idfatura);
            }
        }
        private int idpagamento = 0;                //Id do Tipo de Pagamento Selecionado Atualmente
        public int IdPagamento
        {
            get { return Converte.CInt(idpagamento); }
        }
        private int idplano = 0;                     //Id do Plano selcionado
        public int IdPlano
        {
            get { return Converte.CInt(idplano); }
        }
        private int qtdparc = 0;                    //Quantidade de Parcelas Selecionado Atualmente
        public int QtdParcelas
        {
            get { return Converte.CInt(qtdparc); }
        }
        private decimal valorvendatot = 0;          //Valor Total da Venda Selecionada
        private decimal valordesctot = 0;           //Valor de Descontos da Venda Selecionada
        private decimal valoracresctot = 0;         //Valor de Acréscimos da Venda Selecionada
        private decimal valorrecebido = 0;          //Valor Recebido
        private decimal valorrestante = 0;          //Valor Restante a Ser Pago
        private decimal trocodinheiro = 0;          //Troco em Dinheiro
        private decimal trocovale = 0;              //Troco em Vale
        private decimal gorjeta = 0;                //Gorjeta
        /// <summary>
        /// The pacresc and pdesc fields below are percentages applied to ValorRestante in
        /// ValorReceber, while valoracresc and valordesc are fixed amounts added or subtracted
        /// after them.
        /// </summary>
        private bool definiuacrescusuario = false;  //Foi definido de forma manual pelo usuário?
        private bool definiuacrescpag = false;      //Foi definido com base no Tipo de Pagamento
        private decimal valoracresc = 0;            //Valor do Acréscimo
        private decimal pacresc = 0;
        private bool definiudescusuario = false;    //Foi definido de forma manual pelo usuário?
        private bool definiudescpag = false;        //Foi definido com base no Tipo de Pagamento
        private decimal valordesc = 0;              //Valor do Desconto
        private decimal pdesc = 0;
        private int qtdpessoas = 0;                 //Divisão de Conta Por Pessoas
        public int QtdPessoas
        {
            get
            {
                return Converte.CInt(qtdpessoas);
            }
            set
            {
                // Any value of zero or less is clamped to 1, which keeps the division in the
                // per-person label away from zero. For example, a ValorRestante of 100 split among
                // 3 people shows 100/3 formatted by RetornaValor.
                qtdpessoas = Converte.CInt(value);
                if (qtdpessoas <= 0) { qtdpessoas = 1; }
                TxtValorPPessoa.Text = "Valor por Pessoa: " + Configuracoes.RetornaValor((ValorRestante / qtdpessoas));
            }
        }
        /// <summary>
        /// Returns the typed amount when it is positive and differs from ValorReceber. With no such
        /// amount and more than one person, it returns the per-person share, for example
        /// ValorReceber 90 with QtdPessoas 3 gives 30. Otherwise it returns 0, and any exception
        /// also yields 0.
        /// </summary>
        public decimal ValorBaseCalculo {
            get {
                try {
                    decimal _valor = 0;
                    if (ValorDigitado > 0 && ValorDigitado != ValorReceber) {
                        _valor = ValorDigitado;
                    } else {
                        if (QtdPessoas > 1) _valor = Converte.CDecimal(ValorReceber / QtdPessoas);
                    }
                    return _valor;
                } catch { return 0; }
            }
        }
        private DataTable TbOpcoes = null;
        private DataTable TbOpcoesPlanos = null;
        private DataTable TbPlanosAbertos = null;
        private int idPagPlanoAberto = 0;
        private int seqBotaoPlano = 0;
        private bool agruparFormasPagamento = false;
        /// <summary>
        /// Starts as a new instance, so callers can read it without a null check unless something
        /// assigns null.
        /// </summary>
        public ValeTrocaPendente ValePendente { get; set; } = new ValeTrocaPendente();

        /// <summary>
        /// The Tag of TxtValorAPagar holds the typed digits as a string. The method shows either
        /// the formatted typed value or, when nothing is typed, a mask with the suggested amount.
        /// Exactly one of the two text boxes is left visible, and exceptions are swallowed so the
        /// screen keeps its last state.
        /// </summary>
        private void FormatarValorDigitado(string xTag = null) {
            try {
                if (xTag == null) { xTag = Converte.CString(TxtValorAPagar.Tag); }
                xTag = Converte.ToNumericString(xTag);
                // strValor is built before the "000" check below, so it is only used on the branch
                // where the tag is still non-empty.
                string strValor = Configuracoes.RetornaStringTextoDecimal(xTag);
                if (xTag == "000") { xTag = string.Empty; }

                if (Converte.CString(xTag).Length > 0) {
                    TxtMaskValorAPagar.Text = string.Empty;
                    TxtValorAPagar.Text = Configuracoes.Moeda + " " + strValor;
                    TxtValorAPagar.Tag = xTag;

                    TxtMaskValorAPagar.Visibility = Visibility.Hidden;
                    TxtValorAPagar.Visibility = Visibility.Visible;
                } else {
                    // The suggested amount is the per-person or typed base when positive,
                    // otherwise the full ValorReceber.
                    TxtMaskValorAPagar.Text = Configuracoes.RetornaValor(ValorBaseCalculo > 0 ? ValorBaseCalculo : ValorReceber);
                    TxtValorAPagar.Text = string.Empty;
                    TxtValorAPagar.Tag = string.Empty;

                    TxtMaskValorAPagar.Visibility = Visibility.Visible;
                    TxtValorAPagar.Visibility = Visibility.Hidden;
                }
            } catch { }
        }

        public decimal ValorDigitado
        {
            get
            {
                // Parses the visible text after stripping the currency symbol, rounded to
                // Configuracoes.Casas_Valor places.
                return Converte.CDecimal(TxtValorAPagar.Text.Replace(Configuracoes.Moeda, ""), Configuracoes.Casas_Valor);
            }
            set
            {
                // The value is rendered with two decimals, for example 12.5 becomes "12.50", and
                // passed as the tag string. Registro_Faturar assigns 0 here to reset the typed
                // amount.
                FormatarValorDigitado(Converte.CDecimal(value).ToString("F2"));
            }
        }
        //Caso seja pagamento por QRCode Pix, o contador é desativado, devido aqueda de qualidade dos dados recebidos da S2PAY
        public bool PermContador { get; set; } = true;
        public decimal ValorVendaTotal
        {
            get
            {
                return Converte.CDecimal(valorvendatot);
            }
            set
            {
                valorvendatot = Converte.CDecimal(value);
                // Written with plain two-decimal formatting, not through
                // Configuracoes.RetornaValor like the received, change and tip fields.
                TxtValorVendaTotal.Text = valorvendatot.ToString("F2");
            }
        }
        public decimal ValorDescTotal
        {
            get
            {
                return Converte.CDecimal(valordesctot);
            }
            set
            {
                valordesctot = Converte.CDecimal(value);
                TxtDescontoTotal.Text = "- " + valordesctot.ToString("F2");
            }
        }
        public decimal ValorAcrescTotal
        {
            get
            {
                // Rounded to 2 decimal places on both read and write, and shown with a "+ "
                // prefix.
                return Converte.CDecimal(valoracresctot, 2);
            }
            set
            {
                valoracresctot = Converte.CDecimal(value, 2);
                TxtAcrescimoTotal.Text = "+ " + valoracresctot.ToString("F2");
            }
        }
        public decimal ValorRecebido
        {
            get
            {
                return Converte.CDecimal(valorrecebido);
            }
            set
            {
                // This setter and the change, voucher and tip setters below store the number in
                // the label's Tag as well as showing the formatted text.
                valorrecebido = Converte.CDecimal(value);
                TxtValorRecebido.Text = Configuracoes.RetornaValor(valorrecebido);
                TxtValorRecebido.Tag = valorrecebido;
            }
        }
        public decimal ValorTrocoDinheiro
        {
            get
            {
                return Converte.CDecimal(trocodinheiro);
            }
            set
            {
                trocodinheiro = Converte.CDecimal(value);
                TxtValorTroco.Text = Configuracoes.RetornaValor(trocodinheiro);
                TxtValorTroco.Tag = trocodinheiro;
            }
        }
        public decimal ValorTrocoVale
        {
            get
            {
                return Converte.CDecimal(trocovale);
            }
            set
            {
                trocovale = Converte.CDecimal(value);
                TxtValorVale.Text = Configuracoes.RetornaValor(trocovale);
                TxtValorVale.Tag = trocovale;
            }
        }
        public decimal ValorGorjeta
        {
            get
            {
                return Converte.CDecimal(gorjeta);
            }
            set
            {
                gorjeta = Converte.CDecimal(value);
                TxtValorGorjeta.Text = Configuracoes.RetornaValor(gorjeta);
                TxtValorGorjeta.Tag = gorjeta;
            }
        }
        public decimal ValorRestante
        {
            get
            {
                return Converte.CDecimal(valorrestante, Configuracoes.Casas_Valor);
            }
            set
            {
                // The raw value is stored unrounded, while the getter rounds it to Casas_Valor
                // places. Reassigning QtdPessoas re-runs its setter, which recomputes the
                // per-person label from this new amount.
                valorrestante = value;
                TxtValorRestante.Text = Configuracoes.RetornaValor(valorrestante);
                QtdPessoas = qtdpessoas; //Justificativa: Não delete, quando sai com o valor a pagar está errado a informação por pessoa
            }
        }
        public decimal ValorReceber
        {
            get
            {
                // Percentages apply to ValorRestante and each is rounded to 2 places before the
                // fixed amounts are applied. Example: ValorRestante 100, pacresc 2.5 and valordesc
                // 5 give 100 + 2.50 - 5 = 97.50.
                decimal valor = ValorRestante;
                //Somando Acresc/Desc do Pagamento
                valor += Converte.CDecimal((pacresc * ValorRestante) / 100, 2);
                valor -= Converte.CDecimal((pdesc * ValorRestante) / 100, 2);
                //Somando Acresc/Desc do Usuário
                valor += Converte.CDecimal(valoracresc, 2);
                valor -= Converte.CDecimal(valordesc, 2);

                return Converte.CDecimal(valor, Configuracoes.Casas_Valor);
            }
        }

        //Caso o valor seja null e o acrescimo/desconto esteja null (independente do perc) - Calcular os 2 percentuais.
        //Caso o valor seja null e o acrescimo/desconto NÃO esteja null - Calcular apenas o percentual não null.
        //Caso o valor não seja null e o acrescimo/desconto esteja null (independente do perc) - Calcular o valor/percentual
        public decimal? ValorAcrescimo
        {
            get
            {
                return Converte.CDecimal(valoracresc, 2);
            }
            // Setting null shows "A Calcular" in the label, while the Tag still receives the
            // converted stored number. The getter is declared nullable but always returns the
            // converted field.
            set
            {
                valoracresc = Converte.CDecimal(value, 2);

                if (value == null)
                {
                    TxtValorAcresc.Text = "A Calcular";
                }
                else
                {
                    TxtValorAcresc.Text = Configuracoes.RetornaValor(valoracresc);
                }
                TxtValorAcresc.Tag = valoracresc;
            }
        }
        public decimal? ValorDesconto
        {
            get
            {
                return Converte.CDecimal(valordesc, 2);
            }
            set
            {
                valordesc = Converte.CDecimal(value, 2);

                if (value == null)
                {
                    TxtValorDesc.Text = "A Calcular";
                }
                else
                {
                    TxtValorDesc.Text = Configuracoes.RetornaValor(valordesc);
                }
                TxtValorDesc.Tag = valordesc;
            }
        }
        /// <summary>
        /// Shares TxtValorAcresc with ValorAcrescimo, so whichever setter ran last decides the
        /// label text and Tag. The percentage is kept to 4 decimal places.
        /// </summary>
        public decimal PercAcrescimo
        {
            get
            {
                return Converte.CDecimal(pacresc, 4);
            }
            set
            {
                pacresc = Converte.CDecimal(value, 4);
                TxtValorAcresc.Text = pacresc.ToString("G0") + "%";
                TxtValorAcresc.Tag = pacresc;
            }
        }
        /// <summary>
        /// Shares TxtValorDesc with ValorDesconto in the same way as PercAcrescimo does with the
        /// surcharge label.
        /// </summary>
        public decimal PercDesconto
        {
            get
            {
                return Converte.CDecimal(pdesc, 4);
            }
            set
            {
                pdesc = Converte.CDecimal(value, 4);
                TxtValorDesc.Text = pdesc.ToString("G0") + "%";
                TxtValorDesc.Tag = pdesc;
            }
        }
        /// <summary>
        /// This flag and the three after it are plain stores through Converte.CBool with no side
        /// effects on the screen.
        /// </summary>
        public bool DefiniuAcrescimoUsuario
        {
            get
            {
                return Converte.CBool(definiuacrescusuario);
            }
            set
            {
                definiuacrescusuario = Converte.CBool(value);
            }
        }
        public bool DefiniuDescUsuario
        {
            get
            {
                return Converte.CBool(definiudescusuario);
            }
            set
            {
                definiudescusuario = Converte.CBool(value);
            }
        }
        public bool DefiniuAcrescimoPag
        {
            get
            {
                return Converte.CBool(definiuacrescpag);
            }
            set
            {
                definiuacrescpag = Converte.CBool(value);
            }
        }
        public bool DefiniuDescPag
        {
            get
            {
                return Converte.CBool(definiudescpag);
            }
            set
            {
                definiudescpag = Converte.CBool(value);
            }
        }

        //Faturas
        private DataTable TbMovFaturas = null;

        //Tef
        private clTef tef = null;

        //Bandeiras
        private DataTable TbBandeiras = null;
        private int IdBandeira = 0;
        private string DescBandeira = null;

        #endregion

        #region Declaração> Thread/Objetos Publicos

        private static Thread th;

        /// <summary>
        /// Raised by Registro_Desfaturar with (true, true) when the user chooses to cancel the
        /// coupon after a failed undo, and with (false, false) after a successful undo.
        /// </summary>
        public event Finalizou OnFinalizou;
        public event Execucao OnRefreshTerminal;
        public event TecladoVirtual OnTecladoVirtual;
        public event SolicitaDadosFidadelidade OnSolicitaDadosFidadelidade;

        public bool CarregandoPagamentos { get; private set; } = false;
        private Guid? IdFaturaPagAtual = null;

        #endregion

        #region Registros 

        public int MovTpStatusFinalizar
        {
            get
            {
                // PreVenda maps to FinalizandoVenda and CupomFiscal maps to
                // FinalizandoCupomFiscal; every other movement type yields Nenhum.
                switch (TpMov)
                {
                    case (int)Movimentacao.TpMovimentacao.PreVenda:
                        return (int)Movimentacao.TpStatus.FinalizandoVenda;
                    case (int)Movimentacao.TpMovimentacao.CupomFiscal:
                        return (int)Movimentacao.TpStatus.FinalizandoCupomFiscal;
                    default:
                        return (int)Movimentacao.TpStatus.Nenhum;
                }
            }
        }

        #region Registros> Pagamentos

        /// <summary>
        /// Returns true only when the payment list for IdMov was retrieved without an error code
        /// and has at least one entry. Registro_Faturar uses this to decide whether the movement
        /// type may still be changed.
        /// </summary>
        public bool Registro_ValidarPagamentoRealizado()
        {
            try
            {
                JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento _mov = new JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento();
                _mov.Id_Master = Configuracoes.Id_Master;
                _mov.Id_LojaMaster = Configuracoes.Id_Loja;
                _mov.StringConexao = Configuracoes.StringConexao;

                List<JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.fn_tbMovFaturaPags> lstFPags = _mov.Registro_LocalizarListFaturaPags(IdMov);
                // The null test sits inside the negated group, so a null list returns false before
                // Count is evaluated.
                if (!(lstFPags != null && _mov.RetNumero != (int)clPropriedades.Importa.erro) || lstFPags.Count == 0)
                {
                    return false;
                }
                return true;
            }
            catch { return false; }
        }

        private bool Registro_Faturar(clDispositivos.Impressora xImpressora, int? xTpMov = null)
        {
            // Every displayed amount is reset before validation, so a failed call still leaves the
            // screen cleared and ImpressoraUtilizada set.
            PermContador = true;

            // QtdPessoas is set first, and the later ValorRestante = 0 re-runs its setter, so the
            // per-person label ends at zero.
            QtdPessoas = 1;
            ValorDigitado = 0;
            ValorVendaTotal = 0;
            ValorDescTotal = 0;
            ValorAcrescTotal = 0;
            ValorRecebido = 0;
            ValorTrocoDinheiro = 0;
            ValorTrocoVale = 0;
            ValorGorjeta = 0;
            ValorRestante = 0;
            ImpressoraUtilizada = xImpressora;

            try
            {
                //Validar Impressora
                int tentativa = 0;
                // Only CupomFiscal printers that fail validation are retried. Any other printer
                // breaks out of the loop and billing continues.
                while (true)
                {
                    if (!xImpressora.Registro_ValidarImpressora(true))
                    {
                        if (xImpressora.TpMovPadrao == (int)Movimentacao.TpMovimentacao.CupomFiscal)
                        {
                            tentativa++;
                            // The first two failures retry silently after 500 ms. From the third
                            // failure on, every failure shows a prompt, because tentativa is never
                            // reset.
                            if (tentativa <= 2)
                            {
                                Thread.Sleep(500);
                                continue;
                            }
                            else
                            {
                                string[] _menu = { "Tentar Novamente", "Cancelar Emissão" };
                                string _result = Configuracoes.MostrarMensagem("Problema de Comunicação", "O Equipamento de Impressão selecionado não está pronto para Uso. Ultimo Retorno de Comunicação: " + xImpressora.Impressor.RetTexto, Mensagem.TpMensagem.Alerta, _menu, "Tentar Novamente");
                                // Any choice other than retrying aborts billing with false.
                                if (_result == "Tentar Novamente") { continue; }
                                else
                                {
                                    return false;
                                }
                            }
                        }
                    }
                    break;
                }

                //Posso Alterar o Tipo do Cupom
                if (Registro_ValidarPagamentoRealizado() == false)
                {
                    string strret = "";
                    int intnnf = 0;
                    // Uses the explicit type when given, otherwise the printer's default. On
                    // failure the returned text is shown and billing stops.
                    if (Configuracoes.Registro_AlterarTpMov(IdMov, xTpMov ?? xImpressora.TpMovPadrao, true, out intnnf, out _, out strret) == false)
                    {
                        Configuracoes.MostrarMensagem("Faturar Cupom", strret, Mensagem.TpMensagem.Erro);
                        return false;
                    }
                    NNf = intnnf > 0 ? intnnf : NNf;
                }

                // Assigned even when the type change above was skipped because payments already
                // existed.
                TpMov = xTpMov ?? xImpressora.TpMovPadrao;

                return true;
            }
            catch
            {
                // Any exception, including one raised while validating the printer, reports
                // billing as failed.
                return false;
            }
        }

        /// <summary>
        /// Loads every invoice of IdMov into TbMovFaturas. The selection is cleared so the next
        /// Registro_AvancarFatura starts at the first row.
        /// </summary>
        private void Registro_LocalizarFaturas()
        {
            JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Faturas _MovFat = new JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento.Faturas();
            _MovFat.Id_Master = Configuracoes.Id_Master;
            _MovFat.Id_LojaMaster = Configuracoes.Id_Loja;
            _MovFat.StringConexao = Configuracoes.StringConexao;

            TbMovFaturas = _MovFat.Registro_Consulta(" AND idMov = '" + IdMov.ToString() + "'");
            idfatura = null;
        }
        /// <summary>
        /// The current IdFatura must exist in TbMovFaturas, because its row index is read from the
        /// first match. Example with 3 rows: no selection opens row 0, and row 1 advances to row 2
        /// and relabels the button "Finalizar Venda". Row 2 gives index 3, which finalizes the
        /// sale. An empty table finalizes immediately.
        /// </summary>
        private void Registro_AvancarFatura()
        {
            int id = 0;
            if (IdFatura != null) { id = TbMovFaturas.Rows.IndexOf(TbMovFaturas.Select(" idFatura = '" + IdFatura.ToString() + "'")[0]) + 1; }
            if (id > TbMovFaturas.Rows.Count - 1)
            {
                Registro_FinalizarVenda();
                return;
            }

            Registro_PreencherFatura(Converte.CGuid(TbMovFaturas.Rows[id]["idFatura"]));

            //Alterando Botão e Label Caso seja a última
            if (id == TbMovFaturas.Rows.Count - 1)
            {
                BtnFinalizar.ToolTip = "Clique para Finalizar o Cupom";
                TxtFinalizar.Text = "Finalizar Venda";
                ImgFinalizar.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Certo.png"));
            }
            else
            {
                BtnFinalizar.ToolTip = "Clique para Ir para o Próximo Grupo";
                TxtFinalizar.Text = "Próximo Grupo";
                ImgFinalizar.Source = new BitmapImage(new Uri("pack://application:,,,/Images/Avancar.png"));
            }
        }
        /// <summary>
        /// The current TEF transaction is cancelled first, so tef must already exist. No selection
        /// moves to the last row. From row 0 the index becomes -1, which undoes billing, and an
        /// empty table with no selection does the same.
        /// </summary>
        private void Registro_VoltarFatura()
        {
            tef.CancelarTransacaoAtual();
            int id = TbMovFaturas.Rows.Count - 1;
            if (IdFatura != null) { id = TbMovFaturas.Rows.IndexOf(TbMovFaturas.Select(" idFatura = '" + IdFatura.ToString() + "'")[0]) - 1; }

            if (id < 0)
            {
                bool fat = Registro_Desfaturar();
                if (fat == false) { return; }
            }
            else Registro_PreencherFatura(Converte.CGuid(TbMovFaturas.Rows[id]["idFatura"]));
        }
        /// <summary>
        /// Cancels any voucher change already generated, then force-deletes all invoices of IdMov.
        /// The voucher cancellation happens whatever the delete's outcome.
        /// </summary>
        private bool Registro_Desfaturar()
        {
            JalviVan.Fit.Classe.code.clMovimentacao.Movimentacao_Pagamento _p = new Classe.code.clMovimentacao.Movimentacao_Pagamento();
            _p.Id_Master = Configuracoes.Id_Master;
            _p.Id_LojaMaster = Configuracoes.Id_Loja;
            _p.StringConexao = Configuracoes.StringConexao;

            Registro_CancelarValeTrocoGerado();
            _p.Registro_ForcarDeletarFaturas(IdMov);

            // On a delete error the user can return to the invoices or cancel the coupon. Both
            // paths return false, so Registro_VoltarFatura stays where it is.
            if (_p.RetNumero == (int)clPropriedades.Importa.erro)
            {
                string[] _menu = { "Voltar às Faturas", "Cancelar Cupom" };
                if (Configuracoes.MostrarMensagem("Cancelar Pagamentos", "Não foi possível desfazer as formas de pagamento. Motivo: " + _p.RetTexto + "\n\nO que deseja fazer?", Mensagem.TpMensagem.Alerta, _menu, "Cancelar Cupom") == "Cancelar Cupom")
                {
                    // Copying the event to a local first avoids a race with a handler being
                    // removed between the null check and the call.
                    var onfinalizou = OnFinalizou;
                    onfinalizou?.Invoke(true, true);
                }
                return false;
            }
            else
            {
                var onfinalizou = OnFinalizou;
                onfinalizou?.Invoke(false, false);
                return true;
            }
        }
        /// <summary>
        /// Stores the invoice id, then refreshes totals, payments, the default payment type, the
        /// payment options and the shown selection, in that sequence.
        /// </summary>
        private void Registro_PreencherFatura(Guid? xIdFatura)
        {
            idfatura = xIdFatura;
            Registro_PreencherTotais();
            Registro_PreencherPagamentos();
            Registro_SelecionarFPagPadrao();
            Registro_PreencherOpcoesPag();
            MostrarOpcaoSelecionada();
        }

        #endregion

        #endregion
    }
}
