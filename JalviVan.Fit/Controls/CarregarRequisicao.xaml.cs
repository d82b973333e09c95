/*
 * Shows a waiting screen while a movement's products are sent to a promotions service, and writes
 * any returned discounts back to the movement. CarregarPromocoes starts a one-second timer that
 * shows elapsed time and reveals the cancel button after three ticks, then awaits
 * EnviarCompraInicial. That method reads the products, keeps one row per product id and posts them
 * with the customer document. When discounts come back, it deletes the movement's invoices and
 * stores the discounts as XML built by GerarXml. The normal end and the cancel button both finish
 * through FinalizarCarregamento, and RequisicaoCancelada keeps a cancelled load from writing
 * results or finishing twice.
 */
using TorleRix.Util;
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using static JalviVan.Fit.Code.clDispositivos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Linq;
using JalviVan.Fit.Classe.code.touchone.promocoes.Models;
using TorleRix;

namespace JalviVan.Fit.Controls
{
    public partial class CarregarRequisicao : UserControl
    {
        #region Delegates
        public delegate void Fechar();
        public event Fechar OnFechar;

        /// <summary>
        /// FinalizarCarregamento is the only raiser shown; it passes false for
        /// xVerificaTransacaoPendente, xValidarPromocoes and xValidarValePendente, and true for
        /// xpermiteAbrirIdentificacaoVenda.
        /// </summary>
        public delegate void Terminou(Impressora xImpressora, bool xVerificaTransacaoPendente = false, int? xTpMov = null, bool xpermiteAbrirIdentificacaoVenda = true, bool xValidarPromocoes = true, bool xValidarValePendente = true);
        public event Terminou OnTerminou;
        #endregion

        #region Propriedades
        /// <summary>
        /// Not assigned in this control; its current value is passed on as the first argument of
        /// OnTerminou.
        /// </summary>
        public Impressora Impressora;

        /// <summary>
        /// Created anew on each CarregarPromocoes call and stopped in FinalizarCarregamento, so
        /// that method needs a load to have started.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// Seconds elapsed in the current load, incremented once per tick.
        /// </summary>
        private int _contador;

        /// <summary>
        /// Set by the cancel button and checked twice: after the service reply, so a cancelled load
        /// writes nothing, and after EnviarCompraInicial, so the load is not finished a second
        /// time.
        /// </summary>
        bool RequisicaoCancelada = false;
        #endregion
        public CarregarRequisicao()
        {
            InitializeComponent();
        }
        #region Funcoes Publicas
        public async Task CarregarPromocoes(Guid? IdMov, string xDoc, int? xTpMov = null)
        {
            try
            {
                // Hidden at start and shown by the timer after three seconds, so _timer already
                // exists when a cancel stops it.
                BtnCancelar.Visibility = Visibility.Hidden;
                RequisicaoCancelada = false;
                _contador = 0;
                txtTempo.Text = "Tempo decorrido: 0:00";
                _timer = new DispatcherTimer
                {
                    Interval = TimeSpan.FromSeconds(1)
                };

                _timer.Tick += (s, e) =>
                {
                    _contador++;
                    var tempo = TimeSpan.FromSeconds(_contador);

                    // Hours appear only from 3600 seconds on: 75 seconds shows 01:15 and 3700
                    // seconds shows 01:01:40.
                    txtTempo.Text = (tempo.Hours > 0)
                        ? $"Tempo decorrido: {tempo:hh\\:mm\\:ss}"
                        : $"Tempo decorrido: {tempo:mm\\:ss}";
                    if (_contador >= 3)
                    {
                        BtnCancelar.Visibility = Visibility.Visible;
                    }
                };

                _timer.Start();
                await EnviarCompraInicial(IdMov, xDoc);


                if (!RequisicaoCancelada)
                {
                    FinalizarCarregamento(xTpMov);
                }
            }
            catch (Exception)
            {
                // Any exception still closes the screen and raises the completion event with the
                // caller's xTpMov.
                FinalizarCarregamento(xTpMov);
            }
        }

