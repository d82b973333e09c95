/*
 * Runs the checkout step of a sale and the order, command and client screens around it inside the
 * main window. Each screen control is created once on first use, wired to window handlers and
 * added to either GrdModaisCheios or GrdModaisCentrais. After that it is shown by hiding the other
 * modals, setting Visibility and storing the active control in Tag. MostrarFinalizaVenda is the
 * central gate: it may first detour to client search, an NF-e question, client editing or sale
 * identification. The identification detour keeps its arguments in parametrosFinalizacao so
 * checkout can be reopened later with the same printer, pending flag and movement type. Pending
 * card records are reconciled against the database before the checkout control validates opening,
 * and a promotions loader wired back to MostrarFinalizaVenda may follow.
 */
using JalviVan.Fit.Classe.code;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Classe.code.Integracoes.S2Pay;
using JalviVan.Fit.Code;
using JalviVan.Fit.Code.Integracoes;
using JalviVan.Fit.Controls;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.Linq;
using TorleRix.Util;
using SeltaTix.Estrutura.Models;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interação lógica para Principal.xam
    /// </summary>
    public partial class Principal : Window
    {
        /// <summary>
        /// Creates the checkout control only when it does not exist yet, so IdMov and TpMov are
        /// copied from the window at creation time and are not refreshed by later calls here;
        /// handlers are therefore subscribed exactly once.
        /// </summary>
        private void InstanciarFinalizaVenda()
        {
            if (FinalizarVenda1 == null)
            {
                FinalizarVenda1 = new FinalizarVenda();
                FinalizarVenda1.Visibility = Visibility.Collapsed;
                FinalizarVenda1.IdMov = IdMov;
                FinalizarVenda1.TpMov = TpMov;

                //Chama o evento Finalizou
                FinalizarVenda1.OnFinalizou += FinalizarVenda1_OnFinalizou;

                FinalizarVenda1.OnRefreshTerminal += FinalizarVenda1_OnRefreshTerminal;

                FinalizarVenda1.OnSolicitaDadosFidadelidade += FinalizarVenda1_OnSolicitaDadosFidadelidade;

                FinalizarVenda1.OnTecladoVirtual += Controles_OnTecladoVirtual;

                // The control starts collapsed in the full-size modal grid; MostrarFinalizaVenda
                // makes it visible only after its opening checks pass.
                GrdModaisCheios.Children.Add(FinalizarVenda1);
            }
        }

        /// <summary>
        /// Refills the command search list only when that screen exists and is currently visible;
        /// otherwise the refresh request is ignored.
        /// </summary>
        private void FinalizarVenda1_OnRefreshTerminal()
        {
            if (BuscarComandas1 != null && BuscarComandas1.Visibility == Visibility.Visible)
            {
                BuscarComandas1.Registro_Preencher();
            }
        }

        /// <summary>
        /// Unpacks the recipient loaded for the movement into the field-level check below.
        /// </summary>
        private static bool Registro_ValidaCamposEmissaoNFe(Movimentacao_Dest xDest)
        {
            return Registro_ValidaCamposEmissaoNFe(xDest.XNome, xDest.XLgr, xDest.Nro, xDest.XBairro, xDest.CMun, xDest.XMun, xDest.Uf, xDest.Cep);
        }

        /// <summary>
        /// True only when every NF-e address field is present: each string must be non-null and
        /// non-empty (whitespace counts as filled) and the municipality code must be above zero. A
        /// null code becomes 0 and fails, so CMun = null gives false even with a full address.
        /// </summary>
        private static bool Registro_ValidaCamposEmissaoNFe(string xNome, string xLgr, string xNro, string xBairro, int? xCMun, string xMun, string xUf, string xCep)
        {
            return !String.IsNullOrEmpty(xNome) 
                && !String.IsNullOrEmpty(xLgr)
                && !String.IsNullOrEmpty(xNro)
                && !String.IsNullOrEmpty(xBairro)
                && xCMun.GetValueOrDefault() > 0
                && !String.IsNullOrEmpty(xMun)
                && !String.IsNullOrEmpty(xUf)
                && !String.IsNullOrEmpty(xCep);
        }

        /// <summary>
        /// The last three flags let re-entries skip steps already done:
        /// IdentificacaoVenda1_OnSelecionou passes false for all of them, which skips the
        /// identification detour, the NF-e question, promotions and the pending voucher prompt.
        /// </summary>
        private void MostrarFinalizaVenda(JalviVan.Fit.Code.clDispositivos.Impressora xImpressora, bool xVerificaTransacaoPendente = false, int? xTpMov = null, bool xpermiteAbrirIdentificacaoVenda = true, bool xValidarPromocoes = true, bool xValidarValePendente = true)
        {
            // In self-service without a chosen client, the arguments are kept in
            // parametrosFinalizacao and client search opens instead; nothing else in checkout runs
            // on this call.
            if (Configuracoes.AutoAtendimento && !Selecionou_Cliente)
            {
                parametrosFinalizacao = (xImpressora, xVerificaTransacaoPendente, xTpMov);

                MostrarBuscarClientes(null);
                return;
            }

            // The NF-e question is asked only on a fresh entry, not while checking pending
            // transactions or when promotions validation is off. Any answer other than "Sim"
            // leaves without hiding modals or touching printers.
            if (xTpMov == (Byte)Enums.TP_MOV.NFE && !xVerificaTransacaoPendente && xValidarPromocoes)
            {
                //Se a operação for de NF-e, ele pergunta se deseja gerar NF-e, pois depois do fluxo de finalizar venda ele ao passar pela impressão fiscal gera a NF-e.
                if (Configuracoes.MostrarMensagem("Gerar NF-e", "Deseja gerar uma Nota Fiscal Eletrônica desta Venda?", Mensagem.TpMensagem.Pergunta) != "Sim")
                {
                    return;
                }
            }

            // For a sale, the movement's recipient is loaded from the database. If configuration
            // says this document requires NF-e and the address is incomplete, checkout is blocked:
            // self-service gets an alert, otherwise the client editor opens.
            if (xTpMov == (Byte)Enums.TP_MOV.VENDA)
            {
                Movimentacao_Dest Destinatario = new Movimentacao_Dest
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    Id_Master = Configuracoes.Id_Master,
                    IdMov = IdMov
                };
                Destinatario.Registro_LocalizarMov();

                if (Configuracoes.Registro_ValidaDestinatarioObrigaNFe(Destinatario.Doc, Configuracoes.Doc_Cliente_Padrao) && !Registro_ValidaCamposEmissaoNFe(Destinatario))
                {
                    if (Configuracoes.AutoAtendimento)
                        Configuracoes.MostrarMensagem("Dados do Destinatário", "Não foi possível consultar os dados do documento informado. Solicite ajuda um atendente.", Mensagem.TpMensagem.Alerta);
                    else
                        MostrarEditarCliente();
                    return;
                }
            }

            /*
            Configura a tela para exibir apenas a parte headDireito (campos referentes ao pre-cupom) e FrmFinalizaVenda
            */

            OcultarTodosModais();

            //Define o valor que foi inserido no tery terminal (pedido comanda) no NNF, para exibir na tela e gravar no Xml
            InstanciarFinalizaVenda();

            // The number typed in the coupon field is converted with ToInt and passed to the
            // checkout control as NNf.
            FinalizarVenda1.NNf = TxtNroCupom.Text.ToInt();

            // Reconciliation of card payments left unfinished; it needs FinalizarVenda1, which is
            // why the control is instantiated above.
            if (xVerificaTransacaoPendente)
            {
                Movimentacao_Pagamento MovimentaDest = new Movimentacao_Pagamento()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };
                Movimentacao_Pagamento.Fatura_Tefs Fatura_Tef = new Movimentacao_Pagamento.Fatura_Tefs()
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja
                };
                // Returns the payment records whose card transaction is still open; an empty list
                // skips the whole block.
                var FaturasPendentes = Fatura_Tef.VerificaIntegridadeTef();
                if (FaturasPendentes.Count > 0)
                {
                    // Only records with IndStatus 0 or 3 are handled; records with any other
                    // status are left untouched.
                    var Tefs = FaturasPendentes.FindAll(x => x.IndStatus == 0 || x.IndStatus == 3);
                    bool ExibeCupons = false;
                    // Branch order matters: a debit under PayGoDll or PagSeguro marks receipts for
                    // display. S2Pay types are queried next, and a true result keeps the record
                    // via continue. A debit under Sitef is only reached when the S2Pay check is
                    // false. Every record not skipped is deleted.
                    foreach (var Tef in Tefs)
                    {
                        if (Tef.TpTransacao == (byte)Code.Configuracoes.TipoTef.Dedito && Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.PayGoDll)
                        {
                            ExibeCupons = true;
                        }
                        else if (Tef.TpTransacao == (byte)Code.Configuracoes.TipoTef.Dedito && Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.PagSeguro)
                        {
                            ExibeCupons = true;
                        }
                        else if (S2PayHelper.ValidaIntegracaoTEF(Tef.TpTransacao.ToEnum<S2PayEnums.TpTransacaoPagamento>()))
                        {
                            if (FinalizarVenda1.CtrlQrCode.Registro_ConsultaStatusS2Pay(Tef.IdFaturaPag, QrCodeS2Pay.TpConsultaS2.RecuperacaoVenda))
                                continue;
                        }
                        else if (Tef.TpTransacao == (byte)Code.Configuracoes.TipoTef.Dedito && Configuracoes.MetodoComunicacaoTef == Configuracoes.TpMetodoTef.Sitef)
                        {
                            ExibeCupons = true;
                        }

                        // The same MovimentaDest instance is reused: it is positioned on this
                        // payment id, then the record is deleted.
                        MovimentaDest.IdFaturaPag = Tef.IdFaturaPag;
                        MovimentaDest.Registro_LocalizarID();
                        MovimentaDest.Registro_Deletar();
                    }
                    // The pending receipts screen is shown once after the loop, and only if at
                    // least one debit matched a flagged method.
                    if (ExibeCupons)
                        FinalizarVenda1.VerificaTransacaoPendenteTEF();
                }
            }

            // Printers are flagged as in a transaction before validation; the else branch below
            // clears the flag when opening is refused.
            Code.clDispositivos.Registro_AlterarTransacaoImpressoras(true);

            //Verifica se existe vale cadastrado pendente para este cadastro de cliente
            InserirValeTrocaPendente(xValidarValePendente);

            // Registro_ValidarAbertura decides whether checkout may open for this printer and
            // movement type.
            if (FinalizarVenda1.Registro_ValidarAbertura(xImpressora, xTpMov, xValidarValePendente))
            {
                // codprod is converted with TorleRix using 2 as the argument. A result strictly
                // between 0 and 10000 is pre-filled as the typed amount, so 25.50 is used, while 0
                // or 12000 leaves ValorDigitado unchanged.
                if (TorleRix.Util.Converte.ToDecimal(codprod, 2) > 0 && TorleRix.Util.Converte.ToDecimal(codprod, 2) < 10000)
                {
                    FinalizarVenda1.ValorDigitado = TorleRix.Util.Converte.ToDecimal(codprod, 2);
                }

                //verificar se é necessário alterar identificação da venda
                if (Configuracoes.TipoIdentificacaoVenda != Configuracoes.TpIdentificacaoVenda.Nenhum && string.IsNullOrEmpty(IdentificacaoVenda) && xpermiteAbrirIdentificacaoVenda)
                {
                    MostrarIdentificacaoVenda(xImpressora, xVerificaTransacaoPendente, xTpMov);
                    return;
                }

                // Tag records the active control so focus can be moved to it.
                FinalizarVenda1.Visibility = Visibility.Visible;

                //PEGAR O FOCUS
                Tag = FinalizarVenda1;
            }
            else
            {
                Code.clDispositivos.Registro_AlterarTransacaoImpressoras(false);

                //PEGAR O FOCUS
                Tag = TxtCodProd;
            }
            // Promotions are loaded only for a selected client on a fresh entry, and also need a
            // movement, a document, CresceVendas enabled and both Touchone credentials. This runs
            // even when opening was refused, and CarregarCresceVendas hides all modals again.
            if (Selecionou_Cliente && xValidarPromocoes)
            {
                if (IdMov.HasValue && !string.IsNullOrEmpty(Documento) && Configuracoes.IntegracaoCresceVendas && !string.IsNullOrEmpty(Configuracoes.Touchone_Email) && !string.IsNullOrEmpty(Configuracoes.Touchone_Senha))
                {
                    CarregarCresceVendas(xImpressora, xTpMov);
                }
            }
        }

        /// <summary>
        /// When validar is false nothing is done, not even the assignment to FinalizarVenda1 at the
        /// end.
        /// </summary>
        private void InserirValeTrocaPendente(bool validar)
        {
            if (!validar)
                return;

            // The insert flag is reset on every call so an earlier "Sim" does not carry over to
            // this sale.
            ValePendente.InserirValeTroca = false;
            // A voucher is offered only when it has a number and belongs to the current client
            // registration; otherwise it is still passed on below with the flag false.
            if (!string.IsNullOrEmpty(ValePendente.NroVale) && Id_Cadastro == ValePendente.IdCadastro)
            {
                string Nome = String.IsNullOrEmpty(ValePendente.Nome) ? "Consumidor" : ValePendente.Nome;
                // The amount uses Casas_Valor decimals, for example 15.5 with Casas_Valor 2 shows
                // "15.50"; "Sim" is the default button.
                var ret = Configuracoes.MostrarMensagem("Vale-Troca", $"Existe um Vale-Troca Pendente Para \"{Nome}\" no valor de R$ {ValePendente.Valor.ToString($"F{Configuracoes.Casas_Valor}")}.\nDeseja inseri-lo nesta venda?",
                                                       Mensagem.TpMensagem.Pergunta, new string[] { "Apagar Pendência", "Não", "Sim" }, "Sim");
                switch (ret)
                {
                    case "Sim":
                        // "Sim" marks the voucher for insertion, "Apagar Pendência" clears its
                        // number, and "Não" or any other answer returns without passing the
                        // voucher to the checkout control.
                        ValePendente.InserirValeTroca = true;
                        break;
                    case "Apagar Pendência":
                        ValePendente.NroVale = "".ToString();
                        break;
                    case "Não":
                    default:
                        return;
                }
            }
            // The checkout control receives the same ValePendente object the window holds.
            FinalizarVenda1.ValePendente = ValePendente;
        }

        /// <summary>
        /// The help control is created once for the sale screen, and its selected actions go to
        /// AcaoAtalho; each opening refills its buttons before showing it.
        /// </summary>
        private void MostrarAjudaComandos()
        {
            if (AjudaComandos1 == null)
            {
                AjudaComandos1 = new AjudaComandos();
                AjudaComandos1.Opacity = 1;
                AjudaComandos1.Tela = AjudaComandos.TelaAtual.Venda;
                AjudaComandos1.OnFechar += AjudaComandos1_OnFechar;
                AjudaComandos1.OnAcaoSelecionada += AcaoAtalho;
                GrdModaisCentrais.Children.Add(AjudaComandos1);
            }

            OcultarTodosModais();
            MostrarDadosPadrao();
            AjudaComandos1.PreencherBotoes(true);
            AjudaComandos1.Visibility = Visibility.Visible;

            //PEGAR O FOCUS
            Tag = AjudaComandos1;
        }

        /// <summary>
        /// In silent mode the editor first tries to resolve the document on its own and may return
        /// without ever being shown.
        /// </summary>
        private void MostrarEditarCliente(XElement xElement = null, bool aberturaSilenciosa = false)
        {
            if (InformacoesClientes1 == null)
            {
                InformacoesClientes1 = new InformacoesClientes();
                InformacoesClientes1.Opacity = 1;
                InformacoesClientes1.OnFechar += MostrarDadosPadrao;
                InformacoesClientes1.OnConfirmarCliente += Registro_CadastrarCliente;
                GrdModaisCentrais.Children.Add(InformacoesClientes1);
            }

            // Clears the client search's pending XML so only the editor carries the request passed
            // in xElement.
            if (BuscarClientes1 != null)
                BuscarClientes1.DadosProc = null;

            InformacoesClientes1.DadosProc = xElement;
            InformacoesClientes1.Registro_Limpar();

            if (aberturaSilenciosa)
            {
                InformacoesClientes1.CmbUF.Text = Configuracoes.Loja_UF;
                InformacoesClientes1.TxtDoc.Text = Documento;
                var temCadastro = InformacoesClientes1.Registro_LocalizarDoc(aberturaSilenciosa);

                // Documento is reduced to alphanumerics, so "12.345.678/0001-90" counts as 14
                // characters. With 14 characters or a Sefaz hit, only a self-service sale with no
                // registration is blocked; every other case falls through to show the editor.
                if (Converte.ToAlphaNumericString(Documento).Length == 14 || InformacoesClientes1.LocalizadoNaSefaz)
                {
                    if (!temCadastro && Configuracoes.AutoAtendimento && Code.clDispositivos.Impressoras[0].TpMovPadrao == (byte)Enums.TP_MOV.VENDA)
                    {
                        Configuracoes.MostrarMensagem("Dados do Destinatário", "Não foi possível consultar os dados do documento informado. Solicite ajuda um atendente.", Mensagem.TpMensagem.Alerta);
                        return;
                    }
                }
                else
                {
                    // For other documents an existing registration is updated, and a successful
                    // update ends silently without showing the editor.
                    if (temCadastro)
                    {
                        //Atualiza os dados destinatarios ao finalizar pedidos e fiz a validação para nao atualizar o endereço se estiver vazio
                        var dadosAtualizados = InformacoesClientes1.Registro_AtualizarDados(aberturaSilenciosa);
                        if (dadosAtualizados)
                        {
                            return;
                        }
                    }

                    //Se não está permitido o cadastro, não mostra a tela para cadastro,
                    //e já foi inserido o documento, então finaliza a operação.
                    if (!Configuracoes.PermCadastrarCliente)
                    {
                        return;
                    }

                    // Self-service sales get an alert instead of the editor. Like the check above,
                    // this reads the default movement type of the first printer in the list.
                    if (Configuracoes.AutoAtendimento && Code.clDispositivos.Impressoras[0].TpMovPadrao == (byte)Enums.TP_MOV.VENDA)
                    {
                        Configuracoes.MostrarMensagem("Dados do Destinatário", "Não foi possível consultar os dados do documento informado. Solicite ajuda um atendente.", Mensagem.TpMensagem.Alerta);
                        return;
                    }
                }
            }

            // Reached in normal mode and whenever silent resolution did not finish the job.
            MostrarDadosPadrao();
            InformacoesClientes1.Visibility = Visibility.Visible;

            //PEGAR O FOCUS
            Tag = InformacoesClientes1;
        }

        /// <summary>
        /// The name of the first descendant element decides the action. Only "microterminal" is
        /// handled: the command screen opens without reloading, receives the XML, and the order
        /// found at microterminal/pedido/idPedido gets the temporary client's document and name.
        /// </summary>
        private void EditarCliente_OnFinalizou(XElement xXml)
        {
            if (xXml != null)
            {  
                switch (xXml.Descendants().First().Name.ToString())
                {
                    case "microterminal":
                        MostrarBuscarComandas(false);
                        BuscarComandas1.SetXMLTelas(xXml);

                        BuscarComandas1.MicroTerminal1.Registro_AlterarClientePedido(xXml.Element("microterminal").Element("pedido").Element("idPedido").Value.CInt(), ClienteTemporario.Doc, ClienteTemporario.XNome, true);

                        break;
                }
            }
            else
            {
                // A null XML just returns to the default view.
                MostrarDadosPadrao();
            }
        }

        /// <summary>
        /// The loader is created once; its completion event is wired to MostrarFinalizaVenda and
        /// closing returns to the default view. The printer is stored before promotions for the
        /// movement and document are requested.
        /// </summary>
        private void CarregarCresceVendas(Code.clDispositivos.Impressora xImpressora, int? xTpMov = null)
        {
            if (CarregarRequisicao1 == null)
            {
                CarregarRequisicao1 = new CarregarRequisicao();
                CarregarRequisicao1.Opacity = 1;
                CarregarRequisicao1.OnFechar += MostrarDadosPadrao;
                CarregarRequisicao1.OnTerminou += MostrarFinalizaVenda;
                GrdModaisCentrais.Children.Add(CarregarRequisicao1);
            }

            OcultarTodosModais();

            CarregarRequisicao1.Visibility = Visibility.Visible;
            Tag = CarregarRequisicao1;
            CarregarRequisicao1.Impressora = xImpressora;
            CarregarRequisicao1.CarregarPromocoes(IdMov, Documento, xTpMov);
        }

        /// <summary>
        /// Saves the checkout arguments in parametrosFinalizacao so the selection handler can
        /// reopen checkout with them.
        /// </summary>
        private void MostrarIdentificacaoVenda(Code.clDispositivos.Impressora xImpressora, bool xVerificaTransacaoPendente = false, int? xTpMov = null)
        {
            if (IdentificacaoVenda1 == null)
            {
                IdentificacaoVenda1 = new IdentificacaoVenda();
                IdentificacaoVenda1.Opacity = 1;
                IdentificacaoVenda1.OnFechar += IdentificacaoVenda1_OnFechar;
                IdentificacaoVenda1.OnSelecionou += IdentificacaoVenda1_OnSelecionou;
                GrdModaisCheios.Children.Add(IdentificacaoVenda1);
            }

            OcultarTodosModais();
            MostrarDadosPadrao();
            IdentificacaoVenda1.Registro_Limpar();
            IdentificacaoVenda1.Visibility = Visibility.Visible;
            parametrosFinalizacao = (xImpressora, xVerificaTransacaoPendente, xTpMov);

            //PEGAR O FOCUS
            Tag = IdentificacaoVenda1;
        }

        /// <summary>
        /// Stores the typed identification, saves it for the movement and treats RetNumero 1 as
        /// failure. The catch block then shows the error and returns to the default view.
        /// </summary>
        private void IdentificacaoVenda1_OnSelecionou(string xConteudo)
        {
            try
            {
                IdentificacaoVenda = xConteudo;

                var Mov = new Movimentacao_Dados
                {
                    StringConexao = Configuracoes.StringConexao,
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    IdMov = IdMov,
                    NroIdentificacao = IdentificacaoVenda
                };
                Mov.Registro_Salvar_NroIdentificacao();
                if (Mov.RetNumero == 1) throw new Exception(Mov.RetTexto);

                MostrarDadosPadrao();

                // If the existing checkout control already belongs to this movement and has TpMov
                // 20, it is simply shown again with the printers flagged. Otherwise the full flow
                // reruns with the saved arguments and every skip flag off.
                if (FinalizarVenda1.TpMov == 20 && FinalizarVenda1.IdMov == IdMov)
                {
                    Code.clDispositivos.Registro_AlterarTransacaoImpressoras(true);
                    FinalizarVenda1.Visibility = Visibility.Visible;

                    //PEGAR O FOCUS
                    Tag = FinalizarVenda1;
                }
                else
                {
                    //reabrir tela de finalizar venda
                    MostrarFinalizaVenda(parametrosFinalizacao.Item1, parametrosFinalizacao.Item2, parametrosFinalizacao.Item3, false, false, false);
                }
            }
            catch (Exception ex)
            {
                Configuracoes.MostrarMensagem("Salvar Identificação", $"Erro ao salvar a Identificação. Detalhe: " + ex.Message, Mensagem.TpMensagem.Erro);
                MostrarDadosPadrao();
            }
        }

        private void IdentificacaoVenda1_OnFechar()
        {
            MostrarDadosPadrao();
        }

        /// <summary>
        /// Each line writes a member's current value back to itself; it is called once when an
        /// order control is first created.
        /// </summary>
        private void CarregarPropriedadesControles()
        {
            //Propriedades que serão utilizados nos outros controles

            //Seta a propriedade para poder ser passada como parametro
            IdMov = IdMov;
            TpMov = TpMov;
            Id_Transportadora = Id_Transportadora;
            Id_Cadastro = Id_Cadastro;
            Id_TabPreco = Id_TabPreco;
            Id_Vendedor = Id_Vendedor;            
            Documento = Documento;
        }

        /// <summary>
        /// The terminal server order control is created once, collapsed, and becomes visible only
        /// through MostrarPedidoTerminalServer.
        /// </summary>
        private void InstanciarPedidoTerminalServer()
        {
            if (PedidoTerminalServer1 == null)
            {
                PedidoTerminalServer1 = new PedidoTerminalServer();
                PedidoTerminalServer1.Opacity = 1;

                //Chama os eventos
                PedidoTerminalServer1.OnFechar += PedidoTerminalServer1_OnFechar;
                PedidoTerminalServer1.OnFinalizar += PedidoTerminalServer1_OnFinalizar;

                //Esconde
                PedidoTerminalServer1.Visibility = Visibility.Collapsed;

                //Carrega propriedades
                CarregarPropriedadesControles();

                //Adiciona o controle a tela
                GrdModaisCentrais.Children.Add(PedidoTerminalServer1);
            }
        }

        /// <summary>
        /// The control is shown only when filling the order succeeds. ControleChamada keeps the
        /// screen that asked for it; on failure nothing is shown and Tag is unchanged.
        /// </summary>
        private void MostrarPedidoTerminalServer(String xPedido, Control xControle)
        {
            InstanciarPedidoTerminalServer();

            if (PedidoTerminalServer1.Registro_PreencherPedido(xPedido))
            {
                PedidoTerminalServer1.Visibility = Visibility.Visible;
                PedidoTerminalServer1.ControleChamada = xControle;

                //PEGAR O FOCUS
                Tag = PedidoTerminalServer1;
            }
        }

        /// <summary>
        /// The order is filled and shown unconditionally, without hiding other modals first.
        /// </summary>
        private void MostrarPedidoV4(Guid? xIdPedido, XElement xXml, Control xControle)
        {
            InstanciarPedidoV4();

            PedidoV4.Registro_PreencherPedido(xIdPedido, xXml);
            PedidoV4.Visibility = Visibility.Visible;
            PedidoV4.ControleChamada = xControle;

            //PEGAR O FOCUS
            Tag = PedidoV4;
        }

        /// <summary>
        /// Created once, collapsed, with its close and finish events wired to the window.
        /// </summary>
        private void InstanciarPedidoV4()
        {
            if (PedidoV4 == null)
            {
                PedidoV4 = new PedidoV4();
                PedidoV4.Visibility = Visibility.Collapsed;

                //Chama os eventos
                PedidoV4.OnFechar += PedidoV4_OnFechar;
                PedidoV4.OnFinalizar += PedidoV4_OnFinalizar;

                //Carrega propriedades
                CarregarPropriedadesControles();

                //Adiciona o controle a tela
                GrdModaisCentrais.Children.Add(PedidoV4);
            }
        }

        /// <summary>
        /// The advertisement runs as a modal dialog that blocks until closed. Errors are shown in a
        /// MessageBox, and the close handler runs in both cases.
        /// </summary>
        private void MostrarPropaganda()
        {
            try
            {
                JalviVan.Fit.Controls.Propaganda Propaganda = new JalviVan.Fit.Controls.Propaganda();
                Propaganda.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            PropagandaBrowser1_OnFechar();
        }

        /// <summary>
        /// The command screen's finish event shares the terminal server order's finish handler.
        /// Client and seller ids are passed only when selected, otherwise 0 and an empty document.
        /// </summary>
        private void MostrarBuscarComandas(bool xCarregar)
        {
            if (BuscarComandas1 == null)
            {
                BuscarComandas1 = new BuscarComandas();
                BuscarComandas1.FecharTela += BuscarComandas1_OnFechar;
                BuscarComandas1.MostrarBuscarClientes += BuscarComandas1_MostrarBuscarClientes;
                BuscarComandas1.MostrarBuscarProduto += BuscarComandas1_MostrarBuscarProduto;
                BuscarComandas1.MostrarGradeProduto += BuscarComandas1_MostrarGradeProduto;
                BuscarComandas1.MostrarBuscarVendedor += BuscarComandas1_MostrarBuscarVendedor;
                BuscarComandas1.FinalizarPedido += PedidoTerminalServer1_OnFinalizar;
                BuscarComandas1.OnTecladoVirtual += Controles_OnTecladoVirtual;
                GrdModaisCentrais.Children.Add(BuscarComandas1);
            }

            OcultarTodosModais();

            //Seta as propriedades
            BuscarComandas1.TpMov = TpMov;
            BuscarComandas1.IdMov = IdMov;

            if (Selecionou_Cliente)
            {
                BuscarComandas1.IdCadastro = Id_Cadastro;
                BuscarComandas1.Documento = Documento;
            }
            else
            {
                BuscarComandas1.IdCadastro = 0;
                BuscarComandas1.Documento = "";
            }
            BuscarComandas1.IdTransportadora = Id_Transportadora;
            BuscarComandas1.IdTabPreco = Id_TabPreco;
            if (Selecionou_Vendedor)
            {
                BuscarComandas1.IdVendedor = Id_Vendedor;
            }
            else
            {
                BuscarComandas1.IdVendedor = 0;
            }

            //Carega automaticamente ao abrir, porém quando chama a MostrarBuscarProduto essa função é desativada
            //para não atualizar sem o usuário querer
            if (xCarregar)
            {
                BuscarComandas1.Registro_Preencher();
            }

            BuscarComandas1.Visibility = Visibility.Visible;

            //PEGAR O FOCUS
            Tag = BuscarComandas1;
        }

        /// <summary>
        /// Refuses to open when Touchone integration is off, and shares the command screen's close
        /// handler.
        /// </summary>
        private void MostrarBuscarPedidosTouchone()
        {
            if (!Configuracoes.IntegracaoTouchone)
            {
                Configuracoes.MostrarMensagem("Pedidos Touchone", "Integração de Pedido com o Touchone não habilitada.", Mensagem.TpMensagem.Alerta);
                return;
            }
            if (BuscarPedidosTouchone1 == null)
            {
                BuscarPedidosTouchone1 = new BuscarPedidosTouchone();
                BuscarPedidosTouchone1.FecharTela += BuscarComandas1_OnFechar;
                BuscarPedidosTouchone1.OnFinalizar += BuscarPedidosTouchone_OnFinalizar;
                GrdModaisCentrais.Children.Add(BuscarPedidosTouchone1);
            }

            OcultarTodosModais();

            //Seta as propriedades
            BuscarPedidosTouchone1.TpMov = TpMov;
            BuscarPedidosTouchone1.IdMov = IdMov;
            if (Selecionou_Cliente)
            {
                BuscarPedidosTouchone1.IdCadastro = Id_Cadastro;
                BuscarPedidosTouchone1.Documento = Documento;
            }
            else
            {
                BuscarPedidosTouchone1.IdCadastro = 0;
                BuscarPedidosTouchone1.Documento = "";
            }
            BuscarPedidosTouchone1.IdTransportadora = Id_Transportadora;
            BuscarPedidosTouchone1.IdTabPreco = Id_TabPreco;
            if (Selecionou_Vendedor)
            {
                BuscarPedidosTouchone1.IdVendedor = Id_Vendedor;
            }
            else
            {
                BuscarPedidosTouchone1.IdVendedor = 0;
            }

            //Carega automaticamente ao abrir
            BuscarPedidosTouchone1.Registro_Localizar(true).GetAwaiter().GetResult();

            BuscarPedidosTouchone1.Visibility = Visibility.Visible;

            //PEGAR O FOCUS
            Tag = BuscarPedidosTouchone1;
        }

        /// <summary>
        /// Each of these handlers uses Dispatcher.Invoke to run the matching screen on the window's
        /// thread, and the caller waits until it returns.
        /// </summary>
        private void BuscarComandas1_MostrarBuscarClientes(XElement xElement)
        {
            Dispatcher.Invoke(() =>
            {
                MostrarBuscarClientes(xElement);
            });
        }

        private void BuscarComandas1_MostrarBuscarProduto(XElement xElement)
        {
            Dispatcher.Invoke(() =>
            {
                MostrarBuscarProduto(xElement);
            });
        }

        private void BuscarComandas1_MostrarGradeProduto(XElement xElement)
        {
            Dispatcher.Invoke(() =>
            {
                MostrarGradeProduto(xElement);
            });
        }

        private void BuscarComandas1_MostrarBuscarVendedor(XElement xElement)
        {
            Dispatcher.Invoke(() =>
            {
                MostrarBuscarVendedores(xElement);
            });
        }

        /// <summary>
        /// Created once in the full-size grid; each opening shows virtual keyboard mode 2 and the
        /// start-screen background.
        /// </summary>
        private void MostrarBuscarPedidosV4(bool xAtualizarLista)
        {
            if (BuscarPedidosV4 == null)
            {
                BuscarPedidosV4 = new BuscarPedidoV4();
                BuscarPedidosV4.OnSelecionou += BuscarPedidosV4_OnSelecionou;
                BuscarPedidosV4.OnTecladoVirtual += Controles_OnTecladoVirtual;
                BuscarPedidosV4.OnFechar += BuscarPedidosV4_OnFechar;
                GrdModaisCheios.Children.Add(BuscarPedidosV4);
            }

            OcultarTodosModais();

            //focaa no teclado virtual
            MostrarTecladoVirtual(2, false);

            //exibe o fundo da tela inicial
            BrdMdlBackground.Visibility = Visibility.Visible;

            //Se parâmetro for true, caraga a lista
            if (xAtualizarLista)
            {
                BuscarPedidosV4.Registro_Limpar();
            }

            BuscarPedidosV4.Visibility = Visibility.Visible;

            //PEGAR O FOCUS
            Tag = BuscarPedidosV4;
        }

    }
}
