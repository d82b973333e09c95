using System;
using System.Collections.Generic;
using System.Windows;
using TorleRix.Util;
using ValroLin.Fit;
using ValroLin.Fit.Modelos;
using ValroLin.Fit.PayGo;
using JalviVan.Fit.Controls.Tef;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static ValroLin.Fit.PayGo.CustomObjects;
using static ValroLin.Fit.PayGo.Enums;

namespace JalviVan.Fit.Code
{
    /// <summary>
    /// Ponte do PDV com o TEF (ValroLin.Fit): escolhe o provedor pelo método configurado, envia as
    /// vendas, confirmações e cancelamentos e devolve os retornos por eventos.
    /// </summary>
    public class clTef
    {
        public delegate void StatusTEFAlterado(string xMensagem);
        public delegate void FinalizouTransacao(Movimentacao_Pagamento.Fatura_Tefs xTef, int xRetNumero, string xRetTexto, DadosRetornoTransacao xRetornoTransacao, List<PW_Parameter> xRetornoParametros);
        public delegate void GravarRetornoTransacao(DadosRetornoTransacao xRetornoTransacao);

        public event StatusTEFAlterado OnStatusTEFAlterado;
        public event FinalizouTransacao OnFinalizouTransacao;
        public event GravarRetornoTransacao OnGravarRetornoTransacao;

        private readonly Configuracoes.TpMetodoTef metodo;
        private readonly DadosTef dadosTef;
        private readonly Comunicacao comunicacao;
        private readonly string operador;

        /// <summary>
        /// The TEF row of the payment being charged; the provider's closing event is reported with
        /// it.
        /// </summary>
        private Movimentacao_Pagamento.Fatura_Tefs tefAtual;

        /// <summary>
        /// Takes the method and the store's TEF data from the PDV settings.
        /// </summary>
        public clTef() : this(Configuracoes.MetodoComunicacaoTef, new DadosTef
        {
            CNPJ = Converte.ToAlphaNumericString(Configuracoes.Loja_Doc),
            CNPJSoftwareHouse = Configuracoes.CNPJHomologacaoTEF,
            IdLoja = Configuracoes.SiTEF_IdLoja,
            IdTerminal = Configuracoes.Nro_Caixa.ToString(),
            IPServer = Configuracoes.SiTEF_IPServidor,
            NomeLoja = Configuracoes.Loja_Nome,
            CodAtivacao = Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.SafrapayTef ? Configuracoes.SAFRAPAY_ActivationCode : Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.Aditum ? Configuracoes.ADITUM_ActivationCode : string.Empty,
            Token = Configuracoes.SAFRAPAY_Token,
        }, Configuracoes.Login_Master)
        {
        }

        public clTef(Configuracoes.TpMetodoTef xMetodo, DadosTef xDadosTef, string xOperador)
        {
            metodo = xMetodo;
            dadosTef = xDadosTef;
            operador = xOperador;

            comunicacao = new Comunicacao(Tef_OnMudaStatus, Tef_OnAddParametros, Tef_OnFinalizar, Tef_OnGravarRetorno, RetornaTipoTEF(xMetodo));
            comunicacao.TextoPadraoPinPad = xDadosTef.NomeLoja;
        }

        /// <summary>
        /// PayGo and Linx exchange files with their manager (Transacoes); every other method goes
        /// through its library or agent.
        /// </summary>
        public bool ComunicacaoArquivo
        {
            get { return metodo == Configuracoes.TpMetodoTef.PayGo || metodo == Configuracoes.TpMetodoTef.Linx; }
        }

