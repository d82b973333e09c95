/*
 * Handles the products side of the sale window: opening checks, adding and updating items, and
 * changing the carrier or seller of the open movement. On opening, pending exchange vouchers are
 * looked up and their sales confirmed through the voucher API, then an open coupon, if any, is
 * reloaded into the window. Items are written through Movimentacao_Prod using window state such as
 * IdMov, Qtde, the selected client, seller and carrier. Scale-barcode items can first be checked
 * against the live scale reading. Each save's XmlRetorno goes to Registro_TratarRetornoXmlProduto.
 */
using TorleRix.Util;
using static JalviVan.Fit.Classe.code.clCadastro;
using static JalviVan.Fit.Classe.code.clMovimentacao;
using JalviVan.Fit.Code;
using JalviVan.Fit.Controls;
using JalviVan.Fit.Service;
using TelriZo.TerminalClient.Client;
using TelriZo.TerminalServer.Classe;
using TelriZo.TerminalServer.Microterminal;
using TelriZo.TerminalServer.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.ServiceModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Linq;
using Document = System.Xml.Linq.XDocument;
using Element = System.Xml.Linq.XElement;
using ProcessStartInfo = System.Diagnostics.ProcessStartInfo;
using Process = System.Diagnostics.Process;
using Encoding = System.Text.Encoding;
using Directory = System.IO.Directory;
using File = System.IO.File;
using Formatting = System.Xml.Formatting;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex.ValeModels;
using JalviVan.Fit.Code.Integracoes;
using JalviVan.Fit.Classe.code.Integracoes.ValeZenlenex;
using System.Diagnostics;

