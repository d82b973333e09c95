/*
 * Links a loyalty partner ("Fidelidade") to the current sale movement (IdMov), loads registration
 * and destination records, and opens the payment, voucher and gift-receipt subcontrols. For CNPJ
 * activation, a document is resolved first and then a local registration id, and the pair goes to
 * the main form's linking method. The S2 Pay flow creates a payment preference whose callbacks
 * open the QR code or pin-pad screen. Shared state is IdMov and the static Configuracoes settings,
 * and Tag is set to whichever subcontrol becomes active.
 */
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using static JalviVan.Fit.Classe.code.clPagamento;
using static JalviVan.Fit.Classe.code.Integracoes.S2Pay.ModelPedido;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using JalviVan.Fit.Code;
using System;
using System.Windows;
using System.Windows.Controls;

namespace JalviVan.Fit.Controls
{
    /// <summary>
    /// Interaction logic for FinalizarVenda.xaml
    /// </summary>
    public partial class FinalizarVenda : UserControl
    {
        /// <summary>
        /// Runs only when the PDV is activated by CNPJ. A null main form throws instead of
        /// skipping, so the sale cannot finish silently without its link.
        /// </summary>
        private void Registro_VincularDestinoFidelidadeAtivacaoCnpj(int? idCadastro, string numCartaoOuDoc, string docOverride = null)
        {
            if (Configuracoes.TpAtivacaoPDV != Configuracoes.TpAtivacao.CNPJ)
                return;

            if (Configuracoes.FrmPrincipal == null)
                throw new Exception("Não foi possível vincular o parceiro Fidelidade ao cupom.");

            // The document is resolved before the id because the id resolver can fall back to a
            // lookup by this document.
            string docResolvido = Registro_ResolverDocumentoFidelidadeCnpj(docOverride, numCartaoOuDoc);
            int idResolvido = Registro_ResolverIdLocalFidelidadeCnpj(idCadastro, docResolvido);

            // A real registration with no valid document takes its document from the stored
            // record. A missing record is an error at this point.
            if (idResolvido > 0 && idResolvido != Configuracoes.Id_Cliente_Padrao && !Funcoes.ValidaDocumento(docResolvido))
            {
                Cadastro_Dados cadFid = Registro_ObterCadastroDados(idResolvido);
                if (cadFid == null)
                    throw new Exception("Parceiro Fidelidade não localizado.");

                docResolvido = cadFid.Doc;
            }

            // Skips linking when there is neither a real registration nor a valid document. For
            // example, with no id found and a valid document, linking still happens with id 0 and
            // that document.
            if ((idResolvido <= 0 || idResolvido == Configuracoes.Id_Cliente_Padrao) && !Funcoes.ValidaDocumento(docResolvido))
                return;

            Configuracoes.FrmPrincipal.Registro_VincularParceiroFidelidade(
                idResolvido > 0 ? idResolvido : 0,
                docResolvido ?? string.Empty,
                IdMov);
        }

        /// <summary>
        /// Returns the first usable document in this order: the explicit override, the main form's
        /// loyalty document, then the card number or document typed in. The result is normalised to
        /// alphanumeric characters, and empty is returned if none qualify.
        /// </summary>
        private string Registro_ResolverDocumentoFidelidadeCnpj(string docOverride, string numCartaoOuDoc)
        {
            if (Registro_DocumentoFidelidadeUtil(docOverride))
                return Converte.ToAlphaNumericString(docOverride);

            if (Registro_DocumentoFidelidadeUtil(Configuracoes.FrmPrincipal?.DocumentoFidelidade))
                return Converte.ToAlphaNumericString(Configuracoes.FrmPrincipal.DocumentoFidelidade);

            if (Registro_DocumentoFidelidadeUtil(numCartaoOuDoc))
                return Converte.ToAlphaNumericString(numCartaoOuDoc);

            return string.Empty;
        }