        private static Comunicacao.TipoTEF RetornaTipoTEF(Configuracoes.TpMetodoTef xMetodo)
        {
            switch (xMetodo)
            {
                case Configuracoes.TpMetodoTef.PayGoDll:
                    return Comunicacao.TipoTEF.PayGo;
                case Configuracoes.TpMetodoTef.Sitef:
                    return Comunicacao.TipoTEF.SiTef;
                case Configuracoes.TpMetodoTef.PagSeguro:
                    return Comunicacao.TipoTEF.PagSeguro;
                case Configuracoes.TpMetodoTef.SafrapayTef:
                    return Comunicacao.TipoTEF.SafrapayTef;
                case Configuracoes.TpMetodoTef.PayTef:
                    return Comunicacao.TipoTEF.PayTef;
                case Configuracoes.TpMetodoTef.Aditum:
                    return Comunicacao.TipoTEF.Aditum;
                case Configuracoes.TpMetodoTef.Linx:
                    return Comunicacao.TipoTEF.Lynx;
                default:
                    return Comunicacao.TipoTEF.PayGo_Arquivo;
            }
        }

        /// <summary>
        /// Payment mode 3 is credit and 4 is debit (the NF-e tPag codes); any other lets the
        /// terminal ask.
        /// </summary>
        private static TipoCartao RetornaTipoCartao(int xTpMod)
        {
            switch (xTpMod)
            {
                case 3:
                    return TipoCartao.Credito;
                case 4:
                    return TipoCartao.Debito;
                default:
                    return TipoCartao.Todos;
            }
        }

        /// <summary>
        /// The store's TEF data and the operator on a new request of type T.
        /// </summary>
        private T RetornaDados<T>() where T : DadosTransacao, new()
        {
            return new T
            {
                CNPJ = dadosTef.CNPJ,
                CNPJSoftwareHouse = dadosTef.CNPJSoftwareHouse,
                IdLoja = dadosTef.IdLoja,
                IdTerminal = dadosTef.IdTerminal,
                IPServer = dadosTef.IPServer,
                NomeLoja = dadosTef.NomeLoja,
                CodAtivacao = dadosTef.CodAtivacao,
                Token = dadosTef.Token,
                Operador = operador,
                DataTransacao = DateTime.Now
            };
        }

        private DadosVenda RetornaDadosVenda(decimal xValor, int xQParc, int xTpMod, string xRedeCredenciadora)
        {
            DadosVenda xDados = RetornaDados<DadosVenda>();
            xDados.ValorTotal = xValor;
            xDados.NumeroParcelas = xQParc <= 0 ? 1 : xQParc;
            xDados.Financiamento = xQParc > 1 ? TipoFinanciamento.ParceladoPeloEstabelecimento : TipoFinanciamento.AVista;
            xDados.CartaoTipo = RetornaTipoCartao(xTpMod);
            xDados.Rede = xRedeCredenciadora ?? string.Empty;
            return xDados;
        }

        #region Venda

        /// <summary>
        /// Charges the payment xPag. Its TEF row (xTef) is stored open first, so the terminal's
        /// reply is written onto it; the outcome arrives through OnGravarRetornoTransacao and
        /// OnFinalizouTransacao. The file-based methods block until their manager answers, so
        /// callers run them off the UI thread.
        /// </summary>
        public void FaturarTEF(Movimentacao_Pagamento xPag, Movimentacao_Pagamento.Fatura_Tefs xTef, int xTpMod, string xRedeCredenciadora)
        {
            tefAtual = xTef;

            if (xTef.IdFaturaTef == null)
            {
                xTef.IdFaturaPag = xPag.IdFaturaPag;
                xTef.TpTransacao = 1;
                xTef.IndStatus = (int)StatusTransacao.Aberta;
                xTef.Registro_Salvar();
                if (xTef.RetNumero == 1)
                {
                    OnFinalizouTransacao?.Invoke(xTef, 1, "Não foi possível gravar o TEF. Detalhe: " + xTef.RetTexto, null, null);
                    return;
                }
                xTef.Registro_LocalizarID();
            }

            if (ComunicacaoArquivo)
            {
                Registro_FaturarArquivo(xPag, xTef, xTpMod, xRedeCredenciadora);
                return;
            }

            DadosVenda xDados = RetornaDadosVenda(xPag.VPago, xPag.QParc, xTpMod, xRedeCredenciadora);
            xDados.IdFaturaTef = xTef.IdFaturaTef;
            xDados.IdFaturaPag = xPag.IdFaturaPag;
            xDados.NumeroTef = xTef.NumeroTef;
            xDados.NroCupom = xTef.NumeroTef.ToString();

            comunicacao.IniciarVenda(xDados);
        }