namespace JalviVan.Fit
{
    /// <summary>
    /// Interaction logic for Principal.xaml
    /// </summary>
    public partial class Principal : Window
    {
        /// <summary>
        /// Returns true only when no open movement is found. It returns false when an open coupon
        /// was reloaded into the window, or when that lookup throws. The voucher confirmation step
        /// always runs first, and its failures never change the result.
        /// </summary>
        private bool Registro_Valida_MovAberta()
        {
            // Cleared on every check, before any lookup runs.
            IdMovAnterior = null;
            Configuracoes.MostrarCarregando("Localizando Vale Troca pendente de Confirmação", "Buscando se existe trocas em que a confirmação necessita ser realizada.");
            var zenlenexVale = new ZenlenexVale(Configuracoes.UrlAPIVale);

            // Id_Sessao is nullable and read with .Value, so a missing session throws
            // InvalidOperationException here, outside any try block.
            var listaVale = zenlenexVale.LocalizarValePendenteReferecia(Configuracoes.Id_Sessao.Value);

            // Checando ao retorno de código de erro
            if (zenlenexVale.RetNumero == 0)
            {
                // Dentro de cada vale, trazer o movdest com base no Vale, pois o idmov da venda será original
                // E muito valor está só para ser alimentado
                foreach (var item in listaVale)
                {
                    // Looks up the sale movement (TpMov 91) whose IdMov equals the voucher's Id.
                    var movFilho = new Movimentacao_Dados
                    {
                        StringConexao = Configuracoes.StringConexao,
                        Id_Master = Configuracoes.Id_Master,
                        Id_LojaMaster = Configuracoes.Id_Loja,
                        IdSessao = Configuracoes.Id_Sessao,
                        TpMov = 91,                 // Venda
                        IdMov = item.Id             // Id referente ao Id do Vale, que foi reaproveitado para gerar a relação
                    };

                    // Search mode 2 with no text and no date range; only the first returned row is
                    // used below.
                    var movFilhoList = movFilho.Registro_LocalizarListDados(busca: null, pesquisarPor: 2, dtInicial: null, dtFinal: null);

                    if (movFilhoList.FirstOrDefault() != null)
                    {
                        // Only a sale with IndStatus 2 triggers the confirmation call; every other
                        // status leaves the voucher untouched.
                        if (movFilhoList.FirstOrDefault().IndStatus == 2)
                        {
                            // A refused confirmation leaves the voucher pending for the next
                            // opening; it must not stop the sale screen from opening.
                            try
                            {
                                ZenlenexValeAPI.Registro_ConfirmarVale(item, Configuracoes.Login_Master, movFilhoList.FirstOrDefault().IdMov, true);
                            }
                            catch
                            { }
                        }
                    }
                }
            }

            #region consulta de venda em aberto
            Configuracoes.MostrarCarregando("Localizando Cupom em Aberto", "Buscando se existe cupom em aberto e suas informações.");
            try
            {
                // A null result or a null IdMov means no coupon is open, and the method returns
                // true.
                var movAberto = Registro_VerificarPendenciasAbertura();
                if (movAberto?.IdMov != null)
                {
                    // These fields must be set before the Registro_Localizar* calls below.
                    // Registro_LocalizarTransportadora, for example, reads Id_Transportadora.
                    IdMov = movAberto.IdMov;
                    TpMov = movAberto.TpMov;
                    Id_Transportadora = movAberto.IdTransp;
                    Id_Cadastro = movAberto.IdDest;
                    Documento = movAberto.Doc;
                    TxtNroCupom.Text = movAberto.NNf.ToString();

                    Registro_LocalizarItens();
                    Registro_LocalizarCliente();
                    Registro_LocalizarTransportadora();
                    Registro_Validar_StatusPDV();

                    // Creates FinalizarVenda1, which the payment check on the next line depends
                    // on.
                    InstanciarFinalizaVenda();

                    // Verificar se existe algum pagamento realizado, para não finalizar a venda após cancelar o cupom que já foi finalizado
                    if (FinalizarVenda1.Registro_ValidarPagamentoRealizado())
                    {
                        // Uses the printer that clDispositivos returns for the reloaded TpMov.
                        MostrarFinalizaVenda(clDispositivos.RetornaImpressoraTpMov(TpMov), true, null, true, true, true);
                    }

                    Configuracoes.MostrarMensagem("Validação de Ponto de Venda", "Existe um Cupom em Aberto. Finalize-o para iniciar uma nova Venda", Mensagem.TpMensagem.Pergunta);
                    // False makes the caller keep the open coupon instead of starting a new sale.
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                // Any exception while reloading also counts as "not free to start", so a failure
                // never opens a fresh sale.
                return false;
            }
            finally
            {
                // Runs on both returns and on the catch path, so the loading panel is always
                // hidden.
                Configuracoes.OcultarCarregando();
            }
            #endregion
        }

        /// <summary>
        /// The carrier field changes even with no open movement. In that case only the label is
        /// refreshed.
        /// </summary>
        private void Registro_AlterarTransportadora(int xIdTransportadora)
        {
            Id_Transportadora = xIdTransportadora;
            if (IdMov != null)
            {
                var xmov = new Movimentacao_Dados
                {
                    Id_Master = Configuracoes.Id_Master,
                    Id_LojaMaster = Configuracoes.Id_Loja,
                    StringConexao = Configuracoes.StringConexao,
                    IdMov = IdMov
                };
                // Loads the stored movement first, then changes only IdTransp on it before saving.
                xmov.Registro_LocalizarID();
                xmov.IdTransp = xIdTransportadora;
                xmov.Registro_Alterar();
                // On error the method returns before the label refresh, although Id_Transportadora
                // already holds the new id.
                if (xmov.RetNumero == 1)
                {
                    Configuracoes.MostrarMensagem("Alterar Transportadora", "Erro ao alterar a transportadora: " + xmov.RetTexto, Mensagem.TpMensagem.Erro);
                    return;
                }
            }

            Registro_LocalizarTransportadora();
        }

        private void Registro_LocalizarTransportadora()
        {
            // The default carrier skips the database lookup and takes its name from configuration.
            if (Id_Transportadora == Configuracoes.Id_Transportadora_Padrao)
            {
                TxtTransportadora.Text = Configuracoes.Razao_Transportadora_Padrao;
                return;
            }

            var trans = new Cadastro_Dados
            {
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                StringConexao = Configuracoes.StringConexao,
                IdCadastro = Id_Transportadora
            };

            trans.Registro_LocalizarID();
            if (trans.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Localizar Transportadora", "Erro ao localizar a transportadora: " + trans.RetTexto, Mensagem.TpMensagem.Erro);
                return;
            }

            TxtTransportadora.Text = trans.XNome;
        }

        /// <summary>
        /// Applies the current Id_Vendedor to every item of movement IdMov in one call.
        /// </summary>
        private void Registro_AlterarVendedorTodosProdutos()
        {
            var mov = new Movimentacao_Prod
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdMov = IdMov,
                IdVendedor = Id_Vendedor
            };
            mov.Registro_AlterarVendedorTodosProdutos();
            if (mov.RetNumero == 1 && mov.XmlRetorno == null)
            {
                // The dialog repeats while the user answers "Não", so it can only be closed by
                // choosing "Sim".
                while (Configuracoes.MostrarMensagem("Alterar Vendedor", mov.RetTexto + "\nDeseja Continuar?", Mensagem.TpMensagem.Erro, new string[] { "Sim", "Não" }, "Não") == "Não")
                { }
            }
            // Called even after an error, possibly with a null XmlRetorno.
            Registro_TratarRetornoXmlProduto(mov.XmlRetorno);
        }