        /// <summary>
        /// Starts from the given id, or the main form's loyalty id when the given one is empty,
        /// zero or the default client. It is kept only if that registration is active locally.
        /// Otherwise a valid document is looked up through the main form. The result is a positive
        /// non-default id or 0.
        /// </summary>
        private int Registro_ResolverIdLocalFidelidadeCnpj(int? idInformado, string doc)
        {
            int id = idInformado ?? 0;
            if (id <= 0 || id == Configuracoes.Id_Cliente_Padrao)
                id = Configuracoes.FrmPrincipal?.IdCadastroFidelidade ?? 0;

            if (id > 0 && id != Configuracoes.Id_Cliente_Padrao && Registro_CadastroLocalAtivo(id))
                return id;

            if (!Funcoes.ValidaDocumento(doc))
                return 0;

            int encontrado = Configuracoes.FrmPrincipal.Registro_ResolverIdCadastroPorDocumento(doc);
            if (encontrado > 0 && encontrado != Configuracoes.Id_Cliente_Padrao)
                return encontrado;

            return 0;
        }

        /// <summary>
        /// Treats a registration as active only when the lookup reports no error (RetNumero 0),
        /// status 0 and a positive id.
        /// </summary>
        private bool Registro_CadastroLocalAtivo(int idCadastro)
        {
            var cd = new Cadastro_Dados
            {
                StringConexao = Configuracoes.StringConexao,
                Id_LojaMaster = Configuracoes.Id_Loja,
                Id_Master = Configuracoes.Id_Master,
                IdCadastro = idCadastro
            };
            cd.Registro_LocalizarID();
            return cd.RetNumero == 0 && cd.IndStatus == 0 && cd.IdCadastro > 0;
        }

        /// <summary>
        /// A document counts only if it is non-blank and valid, and is neither the store's own CNPJ
        /// nor the default client's document.
        /// </summary>
        private static bool Registro_DocumentoFidelidadeUtil(string doc)
        {
            if (string.IsNullOrWhiteSpace(doc))
                return false;

            if (!Funcoes.ValidaDocumento(doc))
                return false;

            if (Configuracoes.Registro_DocumentoEhCnpjLoja(doc))
                return false;

            // Both sides are compared in alphanumeric form, so punctuation differences such as
            // "12.345/0001" vs "123450001" do not hide a match.
            string d = Converte.ToAlphaNumericString(doc);
            string p = Converte.ToAlphaNumericString(Configuracoes.Doc_Cliente_Padrao ?? string.Empty);
            return d.Length > 0 && d != p;
        }

        /// <summary>
        /// This path is used when partner linking per sale is enabled (VincularParceiroVenda == 1).
        /// It needs a real, non-default id and does no fallback resolution. The document comes from
        /// the override or else from the stored registration.
        /// </summary>
        private void Registro_VincularDestinoFidelidade(int idCadastro, string docOverride = null)
        {
            if (Configuracoes.VincularParceiroVenda != 1)
                return;

            if (idCadastro <= 0 || idCadastro == Configuracoes.Id_Cliente_Padrao)
                return;

            if (Configuracoes.FrmPrincipal == null)
                throw new Exception("Não foi possível vincular o parceiro Fidelidade ao cupom.");

            string doc = docOverride;
            if (string.IsNullOrWhiteSpace(doc))
            {
                Cadastro_Dados cadFid = Registro_ObterCadastroDados(idCadastro);
                if (cadFid == null)
                    throw new Exception("Parceiro Fidelidade não localizado.");

                doc = cadFid.Doc;
            }

            Configuracoes.FrmPrincipal.Registro_VincularParceiroFidelidade(
                idCadastro,
                doc ?? string.Empty,
                IdMov);
        }

        /// <summary>
        /// Loads the destination record of the current movement. A lookup that reports RetNumero 1
        /// throws with the record's own message text.
        /// </summary>
        public Movimentacao_Dest Registro_ObterMovDest()
        {
            Movimentacao_Dest destino = new Movimentacao_Dest();
            destino.StringConexao = Configuracoes.StringConexao;
            destino.Id_LojaMaster = Configuracoes.Id_Loja;
            destino.Id_Master = Configuracoes.Id_Master;
            destino.IdMov = IdMov;
            destino.Registro_LocalizarMov();
            if (destino.RetNumero == 1)
                throw new Exception(destino.RetTexto);

            return destino;
        }