        /// <summary>
        /// Charges an accounts-receivable payment (no sale payment row): the session values travel
        /// with the sale and come back on the reply.
        /// </summary>
        public void FaturarTEF(DadosSessaoValores xDadosSessao, int xTpMod, string xRedeCredenciadora, int xTpModuloRecebimento)
        {
            tefAtual = null;

            DadosVenda xDados = RetornaDadosVenda(xDadosSessao.VTotal, xDadosSessao.QParc, xTpMod, xRedeCredenciadora);
            xDados.SessaoValores = xDadosSessao;
            xDados.ModuloRede = xTpModuloRecebimento == 1;

            comunicacao.IniciarVenda(xDados);
        }

        /// <summary>
        /// Mobile top-up sold through the TEF (the provider's top-up function).
        /// </summary>
        public void FaturarRecarga(DadosRecarga xRecarga)
        {
            tefAtual = null;

            DadosVenda xDados = RetornaDadosVenda(xRecarga.Valor, 1, 0, null);
            xDados.CartaoTipo = TipoCartao.RecargaComValorTabelado;
            xDados.Recarga = xRecarga;

            comunicacao.IniciarVenda(xDados);
        }

        private void Registro_FaturarArquivo(Movimentacao_Pagamento xPag, Movimentacao_Pagamento.Fatura_Tefs xTef, int xTpMod, string xRedeCredenciadora)
        {
            Transacoes.Cartao xCartao = xTpMod == 3 ? Transacoes.Cartao.Crédito : xTpMod == 4 ? Transacoes.Cartao.Débito : Transacoes.Cartao.NÃOINFORMADO;
            Transacoes.Financiamento xFinanciamento = xPag.QParc > 1 ? Transacoes.Financiamento.Parcelado_Pelo_Estabelecimento : Transacoes.Financiamento.À_Vista;

            OnStatusTEFAlterado?.Invoke("Aguardando o Gerenciador de TEF");

            bool xAprovada = Registro_SolicitaVenda((int)metodo, DateTime.Now.ToString("ddMMHHmmss"), xPag.VPago, xRedeCredenciadora, xPag.QParc, xCartao, xFinanciamento,
                out ResultadoComunicacao xResultado, out int xRetNumero, out string xRetTexto, 0, 0, false, false, false, 0, xTef.IdFaturaTef);

            DadosRetornoTransacao xRetorno = RetornaDadosRetorno(xResultado, xTef.IdFaturaTef, xPag.IdFaturaPag);
            if (xRetorno != null)
                OnGravarRetornoTransacao?.Invoke(xRetorno);

            // A sale the manager refused or undid is reported as an error even when no code came
            // back.
            OnFinalizouTransacao?.Invoke(xTef, xAprovada ? 0 : (xRetNumero != 0 ? xRetNumero : 1), xRetTexto, xRetorno, null);
        }