        private void BtnCancelar_Click(object sender, RoutedEventArgs e)
        {
            RequisicaoCancelada = true;
            // Finishes at once without waiting for the running request, and passes a null xTpMov
            // because this handler does not have it.
            FinalizarCarregamento();
        }
        #endregion
        #region Funcoes de processamento
        private async Task EnviarCompraInicial(Guid? xIdMov, string xDoc)
        {
            try
            {

                var xMov = new clMovimentacao.Movimentacao_Prod()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1,
                    IdMov = xIdMov,
                };

                var prods = xMov.Registro_RetornaProdPromocoes();

                //Ajuste para produtos duplicados
                var xListMovProdTouchone = new List<MovProdTouchone>();
                // Only the first row of each Id_Prod is sent. For example, two rows for one
                // product with quantities 2 and 3 become a single item with quantity 2.
                foreach (var p in prods.GroupBy(mp => mp.Id_Prod).Select(grupo => grupo.First()).ToList())
                {
                    // Values the row does not supply are set to empty GUIDs or zero. An indStatus
                    // of 1 marks the item cancelled, and an indFin of 1 sets IndFin.
                    var xMovProdTouchone = new MovProdTouchone
                    {
                        Id = p.Id_Prod,
                        ProdutoGradeId = Guid.Empty,
                        VendedorId = Guid.Empty,
                        DepositoId = Guid.Empty,
                        CProd = p.cProd,
                        Cean = p.cEan,
                        XProd = p.xProd,
                        QCom = p.qCom,
                        UCom = p.uCom,
                        VUnCom = p.vUnCom,
                        VProd = p.vProd,
                        VFrete = p.vFrete,
                        VSeg = p.vSeg,
                        VDesc = p.vDesc,
                        VOutro = p.vOutro,
                        VDescEmbutido = 0,
                        VOutroEmbutido = 0,
                        InfAdic = p.infAdProd,
                        Cancelado = p.indStatus == 1,
                        TabelaPrecoId = Guid.Empty,
                        TaxaServico = 0,
                        ValorServico = 0,
                        ProdutoPaiId = p.Id_Prod,
                        IndFin = p.indFin == 1,
                        IndEstoque = true,
                        TpProduto = p.tpProduto,
                        SetorId = Guid.Empty,
                        EnviarSetor = true,
                        DataHoraLancamento = p.dInsert
                    };
                    xListMovProdTouchone.Add(xMovProdTouchone);
                }


                var xTouchoneRequest = new clTouchonePromocoes
                {
                    Produtos = xListMovProdTouchone,
                    DocumentoCliente = xDoc.ToAlphaNumericString()
                };

                var xTouchonePromocoes = new TouchonePromocoes();
                // The reply is a product list whose Descontos feed both the check and the XML
                // below.
                var xRet = await xTouchonePromocoes.ProcessarPromocao(xTouchoneRequest, true);

                // If the user cancelled while the request was running, nothing is written.
                if (RequisicaoCancelada) return;


                // The movement is left unchanged when no returned product carries a discount.
                if (xRet.Any(x => x.Descontos.Any()))
                {
                    var xml = GerarXml(xRet);
                    var xPag = new Movimentacao_Pagamento
                    {
                        Id_Master = Configuracoes.Id_Master > 0 ? Configuracoes.Id_Master : 1,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        StringConexao = Configuracoes.StringConexao
                    };
                    // The movement's invoices are deleted first, and the promotions are added
                    // after that.
                    xPag.Registro_ForcarDeletarFaturas(xIdMov);
                    xMov.Registro_AdicionarPromocoesIntegracao(xml);
                    // A RetNumero of 1 reports a failed insert; throwing routes it to the retry
                    // prompt, with RetTexto shown in the message.
                    if (xMov.RetNumero == 1) throw new Exception(xMov.RetTexto);
                }
            }
            catch (Exception ex)
            {
                var xRetorno = Configuracoes.MostrarMensagem("Erro de comunicação", $"Não foi possivel comunicar com a API de promoções. {ex.Message}{Environment.NewLine}Deseja tentar novamente?", Mensagem.TpMensagem.Pergunta, new[] { "Sim", "Não" }, "Sim");
                if (xRetorno == "Sim")
                {
                    // A retry repeats the whole send, re-reading the products and calling the
                    // service again; each new failure asks the user again.
                    await EnviarCompraInicial(xIdMov, xDoc);
                }
                else
                {
                    // Declining ends the send without writing promotions, and CarregarPromocoes
                    // then finishes the load unless it was cancelled.
                    return;
                }
            }

        }

        /// <summary>
        /// Emits one Promocao node per discount, so a product with two discounts adds two nodes and
        /// a product with none adds nothing. TotDesc and VDesc both carry the same ValorDesconto.
        /// </summary>
        private XElement GerarXml(List<MovProdTouchone> xProdutos)
        {
            try
            {
                var xml = new XElement("Promocoes");

                foreach (var xMovProdTouchone in xProdutos)
                {
                    foreach (var xDescontosTouchone in xMovProdTouchone.Descontos)
                    {
                        var elementos = new List<XElement>
                        {
                            new XElement("IdProd", xMovProdTouchone.Id),
                            new XElement("DescPromocao", xDescontosTouchone.Promocao.PromocaoNome),
                            new XElement("TpPromocao", xDescontosTouchone.Promocao.TipoPromocaoRegra),
                            new XElement("TotDesc", xDescontosTouchone.Promocao.ValorDesconto),
                            new XElement("VDesc", xDescontosTouchone.Promocao.ValorDesconto),
                        };

                        if (elementos.Any())
                        {
                            var promocaoNode = new XElement("Promocao", elementos);
                            xml.Add(promocaoNode);
                        }
                    }
                }

                return xml;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Stops the timer before raising OnFechar and then OnTerminou. The normal path and the
        /// cancel path both end here.
        /// </summary>
        private void FinalizarCarregamento(int? xTpMov = null)
        {
            _timer.Stop();
            OnFechar?.Invoke();

            OnTerminou(Impressora, false, xTpMov, true, false, false);
        }
        #endregion
    }
}