        private void Registro_InserirProduto(int xIdProduto, string xCodProduto, string xInfAdProd, int xIdOperador = 0, bool Finalizar = true)
        {
            // No insertion happens while Id_Prod_Ultimo holds a value.
            if (Id_Prod_Ultimo != null) return;
            // Needs either a code or a nonzero id. With neither, nothing is saved.
            if ((string.IsNullOrEmpty(xCodProduto)) && xIdProduto == 0)
            {
                return;
            }

            //Metodo para verificar a etiqueta da balança se a qtde eh igual ao valor no peso
            if ((Configuracoes.ConfrontarEtiquetaXBalanca) && ((!Configuracoes.SolicitarClienteAbertura || Selecionou_Cliente) && (!Configuracoes.SolicitarVendedorAbertura || Selecionou_Vendedor)))
                if (!Registro_ValidarPesoEtiquetaXBalanca(xCodProduto)) return;

            //Se utiliza código genérico, abre para editar descrição e valor
            if ((Configuracoes.Utilizar_Edicao_Produto_Generico) && (xCodProduto == Configuracoes.Cod_Produto_Generico) && ((EditarProdutoGenerico == null) || !EditarProdutoGenerico.Confirmado))
            {
                // This call saves nothing. Once EditarProdutoGenerico is confirmed, a later call
                // passes this check and inserts the item with the edited description and price.
                MostrarEditarProdutoGenerico(0, Configuracoes.Cod_Produto_Generico);
                return;
            }

            // Zero quantity counts as one. Example: vdesc 0.50 with Qtde 3 gives VDesc 1.50; with
            // Qtde 0 it gives 0.50.
            var xQCom = Qtde == 0 ? 1 : Qtde;
            var xmov = new Movimentacao_Prod
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = (xIdOperador == 0) ? Configuracoes.Id_Master : xIdOperador,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdSessao = Configuracoes.Id_Sessao,
                IdMov = IdMov
            };
            // Client id and document are sent only once a client was selected; otherwise 0 and an
            // empty string go out.
            if (Selecionou_Cliente)
            {
                xmov.IdDest = Id_Cadastro;

                //Faz o Encode do cliente para mandar o XML
                xmov.DocDest = Converte.ToAlphaNumericString(Documento);
            }
            else
            {
                xmov.IdDest = 0;
                xmov.DocDest = "";
            }

            xmov.IdTransp = Id_Transportadora;
            xmov.IdTabPreco = Id_TabPreco;
            xmov.IdOperador = Configuracoes.Id_Master;

            if (Selecionou_Vendedor)
                xmov.IdVendedor = Id_Vendedor;
            else
                xmov.IdVendedor = 0;

            xmov.IdProduto = xIdProduto;
            xmov.CProd = xCodProduto;
            xmov.InfAdProd = xInfAdProd;
            xmov.VDesc = vdesc * xQCom; //Quantidade multiplica pelo valor do desconto
            xmov.VOutro = vacresc * xQCom; //Quantiade multiplica pelo valor do acréscimo
            xmov.PDesc = pdesc; //Sempre será o mesmo valor
            xmov.POutro = pacresc; //Sempre será o mesmo valor
            //Só manda a Qtde quando o Leitor trouxe esse valor, caso não, a alteração será feita somente para o Preço Unitário
            xmov.QCom = this.Qtde == 0M ? null : (decimal?)(QtdViaLeituraBalanca ? this.Qtde + 1000000 : this.Qtde);
            // Reset right after use so the next insertion is not marked as a scale reading.
            QtdViaLeituraBalanca = false;