        /// <summary>
        /// The manager's reply file in the form the screens store (Fatura_Tefs through
        /// DadosRetornoTransacao); null when there was no reply.
        /// </summary>
        private static DadosRetornoTransacao RetornaDadosRetorno(ResultadoComunicacao xResultado, Guid? xIdFaturaTef, Guid? xIdFaturaPag)
        {
            if (xResultado == null)
                return null;

            DateTime.TryParseExact(Converte.CString(xResultado._022_dComp) + Converte.CString(xResultado._023_hComp), "ddMMyyyyHHmmss",
                System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime xData);

            return new DadosRetornoTransacao
            {
                IdFaturaTef = xIdFaturaTef,
                IdFaturaPag = xIdFaturaPag,
                TipoComunicacao = (DadosRetornoTransacao.TpComunicacao)(int)xResultado.TpComunicacao,
                Identificacao = xResultado._001_Identificacao,
                NSU = xResultado._012_NSU,
                CodigoAutorizacao = xResultado._013_CodAut,
                CodigoControle = xResultado._027_codControle,
                DataAutorizacao = xData == DateTime.MinValue ? DateTime.Now : xData,
                ReciboCliente = xResultado._713_viaCliente,
                ReciboEstabelecimento = xResultado._715_viaEstab,
                NumeroCartao = xResultado._740_numCartao,
                Bandeira = string.IsNullOrWhiteSpace(xResultado._742_bandeira) ? "Outros" : xResultado._742_bandeira,
                Rede = xResultado._010_Rede,
                Financiamento = xResultado._732_1_financiamento,
                StatusConf = xResultado._729_statusConf,
                statusTransacao = xResultado.IndStatusComunicacao,
                Xml = new System.Xml.Linq.XElement("arquivo", Converte.CString(xResultado._arquivo))
            };
        }

        /// <summary>
        /// Sale through the file-based manager (PayGo or Linx, by xIntTpComunicacao), as
        /// Transacoes does it; blocks until the manager answers.
        /// </summary>
        public bool Registro_SolicitaVenda(int xIntTpComunicacao, string xIdentificador, decimal xVTotal, string xTpRede, int xNParcelas, Transacoes.Cartao xTpCartao, Transacoes.Financiamento xTpFinanciamento, out ResultadoComunicacao xRetorno, out int xRetNumero, out string xRetTexto, decimal xValorTroco = 0, decimal xValorDesconto = 0, bool xViaDiferenciada = false, bool xViaResumida = false, bool xCancelarOperacao = false, int xMoeda = 0, Guid? xIdTef = null)
        {
            return Transacoes.Registro_SolicitaVenda(xIntTpComunicacao, xIdentificador, xVTotal, xTpRede, xNParcelas, xTpCartao, xTpFinanciamento, out xRetorno, out xRetNumero, out xRetTexto,
                xValorTroco, xValorDesconto, xViaDiferenciada, xViaResumida, xCancelarOperacao, xMoeda, xIdTef);
        }

        #endregion

        #region Pendências

        /// <summary>
        /// Confirms a transaction the terminal left pending (cupom xNumero of xData).
        /// </summary>
        public Tuple<DadosRetornoTransacao, List<PW_Parameter>> ConfirmarTransacaoPendente(string xNumero, DateTime xData, List<PW_Parameter> xParametros)
        {
            return Registro_FinalizarPendente(1, xNumero, xData, xParametros);
        }

        /// <summary>
        /// Undoes a transaction the terminal left pending; an empty xNumero undoes the last one.
        /// </summary>
        public Tuple<DadosRetornoTransacao, List<PW_Parameter>> CancelarTransacaoPendente(string xNumero, DateTime xData, List<PW_Parameter> xParametros)
        {
            return Registro_FinalizarPendente(0, xNumero, xData, xParametros);
        }

        private Tuple<DadosRetornoTransacao, List<PW_Parameter>> Registro_FinalizarPendente(int xConfirma, string xNumero, DateTime xData, List<PW_Parameter> xParametros)
        {
            DadosRetornoTransacao xRetorno = new DadosRetornoTransacao
            {
                statusTransacao = xConfirma == 1 ? StatusTransacao.Confirmada : StatusTransacao.Estornada,
                StatusConf = xConfirma
            };

            if (metodo == Configuracoes.TpMetodoTef.PayGoDll)
            {
                // PayGo confirms or undoes with the fields of the reply it gave.
                if (xParametros != null)
                    comunicacao.ConfirmarTransacao(xConfirma == 1 ? E_PWCNF.PWCNF_CNF_AUTO : E_PWCNF.PWCNF_REV_AUTO_ABORT, xParametros);
            }
            else if (ComunicacaoArquivo)
            {
                Transacoes.Registro_CorrigirPendencias((int)metodo);
            }
            else
            {
                comunicacao.ConfirmarTransacao(dadosTef, xConfirma, xNumero, xData);
            }

            return Tuple.Create(xRetorno, xParametros);
        }