        /// <summary>
        /// Returns null only for a null id. A lookup that reports RetNumero 1 throws, and any other
        /// result is returned to the caller for its own checks.
        /// </summary>
        public Cadastro_Dados Registro_ObterCadastroDados(int? idCadastro)
        {
            if (idCadastro == null)
                return null;

            Cadastro_Dados cadFid = new Cadastro_Dados();
            cadFid.StringConexao = Configuracoes.StringConexao;
            cadFid.Id_LojaMaster = Configuracoes.Id_Loja;
            cadFid.Id_Master = Configuracoes.Id_Master;
            cadFid.IdCadastro = Converte.ToInt(idCadastro);
            cadFid.Registro_LocalizarID();
            if (cadFid.RetNumero == 1)
                throw new Exception(cadFid.RetTexto);

            return cadFid;
        }

        #region Métodos Privados

        #region Pagamento

        /// <summary>
        /// Deletes one payment installment by id. The outcome in RetNumero is not inspected here.
        /// </summary>
        private void Registro_DeletarFaturaPag(Guid? xIdFaturaPag)
        {
            Movimentacao_Pagamento fat = new Movimentacao_Pagamento();
            fat.StringConexao = Configuracoes.StringConexao;
            fat.Id_Master = Configuracoes.Id_Master;
            fat.Id_LojaMaster = Configuracoes.Id_Loja;
            fat.IdFaturaPag = xIdFaturaPag;
            fat.Registro_Deletar();
        }
        #endregion

        #region S2Pay

        /// <summary>
        /// Used as the S2 Pay callback: with no QR payload the pin-pad screen is shown, otherwise
        /// the QR code is shown with its optional due date. Either way the control is made visible
        /// afterwards.
        /// </summary>
        private void Registro_ExibirQrCode(QrCodeS2Pay.TpTela xTpAbertura, Guid xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao, string xDadosQrCode, DateTime? xDVencimento)
        {
            if (string.IsNullOrWhiteSpace(xDadosQrCode))
            {
                CtrlQrCode.ShowPinPad(xTpAbertura, IdMov, xIdFaturaPag, xTpTransacao);
            }
            else
            {
                CtrlQrCode.ShowQrCode(xTpAbertura, IdMov, xIdFaturaPag, xTpTransacao, xDadosQrCode, xDVencimento);
            }

            CtrlQrCode.Visibility = Visibility.Visible;
        }