            // In this branch VOrig holds the unit price and VProd the rounded total. Example: 2.50
            // × 3 gives VOrig 2.50 and VProd 7.50.
            if (EditarProdutoGenerico?.Confirmado ?? false)
            {
                //VPROD será o V.Unit informado e VORIG será o V.Unit * Qtde arredondado em 2 casas
                xmov.XProd = DescProd;
                xmov.VOrig = ValorUnitario;
                xmov.VProd = ((xmov.VOrig * xQCom).CDecimal(2));
            }
            else
            {
                // VProd is the unit price times the quantity at two decimals, with VOrig 0 and
                // XProd null.
                xmov.VProd = ((ValorUnitario * xQCom).CDecimal(2));
                xmov.XProd = null;
                xmov.VOrig = 0;
            }

            Configuracoes.MostrarCarregando("Inserindo Produto", "Reunindo Informações sobre o Produto Informado");
            // The save can create the movement. The client block below reads xmov.IdMov after this
            // call.
            xmov.Registro_Salvar();

            // Efetivar a atualização do cliente apenas nesse momento pois o IDMOV estava null assim que o cliente foi selecionado na TELA PRINCIPAL
            if (Selecionou_Vendedor && ClienteTemporario != null && Documento.ToAlphaNumericString() == ClienteTemporario.Doc && Razao_Social == ClienteTemporario.XNome)
            {
                ClienteCadastrado = true;
            }

            if (ClienteCadastrado == true && ClienteTemporario != null && Documento.ToAlphaNumericString() == ClienteTemporario.Doc && Razao_Social == ClienteTemporario.XNome)
            {
                // Ties the temporary client to the movement from this save. Id_Cadastro falls back
                // to the default client when IdCadastro is not positive.
                ClienteTemporario.IdMov = xmov.IdMov;
                Id_Cadastro = ClienteTemporario.IdCadastro > 0 ? ClienteTemporario.IdCadastro.GetValueOrDefault() : Configuracoes.Id_Cliente_Padrao;
                Razao_Social = ClienteTemporario.XNome;
                TxtCliente.Text = ((ClienteTemporario.Doc != Configuracoes.Doc_Cliente_Padrao) && (Documento.Length > 0) ? Documento + " - " : "") + Razao_Social;

                // True when the temporary client has a phone, a non-blank document, or a document
                // different from the default client's.
                Selecionou_Cliente = (Configuracoes.Id_Cliente_Padrao == Configuracoes.Id_Cliente_Padrao && (!String.IsNullOrEmpty(ClienteTemporario.Fone) || !string.IsNullOrWhiteSpace(ClienteTemporario.Doc) || Configuracoes.Doc_Cliente_Padrao != ClienteTemporario.Doc));
                ClienteTemporario.Registro_AlterarDestinatario();
                // Cleared so the same temporary client is not applied again on the next item.
                ClienteCadastrado = false;
            }



            Configuracoes.OcultarCarregando();
            if (xmov.RetNumero == 1 && xmov.XmlRetorno == null)
            {
                // Same forced "Sim" loop as in the seller change. The photo and XML handling below
                // still run afterwards.
                while (Configuracoes.MostrarMensagem("Inserir Produto", xmov.RetTexto + "\nDeseja Continuar?", Mensagem.TpMensagem.Erro, new string[] { "Sim", "Não" }, "Não") == "Não")
                { }
            }

            Registro_CarregarFotoProduto(xmov.CProd, false);
            // Finalizar is passed straight through to the XML handler.
            Registro_TratarRetornoXmlProduto(xmov.XmlRetorno, null, Finalizar);
        }