        /// <summary>
        /// Asks the terminal for transactions left open; they come back through
        /// OnFinalizouTransacao.
        /// </summary>
        public void VerificaTransacaoPendente()
        {
            tefAtual = null;

            if (ComunicacaoArquivo)
                Transacoes.Registro_CorrigirPendencias((int)metodo);
            else
                comunicacao.VerificaTransacaoPendente(RetornaDadosVenda(0, 1, 0, null));
        }

        public void CancelarTransacaoAtual()
        {
            comunicacao.CancelarTransacaoAtual();
        }

        #endregion

        #region Administrativo

        public void TransacaoAdministrativa()
        {
            tefAtual = null;
            comunicacao.TransacaoAdministrativa(RetornaDados<DadosCancelamento>());
        }

        public void ReimprimirUltimoCupom()
        {
            tefAtual = null;
            comunicacao.ReimprimirUltimoCupom(RetornaDadosVenda(0, 1, 0, null));
        }

        /// <summary>
        /// Installs the PayGo capture point (the terminal's registration with its server).
        /// </summary>
        public void InstalarPontoDeCaptura()
        {
            tefAtual = null;
            comunicacao.IniciarTransacao(E_PWOPER.PWOPER_INSTALL, CustomObjects.getParametrosObrigatorios(), false);
        }

        #endregion

        #region PinPad

        public bool PermiteAborto()
        {
            return comunicacao.PermiteAborto();
        }

        public bool PermiteDigitacaoPinPad()
        {
            return comunicacao.PermiteDigitacaoPinPad();
        }

        public void MostrarNoPinPad(DadosTef xDados, string xMensagem = "")
        {
            comunicacao.MostrarNoPinPad(xDados, xMensagem);
        }

        public string SolicitarNroCartao(DadosTef xDados)
        {
            return comunicacao.SolicitarNroCartao(xDados);
        }

        public string SolicitarSenha(DadosTef xDados)
        {
            return comunicacao.SolicitarSenha(xDados);
        }

        #endregion

        #region Eventos do TEF

        private void Tef_OnMudaStatus(string xMensagem)
        {
            OnStatusTEFAlterado?.Invoke(xMensagem);
        }

        private void Tef_OnGravarRetorno(DadosRetornoTransacao xDadosRetorno)
        {
            OnGravarRetornoTransacao?.Invoke(xDadosRetorno);
        }

        private void Tef_OnFinalizar(int xRetorno, string xMensagem, DadosRetornoTransacao xDadosRetorno, List<PW_Parameter> xParametros)
        {
            OnFinalizouTransacao?.Invoke(tefAtual, xRetorno, xMensagem, xDadosRetorno, xParametros);
        }

        /// <summary>
        /// The terminal asks the operator for a value or a choice: the capture window asks it and
        /// its answer goes back to the provider, which waits for it (ParametroTransacao).
        /// </summary>
        private void Tef_OnAddParametros(TipoParametro xTipo, string xTitulo, List<DadosOpcoesMenu> xMenu)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                CapturaDados xCaptura = new CapturaDados();
                xCaptura.OnRetParametroTransacao += xParam =>
                {
                    comunicacao.ParametroTransacao = xParam;
                    xCaptura.Dispatcher.BeginInvoke(new Action(xCaptura.Close));
                };
                xCaptura.Show();

                if (xTipo == TipoParametro.Texto)
                    xCaptura.IniciarTexto(xTitulo);
                else if (xTipo == TipoParametro.SimNao)
                    xCaptura.IniciarMenu(xTitulo, new List<DadosOpcoesMenu> { new DadosOpcoesMenu { Valor = "0", Texto = "Sim" }, new DadosOpcoesMenu { Valor = "1", Texto = "Não" } });
                else
                    xCaptura.IniciarMenu(xTitulo, xMenu);
            }));
        }

        #endregion
    }
}