        private void Registro_ExibirS2Pay(QrCodeS2Pay.TpTela xTpAbertura, Guid xIdFaturaPag, S2PayEnums.TpTransacaoPagamento xTpTransacao)
        {
            CtrlQrCode.ShowPinPad(xTpAbertura, IdMov, xIdFaturaPag, xTpTransacao);
            CtrlQrCode.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Maps the payment form to an S2 Pay transaction type and builds a response handler that
        /// carries the two display callbacks. It then asks for a payment preference for this
        /// installment's id and paid amount, and the elapsed time is written to the console.
        /// </summary>
        private void Registro_Faturar_S2Pay(Movimentacao_Pagamento xPag, Pagamento_Dados xFPag)
        {
            //Obter o tempo total
            var totalStopwatch = System.Diagnostics.Stopwatch.StartNew();

            var pedidoResponse = new PedidoResponse();
            OnExibirQrCode OnExibirQrCode = new OnExibirQrCode(Registro_ExibirQrCode);
            OnExibirS2Pay OnExibirS2Pay = new OnExibirS2Pay(Registro_ExibirS2Pay);
            S2PayEnums.TpTransacaoPagamento tpTransacao = Code.Integracoes.S2PayHelper.ConverteFPagParaTEF(xFPag);
            var delegateResp = Code.Integracoes.S2PayHelper.RetornaImplementacaoInterface(tpTransacao, Converte.ToEnum<Pagamento_Dados.tpMod>(xFPag.TpMod), OnExibirQrCode, OnExibirS2Pay);
            var xRespCriarPreferencia = Code.Integracoes.S2PayHelper.RetornaImplementacaoInterface(tpTransacao).CriarPreferencia(xPag.IdFaturaPag, tpTransacao, xPag.VPago, delegateResp);

            totalStopwatch.Stop();
            Console.WriteLine($"Tempo para criar preferência S2 Pay: {totalStopwatch.ElapsedMilliseconds} ms");

            // Item4 is the success flag and Item5 the failure reason. On failure the just-created
            // payment record is deleted and the invoice reloaded, so no unpaid installment
            // remains.
            if (!xRespCriarPreferencia.Item4)
            {
                xPag.Registro_Deletar();
                Configuracoes.MostrarMensagem("s2 Pay", $"Não foi possível criar o pagamento. Motivo: {xRespCriarPreferencia.Item5}", Mensagem.TpMensagem.Erro);
                Registro_CarregarFatura();
            }
            else
            {
                // On success, Tag marks the QR/pin-pad control as the active screen.
                Tag = CtrlQrCode;
            }
        }

        #endregion

        #region Vale

        /// <summary>
        /// A pending exchange voucher flagged for automatic insertion is registered without showing
        /// the voucher screen. Otherwise the voucher screen is opened. In both branches the
        /// customer document is sent as empty when it equals the default client's document, and the
        /// register number is passed with 100 added.
        /// </summary>
        private void Registro_Faturar_ZenlenexVale(Movimentacao_Pagamento xPag)
        {
            if (ValePendente != null && ValePendente.InserirValeTroca)
            {
                CtrlFinalizarVale.Registro_ValeAutomatico(ValePendente.NroVale,
                    Converte.ToAlphaNumericString(Configuracoes.FrmPrincipal.Documento),
                    Converte.ToAlphaNumericString(Configuracoes.Doc_Cliente_Padrao) == Converte.ToAlphaNumericString(Configuracoes.FrmPrincipal.Documento) ? "" : Configuracoes.FrmPrincipal.Documento,
                    xPag,
                    idmov,
                    nnf,
                    Configuracoes.Nro_Caixa + 100);
            }
            else
            {
                Tag = CtrlFinalizarVale;
                CtrlFinalizarVale.Visibility = Visibility.Visible;
                // Forces a layout pass so the control is measured before Show fills it.
                CtrlFinalizarVale.UpdateLayout();
                CtrlFinalizarVale.Show(Converte.ToAlphaNumericString(Configuracoes.Doc_Cliente_Padrao) == Converte.ToAlphaNumericString(Configuracoes.FrmPrincipal.Documento) ? "" : Configuracoes.FrmPrincipal.Documento,
                    xPag,
                    idmov,
                    nnf,
                    Configuracoes.Nro_Caixa + 100);
            }
        }

        /// <summary>
        /// Fills the add-voucher screen with the cash change (ValorTrocoDinheiro) for the current
        /// invoice. If filling fails, the close handler runs right away instead of leaving the
        /// screen open.
        /// </summary>
        private void Registro_GerarVale()
        {
            CtrlAdicionarVale.Visibility = Visibility.Visible;
            if (CtrlAdicionarVale.Registro_Preencher(JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels.Vale.TpVale.ValeTroco,
              Converte.ToAlphaNumericString(Configuracoes.Doc_Cliente_Padrao) == Converte.ToAlphaNumericString(Configuracoes.FrmPrincipal.Documento) ? "" : Configuracoes.FrmPrincipal.Documento,
              ValorTrocoDinheiro, IdFatura))
            {
                Tag = CtrlAdicionarVale;
            }
            else
            {
                CtrlAdicionarVale_OnFechar();
            }
        }

        /// <summary>
        /// Changes how the invoice's change is recorded according to the flag. RetNumero 1 throws
        /// with the detail text appended.
        /// </summary>
        private void Registro_AlterarTroco(Boolean xVale)
        {
            Movimentacao_Pagamento.Faturas fat = new Movimentacao_Pagamento.Faturas();
            fat.IdFatura = IdFatura;
            fat.StringConexao = Configuracoes.StringConexao;
            fat.Id_LojaMaster = Configuracoes.Id_Loja;
            fat.Id_Master = Configuracoes.Id_Master;
            fat.Registro_AlterarTipoTroco(xVale);
            if (fat.RetNumero == 1)
            {
                throw new Exception("Erro ao Alterar o Troco. Detalhe: " + fat.RetTexto);
            }
        }

        #endregion 

        #region ViaPresente

        /// <summary>
        /// Stops the counter before the gift-receipt screen opens. If Show returns false, the
        /// normal close handler runs at once, so the flow continues as if the user had closed it.
        /// </summary>
        private void Registro_AbrirViaPresente()
        {
            Registro_PararContador();
            CtrlViaPresente.Visibility = Visibility.Visible;
            if (CtrlViaPresente.Show(IdMov, NNf, false))
            {
                Tag = CtrlViaPresente;
            }
            else
            {
                CtrlViaPresente_OnFechar();
            }
        }

        #endregion

        #endregion 
    }
}