        /// <summary>
        /// The tolerance is inclusive. Example: label 0.500 and scale 0.505 with tolerance 0.005
        /// pass; 0.506 fails.
        /// </summary>
        private bool Registro_ConfrontarPeso(decimal xPesoEtiqueta, decimal xPesoBalanca, decimal xDiferencaMaxima)
        {
            if (Math.Abs(xPesoEtiqueta - xPesoBalanca) <= xDiferencaMaxima )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns true when no scale model is configured, or when the code is not a 13-character
        /// code starting with "2" with TamanhoCodBalanca in 1..13. Otherwise it returns true only
        /// after a matching scale reading.
        /// </summary>
        private bool Registro_ValidarPesoEtiquetaXBalanca(string xCodProduto)
        {
            try
            {
                //condição para produto que se incia com o prefixo 2 até o calculo determinado - Lógica na documentação no diretorio Docs
                int TamanhoCodBalanca = Configuracoes.TamanhoCodBalanca;
                if (clDispositivos.Balanca.ModeloBalanca != Dispositivos.LerPeso.clLerPeso.TpModeloBal.Nenhum)
                {
                    if (xCodProduto.StartsWith("2") && xCodProduto.Length == 13 && TamanhoCodBalanca >= 1 && TamanhoCodBalanca <= 13)
                    {
                        decimal ConvertePeso = 0;
                        decimal ConverteValor = 0;
                        int tipoFinlPrecoCodBalanca = Configuracoes.TpFinalCodBalanca;
                        // Takes the digits between the product code and the last character. With
                        // TamanhoCodBalanca 6 this is Substring(7, 5). With 13 the length is
                        // negative and throws, which the catch below reports and turns into false.
                        string PlucodBalanca = xCodProduto.Substring(TamanhoCodBalanca + 1, xCodProduto.Length - (TamanhoCodBalanca + 1) - 1); //PLU da balança
                        // The setting is divided by 1000 and kept to three decimals. Example: 5
                        // becomes 0.005.
                        decimal diferencaMaximaPermitida = Math.Round(Configuracoes.DiferencaMaximaPermitida / 1000M, 3);

                        if (tipoFinlPrecoCodBalanca == 1) //Peso
                        {
                            // The digits are read as thousandths. Example: "00750" gives a weight
                            // of 0.750.
                            ConvertePeso = (Converte.CInt(PlucodBalanca) * 0.001M);
                        }
                        else //Valor
                        {
                            Classe.code.clProduto.Produto_Dados prod = new Classe.code.clProduto.Produto_Dados()
                            {
                                Id_LojaMaster = Configuracoes.Id_Loja,
                                StringConexao = Configuracoes.StringConexao,
                                Id_Master = Configuracoes.Id_Master
                            };
                            // int.Parse drops leading zeros. Example: with size 6, "000123"
                            // becomes "123".
                            var pluProduto = int.Parse(xCodProduto.Substring(1, TamanhoCodBalanca)).ToString();
                            // A null table throws with RetTexto, which the catch shows to the
                            // user.
                            var dados = prod.Registro_ConsultarPrecoUnitarioProduto(pluProduto, Configuracoes.Id_TabPreco_Padrao) ?? throw new Exception(prod.RetTexto);
                            // The first column of the first row is taken as the unit price. An
                            // empty table yields a non-positive value and throws on the next line.
                            ConverteValor = (dados.AsEnumerable().FirstOrDefault()?.ItemArray?.FirstOrDefault()).CDecimal();
                            if (ConverteValor <= 0)
                                throw new Exception("Produto sem preço ou inválido, verifique o cadastro e tente novamente.");

                            // The digits are read as cents and divided by the unit price. Example:
                            // "01250" is 12.50, and at a price of 25.00 gives a weight of 0.500.
                            ConvertePeso = Math.Round(((Converte.CInt(PlucodBalanca) * 0.01M) / ConverteValor), 3);
                        }

                        // Any answer other than "Validar" returns false, and the product is not
                        // inserted.
                        string xResp = Configuracoes.MostrarMensagem("Validação de Peso", "Para prosseguir, coloque o produto sobre a balança e inicie a validação.", Mensagem.TpMensagem.Vazio, new string[] { "Validar", "Cancelar" }, "Cancelar");

                        if (xResp == "Validar")
                        {
                            string xRespNovaValidacao;
                            // Hyphens are stripped from the quantity text before it is passed to
                            // the scale read.
                            var balanca = Configuracoes.RetornaPesoBalanca(TxtQCom.Text.Replace("-", ""));

                            var confronto = Registro_ConfrontarPeso(ConvertePeso, balanca, diferencaMaximaPermitida);
                            // Rereads the scale until the weights match or the user cancels, so
                            // this path returns true when the loop exits.
                            while (!confronto)
                            {
                                xRespNovaValidacao = Configuracoes.MostrarMensagem("Validação de Peso", "Peso na balança é diferente do peso recebido na etiqueta.\nPeso na etiqueta: " + ConvertePeso.ToString(String.Format("F{0}", Configuracoes.Casas_Qtde)) + "\nPeso na balança: " + balanca.ToString(String.Format("F{0}", Configuracoes.Casas_Qtde)) + "\nDiferença máxima permitida: " + diferencaMaximaPermitida.ToString(String.Format("F{0}", Configuracoes.Casas_Qtde)) + "g ", Mensagem.TpMensagem.Erro, new string[] { "Nova Validação", "Cancelar" }, "Cancelar");
                                if (xRespNovaValidacao == "Cancelar")
                                {
                                    return false;
                                }
                                balanca = Configuracoes.RetornaPesoBalanca(TxtQCom.Text.Replace("-", ""));
                                confronto = Registro_ConfrontarPeso(ConvertePeso, balanca, diferencaMaximaPermitida);

                            }
                            return confronto;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                }
                else {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including parse and substring errors, is shown and blocks the
                // insertion.
                Configuracoes.MostrarMensagem("Validação de Peso", "Não foi possível validar o peso da etiqueta com a balança.\nDetalhe: " + ex.Message, Mensagem.TpMensagem.Erro, new string[] { "Ok" }, "Ok");
                return false;
            }
        }

        /// <summary>
        /// Reloads the item by IdProd, sets its quantity and additional information, and saves it
        /// again. Unless xManterPreco is set, its prices are zeroed before the save.
        /// </summary>
        private void Registro_AtualizarProduto(Guid? xIdProd, decimal xQCom, bool xSomarQCom, string xInfAdProd = "", bool xManterPreco = false)
        {
            var mov = new Movimentacao_Prod
            {
                StringConexao = Configuracoes.StringConexao,
                Id_Master = Configuracoes.Id_Master,
                Id_LojaMaster = Configuracoes.Id_Loja,
                IdSessao = Configuracoes.Id_Sessao,
                IdProd = xIdProd
            };
            // If the item cannot be loaded, an error is shown and nothing is saved.
            mov.Registro_LocalizarID();
            if (mov.RetNumero == 1)
            {
                Configuracoes.MostrarMensagem("Atualizar produto", "Problemas ao localizar o produto na venda. Motivo: " + mov.RetTexto, Mensagem.TpMensagem.Erro);
                return;
            }
            if (!xManterPreco)
            {
                mov.VUnCom = mov.VOrig = mov.VProd = 0;
            }
            // Quantity is added only for the generic product with TpAdicaoProduto 1 or 2. Example:
            // 2 + 1 gives 3. In every other case xQCom replaces the stored quantity.
            if (xSomarQCom && ((Configuracoes.TpAdicaoProduto == 1 || Configuracoes.TpAdicaoProduto == 2) && Configuracoes.Cod_Produto_Generico == mov.CProd))
            {
                mov.QCom = mov.QCom + xQCom;
            }
            else
                mov.QCom = xQCom;

            // A zero quantity in summing mode returns without saving or showing anything.
            if (mov.QCom == 0 && xSomarQCom) return;

            mov.InfAdProd = xInfAdProd;

            Configuracoes.MostrarCarregando("Atualizando produto", "Reunindo informações sobre o produto informado");
            mov.Registro_Salvar();
            Configuracoes.OcultarCarregando();
            if (mov.RetNumero == 1 && mov.XmlRetorno == null)
            {
                while (Configuracoes.MostrarMensagem("Atualizando produto", mov.RetTexto + "\nDeseja continuar?", Mensagem.TpMensagem.Erro, new string[] { "Sim", "Não" }, "Não") == "Não")
                { }
            }
            else
            {
                // These flags are set only on the success path. After an error they keep their
                // previous values.
                Registro_TratarRetornoXmlProduto(mov.XmlRetorno);
                AuxTrocarItemPosicao = true;
                AuxTrocarFoco = true;
            }
        }
    }
}
